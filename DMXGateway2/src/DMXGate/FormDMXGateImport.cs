/*
 * Runs a dialog that imports a device file chosen by the user into the DMX2Projekt passed in,
 * logging progress into the rich text box. Start clears the project and hands the path to a
 * DMXGateData reader; its events are marshalled onto the UI thread through the delegates below.
 * There, project data sets the project path and device parameters, and each group record adds a
 * group address and is kept in m_liData. When the reader reports Ende, ImportEnde builds DMX
 * groups from the kept records, writes them into the project, raises Importiert and starts a timer
 * that closes the form. Closing stops the reader and detaches all its handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using ProfileInfo;
using KNXBasics;
using DMXGateway2;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.KNX;
using ALBEZO.DMXGate;


namespace DMXGateway2.DMXGate
{
    public partial class FormDMXGateImport : Form
    {
        #region Delegates
        /// <summary>
        /// These delegates match the UI methods below, so that Control.Invoke can call them with
        /// their arguments packed in an object array.
        /// </summary>
        public delegate void ShowProgressCallback(long _Maximum, long _Value);
        public delegate void ProjectDataCallback(DMXGateDataProject _Data);
        public delegate void GroupDataCallback(DMXGateDataGroup _Data);
        public delegate void ErrorMessageCallback(String _Text, DMXGateDataError.ErrorCode _Code);
        public delegate void ImportEndeCallback();

        #endregion

        #region Felder

        private ProfileInfo4 m_Profile;
        private DMX2Sprache m_Sprache;
        private DMX2Texte m_DMX2Texte;
        private DMX2Projekt m_DMX2Projekt;
        private DMXGateData m_DMXGateData;
        /// <summary>
        /// Group records accepted by GroupData, in arrival order; ImportEnde relies on this order
        /// to merge consecutive channels. The list is cleared on each Start.
        /// </summary>
        private List<DMXGateDataGroup> m_liData;

        #endregion

        public FormDMXGateImport(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMX2Texte _DMX2Texte, DMX2Projekt _DMX2Projekt)
        {
            // Variablen übernehmen
            m_Profile = _Profile;
            m_Sprache = _Sprache;
            m_DMX2Texte = _DMX2Texte;
            m_DMX2Projekt = _DMX2Projekt;
            // UI Initialisierung
            InitializeComponent();
            // Variablen initialisieren
            m_liData = new List<DMXGateDataGroup>();
            // The handlers are attached after InitializeComponent because they write into the
            // controls it creates; FormClosing detaches these same six.
            m_DMXGateData = new DMXGateData();
            m_DMXGateData.Debug += new EventHandler<DMXGateDataDebug>(m_DMXGateData_Debug);
            m_DMXGateData.Error += new EventHandler<DMXGateDataError>(m_DMXGateData_Error);
            m_DMXGateData.GroupData += new EventHandler<DMXGateDataGroupData>(m_DMXGateData_GroupData);
            m_DMXGateData.Info += new EventHandler<DMXGateDataInfo>(m_DMXGateData_Info);
            m_DMXGateData.Progress += new EventHandler<DMXGateDataProgress>(m_DMXGateData_Progress);
            m_DMXGateData.ProjectData += new EventHandler<DMXGateDataProjectData>(m_DMXGateData_ProjectData);
        }

        #region UI Events

        #region Form Events

        private void FormDMXGateImport_Load(object sender, EventArgs e)
        {
            Translate();
            // Restores the last path chosen in buttonSelectFile from profile section
            // "DMXGateImport", key "Last", or an empty text when none is stored.
            textBoxFile.Text = m_Profile.getString("DMXGateImport", "Last", "");
        }

        private void FormDMXGateImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The reader is terminated first, then all six handlers are detached. Each -= uses a
            // new delegate instance, which still matches the attached one because delegates
            // compare equal by target and method.
            m_DMXGateData.Terminate();
            m_DMXGateData.Debug -= new EventHandler<DMXGateDataDebug>(m_DMXGateData_Debug);
            m_DMXGateData.Error -= new EventHandler<DMXGateDataError>(m_DMXGateData_Error);
            m_DMXGateData.GroupData -= new EventHandler<DMXGateDataGroupData>(m_DMXGateData_GroupData);
            m_DMXGateData.Info -= new EventHandler<DMXGateDataInfo>(m_DMXGateData_Info);
            m_DMXGateData.Progress -= new EventHandler<DMXGateDataProgress>(m_DMXGateData_Progress);
            m_DMXGateData.ProjectData -= new EventHandler<DMXGateDataProjectData>(m_DMXGateData_ProjectData);
        }

        private void FormDMXGateImport_FormClosed(object sender, FormClosedEventArgs e)
        {
        }


        #endregion

        #endregion

        #region UI Delegates

        private void AddLine(string _Text)
        {
            // Appends a line by rebuilding the whole Text with a CRLF ending.
            richTextBoxInfo.Text += _Text + "\r\n";
        }

        private void ShowProgress(long _Maximum, long _Value)
        {
            // Maximum is set before Value because ProgressBar rejects a Value above its current
            // Maximum. Convert.ToInt32 throws OverflowException for values outside the int range.
            progressBar.Maximum = Convert.ToInt32(_Maximum);
            progressBar.Value = Convert.ToInt32(_Value);
        }

        private void ProjectData(DMXGateDataProject _Data)
        {
            string sText = string.Empty;

            sText = string.Format(m_DMX2Texte.ImportDMXGateProjektName, _Data.ProjektName);
            AddLine(sText);
            try
            {
                // Derives the project path from the import file: "D:\data\show.DGT" becomes
                // "D:\data\show." followed by DefaultExt. Any exception here, such as an empty or
                // invalid path, leaves the project path empty.
                string file = Path.GetFullPath(textBoxFile.Text);
                String ProjectName = Path.Combine(Path.GetDirectoryName(file),
                    Path.GetFileNameWithoutExtension(file) + "."
                    + m_DMX2Texte.DefaultExt);
                m_DMX2Projekt.Daten.Projekt = ProjectName;
            }
            catch
            {
                m_DMX2Projekt.Daten.Projekt = string.Empty;
            }
            // Shows StartKanal one-based, followed by the channel count: StartKanal 0 with
            // AnzahlKanaele 64 gives 1 and 64.
            sText = string.Format(m_DMX2Texte.ImportDMXGateDMXKanaele, _Data.StartKanal + 1, (_Data.AnzahlKanaele - 1) + 1);
            AddLine(sText);
            m_DMX2Projekt.Daten.DeviceParameter.AnzahlSendekanal = _Data.AnzahlKanaele;
            sText = string.Format(m_DMX2Texte.ImportDMXGateDMXTyp, (_Data.IsMaster ? m_DMX2Texte.Master : m_DMX2Texte.Slave));
            AddLine(sText);
            m_DMX2Projekt.Daten.DeviceParameter.IsMaster = _Data.IsMaster;
        }

        private void GroupData(DMXGateDataGroup _Data)
        {
            // Records with group address 0xFFFF are dropped entirely. They get no SubGroup and no
            // entry in m_liData, so ImportEnde never sees them.
            if (_Data.KNXGrpAddr != 0xFFFF)
            {
                KNXObjectType type = KNXObjectType.undefined;
                // Only codes 1 and 2 are mapped; any other code leaves the type undefined.
                switch (_Data.KNXTyp)
                {
                    case 1:
                        type = KNXObjectType.Schalter;
                        break;
                    case 2:
                        type = KNXObjectType.Wert;
                        break;
                }

                SubGroup subGroup = new SubGroup(_Data.Name, _Data.KNXGrpAddr, type);
                m_DMX2Projekt.Daten.GrpAddr.Add(subGroup);
                string sText = subGroup.ToString();
                AddLine(sText);
                m_liData.Add(_Data);
            }
        }

        private void ImportEnde()
        {
            Trace.WriteLine("*****************************************");
            Trace.WriteLine("* ImportEnde");
            Trace.WriteLine("*****************************************");
            Trace.WriteLine(string.Format("Anzahl Kanäle: {0}", m_liData.Count));
            // Walks the kept records and packs runs of consecutive DMX channels into one
            // RekoDMXGruppe. Channels 5, 6, 7, 10 give a group starting at 5 with three channels,
            // then a new group starting at 10.
            RekoDMXGruppen DmxGruppen = new RekoDMXGruppen();
            RekoDMXGruppe DmxGruppe = null;
            // Starting at -1000 makes the first record open a new group for any channel other than
            // -999.
            int iOldChannel = -1000;
            foreach (DMXGateDataGroup DGTGroup in m_liData)
            {
                if (iOldChannel + 1 != DGTGroup.DMXKanal)
                {
                    DmxGruppe = null;
                }
                if (DmxGruppe == null)
                {
                    Trace.WriteLine("neue DMX-Gruppe");
                    DmxGruppe = DmxGruppen.getGruppe();
                    DmxGruppe.adrKanalGruppe = DGTGroup.DMXKanal;
                }
                KNXObject knxObject = new KNXObject();
                // Same mapping as in GroupData; for any other code the type stays at whatever
                // KNXObject sets by default.
                switch (DGTGroup.KNXTyp)
                {
                    case 1:
                        knxObject.Type = KNXObjectType.Schalter;
                        break;
                    case 2:
                        knxObject.Type = KNXObjectType.Wert;
                        break;
                }

                // A master gets the Write and Update flags, a slave gets Transmit instead.
                // GA.IsSender below follows the same split and is true only for a slave.
                if (m_DMX2Projekt.Daten.DeviceParameter.IsMaster)
                {
                    knxObject.Flags.Communication = true;
                    knxObject.Flags.Read = false;
                    knxObject.Flags.Write = true;
                    knxObject.Flags.Transmit = false;
                    knxObject.Flags.Update = true;
                    knxObject.Flags.ReadOnInit = false;
                }
                else
                {
                    knxObject.Flags.Communication = true;
                    knxObject.Flags.Read = false;
                    knxObject.Flags.Write = false;
                    knxObject.Flags.Transmit = true;
                    knxObject.Flags.Update = false;
                    knxObject.Flags.ReadOnInit = false;
                }
                List<KNXGrpAddrRef> lGA = new List<KNXGrpAddrRef>();
                KNXGrpAddrRef GA = new KNXGrpAddrRef();
                GA.IsSender = !m_DMX2Projekt.Daten.DeviceParameter.IsMaster;
                GA.Value = DGTGroup.KNXGrpAddr;
                lGA.Add(GA);
                // Each channel gets its own object and a list holding exactly one group address
                // reference.
                DmxGruppe.Add(DGTGroup.DMXKanal, knxObject, lGA);
                Trace.WriteLine(string.Format("neuer DMX-Kanal: {0}", DGTGroup.DMXKanal));
                iOldChannel = DGTGroup.DMXKanal;
            }
            // Once all records are added, the groups are written into the project data. Importiert
            // is then raised and the close timer started, so the form closes on the timer's first
            // tick.
            DmxGruppen.ToProjekt(m_Sprache, m_DMX2Projekt.Daten);
            ggfDMXGateImportiert();
            timerClose.Enabled = true;
        }

        /// <summary>
        /// Only the text is logged; the error code is not used.
        /// </summary>
        private void ErrorMessage(string _Text, DMXGateDataError.ErrorCode _Code)
        {
            AddLine(_Text);
        }

        #endregion

        #region ggf

        /// <summary>
        /// Raised with a fresh DMXGateImport argument in buttonStart_Click right after the project
        /// is cleared, and again at the end of ImportEnde when the reader reports Ende.
        /// </summary>
        public event EventHandler<DMXGateImport> Importiert;
        private void ggfDMXGateImportiert()
        {
            if(Importiert != null)
            {
                DMXGateImport importiert = new DMXGateImport();
                Importiert(this, importiert);
            }
        }


        #endregion

        #region DMXGateData Events

        private void m_DMXGateData_Progress(object sender, DMXGateDataProgress e)
        {
            ShowProgressCallback showProgress = new ShowProgressCallback(ShowProgress);
            // Control.Invoke runs ShowProgress on the form's UI thread and blocks until it
            // returns, so the control update does not depend on the thread that raises the event.
            Invoke(showProgress, new object[] { e.Maximum, e.Value });
        }

        private void m_DMXGateData_ProjectData(object sender, DMXGateDataProjectData e)
        {
            ProjectDataCallback projectData = new ProjectDataCallback(ProjectData);
            Invoke(projectData, new object[] { e.Data });
        }

        private void m_DMXGateData_GroupData(object sender, DMXGateDataGroupData e)
        {
            GroupDataCallback groupData = new GroupDataCallback(GroupData);
            Invoke(groupData, new object[] { e.Data });
        }

        private void m_DMXGateData_Error(object sender, DMXGateDataError e)
        {
            ErrorMessageCallback errorMessage = new ErrorMessageCallback(ErrorMessage);
            Invoke(errorMessage, new object[] { e.Info, e.Code });
        }




        private void m_DMXGateData_Info(object sender, DMXGateDataInfo e)
        {
            // Only InfoCode.Ende is acted on; all other info codes are ignored.
            switch (e.Code)
            {
                case DMXGateDataInfo.InfoCode.Ende:
                    ImportEndeCallback importEnde = new ImportEndeCallback(ImportEnde);
                    Invoke(importEnde);
                    break;
            }
        }

        private void m_DMXGateData_Debug(object sender, DMXGateDataDebug e)
        {
        }

        #endregion

        #region UI Translation

        private void Translate()
        {
            // The caption is looked up by the form's Name with the key "Caption".
            Text = m_Sprache.TranslateText(this.Name, "Caption");
            // alle Felder mit FormControl-Typen übersetzen
            FieldInfo[] fields = this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            // Every non-public field is passed to TranslateObject together with the form,
            // including fields that are not controls, such as m_Profile and m_liData.
            foreach (FieldInfo fieldInfo in fields)
            {
                m_Sprache.TranslateObject(this, fieldInfo.GetValue(this));
            }
        }


        #endregion

        #region UI Events

        #region Button Events

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            string sFile = textBoxFile.Text;
            // The dialog opens on the current text. The profile and the text box change only when
            // the user confirms with OK.
            openFileDialog.FileName = sFile;
            openFileDialog.Title = m_DMX2Texte.ImportDMXGateTitle;
            openFileDialog.Filter = m_DMX2Texte.ImportDMXGateFilter;
            openFileDialog.DefaultExt = "DGT";
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                sFile = openFileDialog.FileName;
                m_Profile.setString("DMXGateImport", "Last", sFile);
                textBoxFile.Text = sFile;
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Progress, log and kept records are reset before the file check, so a missing file
            // leaves an empty log and nothing else happens.
            progressBar.Value = 0;
            richTextBoxInfo.Clear();
            m_liData.Clear();
            if(!File.Exists(textBoxFile.Text))
            {
                return;
            }
            // The project is cleared and Importiert is raised before reading starts; the reader's
            // events then refill the project.
            m_DMX2Projekt.Clear();
            ggfDMXGateImportiert();
            m_DMXGateData.ReadFromFile(textBoxFile.Text);
        }

        #endregion

        #region Timer Events

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so Close runs only once. Its Interval is not set, so the
            // WinForms default of 100 ms applies.
            timerClose.Enabled = false;
            Close();
        }

        #endregion

        #endregion

    }
}
