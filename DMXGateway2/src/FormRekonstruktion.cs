/*
 * Reads a gateway device's configuration memory over a serial line or TCP and rebuilds the project
 * data from it. Load opens the chosen port and hooks the protocol's receive, acknowledgement and
 * timeout events; the Start button then sets the phase, and the timer tick drives a state machine
 * that sends each request. The event handlers store each answer, moving the phase to a *Received
 * state when a stage is complete or to an Upload* state when the tick must send another block
 * read. m_UploadPhase is the only state shared between the tick and the handlers. Version, config,
 * device parameters, address table and connection table are read in that order. A master then
 * reads the KNX object table, channel-group list and channel-group parameters, a slave only the
 * DMX object table, and RekonstruktionMaster or RekonstruktionSlave clears m_ProjektDaten and
 * fills it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.XPort;
using DMXGateway2.RS232;
using DMXGateway2.IP;
using DMXGateway2.Compiler;
using DMXGateway2.KNX;
using KNXBasics;
using ProfileInfo;
using System.Net;
using DMXGateway2.DMX;

namespace DMXGateway2
{
    // =========================================================================
    /// <summary>
    /// FormRekonstruktion
    /// </summary>
    public class FormRekonstruktion : Form
    {
        /// <summary>
        /// Matches labelInfoStatusInvoker, so the receive handler can pass a label text to Invoke
        /// and the label is set by the form's own thread.
        /// </summary>
        delegate void labelInfoStatusCallback(string _Text);

        // Controls
        // =========================================================================
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent gives it DialogResult Cancel and no Click handler, so when the form
        /// is shown with ShowDialog this button closes it with Cancel.
        /// </summary>
        private System.Windows.Forms.Button buttonExit;
        /// <summary>
        /// Its click only sets the Start phase and disables the button. The tick does the actual
        /// work on its next run.
        /// </summary>
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.GroupBox groupBoxInfo;
        /// <summary>
        /// Shows the address range of the block just received. The receive handler sets it through
        /// Invoke and labelInfoStatusInvoker.
        /// </summary>
        private System.Windows.Forms.Label labelInfoStatus;
        private System.Windows.Forms.Label labelSummeStatus;
        /// <summary>
        /// Read-only. Holds the translated text of the current step, and briefly the version text
        /// written by showInfoStatus.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.Label labelInfo;
        /// <summary>
        /// Its Value is the ordinal of the *Received phase just reached, against a Maximum of
        /// ProgressMaximum.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelSumme;
        /// <summary>
        /// Runs every 5 ms once Load enables it. Every request to the device, from VersionGet to
        /// each MemoryRead, is sent from its Tick handler.
        /// </summary>
        private System.Windows.Forms.Timer timerUploadPhase;

        /// <summary>
        /// Takes debug traces of every phase change, error messages, and the table dumps written
        /// before reconstruction.
        /// </summary>
        private Log m_AppLog;
        /// <summary>
        /// Fixed in the constructor. It selects which port object exists, and with it the open path
        /// in Load.
        /// </summary>
        private bool m_ViaRS232;
        private ProfileInfo4 m_Profile;
        /// <summary>
        /// Supplies the caption, the control texts and the status strings. It is also handed to
        /// ToProjekt when a master project is built.
        /// </summary>
        private DMX2Sprache m_Sprache;
        /// <summary>
        /// The project that is cleared and rebuilt at the end of a run. Open*Port also read their
        /// port settings from it.
        /// </summary>
        private DMX2ProjektDaten m_ProjektDaten;

        // Attribute
        // =========================================================================
        private enum UploadPhase { 
            /// <summary>
            /// Initial phase. The tick's default branch ignores it, so nothing happens until the
            /// Start button is pressed.
            /// </summary>
            WaitForStart = 0, 
            /// <summary>
            /// The *Received values follow the upload order, from 1 to 9. Each is reached once a
            /// stage has finished, and the tick then starts the next stage.
            /// </summary>
            VersionGetReceived, 
            ConfigGetReceived, 
            DeviceParameterReceived, 
            AddressTabelleReceived, 
            VerbindungsTabelleReceived, 
            KNXObjectTabelleReceived, 
            KanalGruppenListeReceived, 
            KanalGruppenParameterReceived, 
            DMXObjectTabelleReceived, 
            /// <summary>
            /// No code ever sets this phase. Its ordinal, 10, only serves as the progress bar
            /// maximum and as the final bar value.
            /// </summary>
            ProgressMaximum, 

            /// <summary>
            /// WaitFor* phases mean a request is out and an answer is expected from the protocol
            /// events. The tick does nothing in them.
            /// </summary>
            WaitForVersion, 
            WaitForConfig, 
            WaitForDeviceParameter, 
            WaitForAddressTabelle, 
            WaitForVerbindungsTabelle, 
            WaitForKNXObjectTabelle, 
            WaitForKanalGruppenListe, 
            WaitForKanalGruppenParameter, 
            WaitForDMXObjectTabelle,

            /// <summary>
            /// Upload* phases are set by the receive handler when a table needs another block. The
            /// next tick sends that read and switches back to the matching WaitFor* phase.
            /// </summary>
            UploadDeviceParameter, 
            UploadAddressTabelle, 
            UploadVerbindungsTabelle, 
            UploadKNXObjectTabelle, 
            UploadKanalGruppenListe, 
            UploadKanalGruppenParameter, 
            UploadDMXObjectTabelle, 

            /// <summary>
            /// Error, Ende and WaitForStart all fall into the tick's default branch, so the state
            /// machine rests in them.
            /// </summary>
            Error, 
            Start, 
            Ende,
            /// <summary>
            /// Set by the protocol's timeout event. The tick reports it with a message box and
            /// changes it to Error.
            /// </summary>
            Timeout
        };
        /// <summary>
        /// Built from the VERSION_GET_RESPONSE record in the receive handler, and shown when
        /// VersionGetReceived is handled.
        /// </summary>
        private DataVersion m_DataVersion;
        /// <summary>
        /// Built from the CONFIG_GET_RESPONSE record in the receive handler.
        /// </summary>
        private DataConfig m_DataConfig;
        //
        private System.IO.Ports.SerialPort m_serialPort;
        /// <summary>
        /// The constructor creates only one of m_serialPort and m_TcpIpPort. FormClosed tells the
        /// two cases apart by whether m_serialPort is null.
        /// </summary>
        private TcpIpPort m_TcpIpPort;
        /// <summary>
        /// The protocol layer over whichever port was chosen. It sends VersionGet, ConfigGet and
        /// MemoryRead and raises the three events this form handles.
        /// </summary>
        private RS232Protokoll m_Protokoll;
        /// <summary>
        /// Created in Load only on the IP path, from the parsed port address. It stays null for
        /// RS232.
        /// </summary>
        private XPortRecordReadWrite m_XPortRecordReadWrite;
        //
        private AddressTabelle m_AddressTabelle;
        /// <summary>
        /// Each table object covers a fixed device memory range set in Load. It is handed to
        /// UploadData for its stage and later read back with GetByte, GetWord and Get3Byte and a
        /// running index.
        /// </summary>
        private VerbindungsTabelle m_VerbindungsTabelle;
        private KNXObjectTabelle m_KNXObjectTabelle;
        private DMXObjectTabelle m_DMXObjectTabelle;
        private KanalGruppenParameter m_KanalGruppenParameter;
        private KanalGruppenListe m_KanalGruppenListe;
        private DeviceParameter m_DeviceParameter;
        private XPortParameter m_XPortParameter;
        /// <summary>
        /// Cursor over the table of the current stage: start, running address, block size and end.
        /// Each stage replaces it with a new UploadData, so no position carries over between
        /// tables.
        /// </summary>
        private UploadData m_UploadData;
        /// <summary>
        /// Written by the tick and by all three protocol handlers. Each stage relies on the phase
        /// being set before its request goes out.
        /// </summary>
        private UploadPhase m_UploadPhase;
        /// <summary>
        /// The constructor clones these interface settings so that they survive
        /// m_ProjektDaten.Clear during reconstruction.
        /// </summary>
        private RS232Setup m_RS232Setup;
        private TCPSetup m_TcpSetup;
        private bool m_IsInterfaceIP;
        /// <summary>
        /// Translated status texts, filled by Translate at the start of Load. Nothing may read them
        /// before then.
        /// </summary>
        private String textWarteAufStart;
        private String textVersionGet;
        private String textConfigGet;
        private String textReadDeviceParameter;
        private String textReadAddressTabelle;
        private String textReadVerbindungsTabelle;
        private String textReadKNXObjectTabelle;
        private String textReadKanalGruppenListe;
        private String textReadKanalGruppenParameter;
        private String textReadDMXObjectTabelle;
        private String textFertig;
        /// <summary>
        /// Used both as the log text and as the exception message when the TCP port does not open.
        /// </summary>
        private String textErrorOpenIP;

        // Destruktor
        // ---------------------------------------------------------------------
        /// <summary>
        /// Destruktor
        /// </summary>
        /// <param name="disposing">Flag, ob Destruktor-Anweisungen ablaufen sollen.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The ports and protocol are closed in
            // FormClosed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // InitializeComponent
        // ---------------------------------------------------------------------
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelInfoStatus = new System.Windows.Forms.Label();
            this.labelSummeStatus = new System.Windows.Forms.Label();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelSumme = new System.Windows.Forms.Label();
            this.timerUploadPhase = new System.Windows.Forms.Timer(this.components);
            this.groupBoxInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(357, 141);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 4;
            this.buttonExit.Text = "buttonExit";
            this.buttonExit.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStart.Location = new System.Drawing.Point(276, 141);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 3;
            this.buttonStart.Text = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxInfo.Controls.Add(this.labelInfoStatus);
            this.groupBoxInfo.Controls.Add(this.labelSummeStatus);
            this.groupBoxInfo.Controls.Add(this.textBoxInfo);
            this.groupBoxInfo.Controls.Add(this.labelInfo);
            this.groupBoxInfo.Controls.Add(this.progressBar);
            this.groupBoxInfo.Controls.Add(this.labelSumme);
            this.groupBoxInfo.Location = new System.Drawing.Point(11, 11);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new System.Drawing.Size(421, 118);
            this.groupBoxInfo.TabIndex = 5;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "groupBoxInfo";
            // 
            // labelInfoStatus
            // 
            this.labelInfoStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfoStatus.Location = new System.Drawing.Point(176, 20);
            this.labelInfoStatus.Name = "labelInfoStatus";
            this.labelInfoStatus.Size = new System.Drawing.Size(239, 13);
            this.labelInfoStatus.TabIndex = 1;
            this.labelInfoStatus.Text = "labelInfoStatus";
            this.labelInfoStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSummeStatus
            // 
            this.labelSummeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSummeStatus.Location = new System.Drawing.Point(176, 67);
            this.labelSummeStatus.Name = "labelSummeStatus";
            this.labelSummeStatus.Size = new System.Drawing.Size(239, 13);
            this.labelSummeStatus.TabIndex = 7;
            this.labelSummeStatus.Text = "labelSummeStatus";
            this.labelSummeStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInfo.Location = new System.Drawing.Point(9, 36);
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.Size = new System.Drawing.Size(406, 20);
            this.textBoxInfo.TabIndex = 2;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(6, 20);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(47, 13);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "labelInfo";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(9, 83);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(406, 23);
            this.progressBar.TabIndex = 8;
            // 
            // labelSumme
            // 
            this.labelSumme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSumme.AutoSize = true;
            this.labelSumme.Location = new System.Drawing.Point(6, 67);
            this.labelSumme.Name = "labelSumme";
            this.labelSumme.Size = new System.Drawing.Size(64, 13);
            this.labelSumme.TabIndex = 6;
            this.labelSumme.Text = "labelSumme";
            // 
            // timerUploadPhase
            // 
            this.timerUploadPhase.Interval = 5;
            this.timerUploadPhase.Tick += new System.EventHandler(this.timerUploadPhase_Tick);
            // 
            // FormRekonstruktion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 175);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.groupBoxInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRekonstruktion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormRekonstruktion";
            this.Load += new System.EventHandler(this.FormRekonstruktion_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormRekonstruktion_FormClosed);
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        // Konstruktor
        // ---------------------------------------------------------------------
        /// <summary>
        /// Konstruktor
        /// </summary>
        public FormRekonstruktion(
            Log _AppLog,
            ProfileInfo4 _Profile,
            DMX2Sprache _Sprache,
            DMX2ProjektDaten _ProjektDaten,
            bool _ViaRS232)
        {
            // The constructor stores the shared objects. The port cannot be opened here, because
            // the translated error text only exists after Translate in Load.
            m_AppLog = _AppLog;
            m_Profile = _Profile;
            m_Sprache = _Sprache;
            m_ProjektDaten = _ProjektDaten;
            m_ViaRS232 = _ViaRS232;
            // The clones are taken before any reconstruction can clear the project.
            // RekonstruktionSlave and RekonstruktionMaster copy them back after Clear.
            m_RS232Setup = m_ProjektDaten.ComSetup.Clone();
            m_TcpSetup = m_ProjektDaten.IPSetup.Clone();
            m_IsInterfaceIP = m_ProjektDaten.IsInterfaceIP;

            // The timer is created here but not yet enabled, so no tick runs before Load.
            InitializeComponent();

            // m_DataVersion and m_DataConfig stay null until the answers arrive.
            // m_XPortRecordReadWrite stays null unless the IP path in Load sets it.
            m_DataVersion = null;
            m_DataConfig = null;
            m_XPortRecordReadWrite = null;

            m_UploadPhase = UploadPhase.WaitForStart;
            // The port is passed by ref to the RS232Protokoll constructor, so the protocol is
            // built on the same port object that OpenComPort or OpenTctIpPort later configures and
            // opens.
            if (m_ViaRS232)
            {
                m_serialPort = new System.IO.Ports.SerialPort();
                m_Protokoll = new RS232Protokoll(ref m_serialPort);
            }
            else
            {
                m_TcpIpPort = new TcpIpPort();
                m_Protokoll = new RS232Protokoll(ref m_TcpIpPort);
            }
        }

        // Load
        // ---------------------------------------------------------------------
        /// <summary>
        /// Load
        /// </summary>
        private void FormRekonstruktion_Load(object sender, EventArgs e)
        {
            // Translate runs first, so the status strings exist before textBoxInfo is set and
            // before OpenTctIpPort can use textErrorOpenIP.
            Translate();

            //
            m_AddressTabelle = new AddressTabelle(DefineMemory.ADDRESS_TABELLE_START, DefineMemory.ADDRESS_TABELLE_ENDE);
            m_VerbindungsTabelle = new VerbindungsTabelle(DefineMemory.VERBINDUNGS_TABELLE_START, DefineMemory.VERBINDUNGS_TABELLE_ENDE);
            m_KNXObjectTabelle = new KNXObjectTabelle(DefineMemory.OBJECT_TABELLE_START, DefineMemory.OBJECT_TABELLE_ENDE);
            m_KanalGruppenParameter = new KanalGruppenParameter(DefineMemory.KANAL_GRUPPEN_PARAMETER_START, DefineMemory.KANAL_GRUPPEN_PARAMETER_ENDE);
            m_KanalGruppenListe = new KanalGruppenListe(DefineMemory.KANAL_GRUPPEN_LISTE_START, DefineMemory.KANAL_GRUPPEN_LISTE_ENDE);
            // For a slave, the DMX object table overlays the KNX object table region, with 3 bytes
            // per send channel. Example: if AnzahlSendekanalMAX is 512, it spans
            // OBJECT_TABELLE_START + 1535.
            int addrEnde = DefineMemory.OBJECT_TABELLE_START + Festwerte.AnzahlSendekanalMAX * 3 - 1;
            m_DMXObjectTabelle = new DMXObjectTabelle(DefineMemory.OBJECT_TABELLE_START, addrEnde);
            m_DeviceParameter = new DeviceParameter(DefineMemory.DEVICE_PARAMETER_START, DefineMemory.DEVICE_PARAMETER_ENDE);
            m_XPortParameter = new XPortParameter(DefineMemory.XPORT_PARAMETER_START, DefineMemory.XPORT_PARAMETER_ENDE);

            // The interface chosen in the constructor selects the open path. Each path appends its
            // own port details to the caption that Translate set.
            if (m_ViaRS232)
            {
                // Open com for Protokoll
                if (OpenComPort() == false)
                {
                    // Abort tells the caller that nothing was read. The port handlers are only
                    // hooked up once opening succeeds.
                    DialogResult = DialogResult.Abort;
                    // Closing from Load still raises FormClosed. That handler's -= lines remove
                    // handlers that were never added, which C# events allow without error.
                    Close();
                    return;
                }

                // Example: a port named COM1 at 9600 baud appends " - COM1: 9600 Bd" to the
                // translated caption.
                this.Text += String.Format(" - {0}: {1} Bd", m_serialPort.PortName, m_serialPort.BaudRate);
            }
            else
            {
                // Open com for Protokoll
                if (OpenTctIpPort() == false)
                {
                    DialogResult = DialogResult.Abort;
                    Close();
                    return;
                }

                this.Text += String.Format(" - {0}:{1}", m_TcpIpPort.IpAddr, m_TcpIpPort.IpPort);

                // The address is parsed only after the port has opened with it, so a malformed
                // address fails first in OpenTctIpPort.
                IPAddress ipAddr = IPAddress.Parse(m_TcpIpPort.IpAddr);
                m_XPortRecordReadWrite = new XPortRecordReadWrite(ipAddr);
            }
            //
            m_Protokoll.Open();

            //
            textBoxInfo.Text = textWarteAufStart;

            // From here the tick runs every 5 ms, but it stays in WaitForStart until the Start
            // button is pressed.
            timerUploadPhase.Enabled = true;
        }

        // FormClosind
        // ---------------------------------------------------------------------
        /// <summary>
        /// FormClosing
        /// </summary>
        private void FormRekonstruktion_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The protocol is closed before the port under it.
            m_Protokoll.Close();

            // m_serialPort exists only for RS232, so it decides which close path runs.
            if (m_serialPort != null)
            {
                CloseComPort();
            }
            else
            {
                CloseTctIpPort();
            }
        }

        // Translate
        // ---------------------------------------------------------------------
        /// <summary>
        /// Translate
        /// </summary>
        private void Translate()
        {
            // The caption text is found under the form name and the key "Caption". The suffix
            // shows which interface is in use, and Load later adds the port details.
            this.Text = m_Sprache.TranslateText(this.Name, "Caption") + " - " + (m_ViaRS232?"RS232":"IP");

            // Label + Button
            System.Reflection.FieldInfo[] fields = this.GetType().GetFields(
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.Instance);
            // Every field, including every control, is passed to the translator, so new controls
            // are translated without being listed here.
            foreach (System.Reflection.FieldInfo field in fields)
            {
                // Each field's value is passed, whether it is a control, a string, a table object
                // or null. TranslateObject decides what to do with each.
                m_Sprache.TranslateObject(this, field.GetValue(this));
            }

            //
            textWarteAufStart =
                m_Sprache.TranslateText(this.Name, "textWarteAufStart");
            // Each status string is looked up under the form name with a key equal to its field
            // name.
            textVersionGet =
                m_Sprache.TranslateText(this.Name, "textVersionGet");
            textConfigGet =
                m_Sprache.TranslateText(this.Name, "textConfigGet");
            textReadDeviceParameter =
                m_Sprache.TranslateText(this.Name, "textReadDeviceParameter");
            textReadAddressTabelle =
                m_Sprache.TranslateText(this.Name, "textReadAddressTabelle");
            textReadVerbindungsTabelle =
                m_Sprache.TranslateText(this.Name, "textReadVerbindungsTabelle");
            textReadKNXObjectTabelle =
                m_Sprache.TranslateText(this.Name, "textReadKNXObjectTabelle");
            textReadKanalGruppenListe =
                m_Sprache.TranslateText(this.Name, "textReadKanalGruppenListe");
            textReadKanalGruppenParameter =
                m_Sprache.TranslateText(this.Name, "textReadKanalGruppenParameter");
            textReadDMXObjectTabelle =
                m_Sprache.TranslateText(this.Name, "textReadDMXObjectTabelle");
            textFertig =
                m_Sprache.TranslateText(this.Name, "textFertig");
            textErrorOpenIP =
                m_Sprache.TranslateText(this.Name, "textErrorOpenIP");
        }

        // StartUploadData
        // ---------------------------------------------------------------------
        /// <summary>
        /// StartUploadData
        /// </summary>
        private void StartUploadData()
        {
            // Reads one block of cntByte bytes at the current running address. UploadData advances
            // addrLauf through NextSet.
            m_Protokoll.MemoryRead((ushort)m_UploadData.addrLauf, (byte)m_UploadData.cntByte);
        }

        #region Log-Funktionen
        // showInfoStatus
        // ---------------------------------------------------------------------
        /// <summary>
        /// showInfoStatus
        /// </summary>
        private void showInfoStatus(String _Status)
        {
            // Writes textBoxInfo directly, so it must run on the form's thread. In the shown code
            // only the tick calls it.
            textBoxInfo.Text = _Status;
            m_AppLog.putInfo(Log.enumLevel.Debug, _Status);
        }
        #endregion

        #region Com-Funktionen
        // SetRTS
        // ---------------------------------------------------------------------
        /// <summary>
        /// SetRTS
        /// </summary>
        private void SetRTS(bool _State)
        {
            // The line is set first and then a fixed delay is waited, so the caller, the UI thread
            // here, blocks for that delay.
            m_serialPort.RtsEnable = _State;
            if (_State == true)
            {
                RS232.DelayForRS232.Wait(RS232.DelayForRS232.DELAY_AFTER_RTS_TRUE);
            }
            else
            {
                RS232.DelayForRS232.Wait(RS232.DelayForRS232.DELAY_AFTER_RTS_FALSE);
            }
        }

        // SetDTR
        // ---------------------------------------------------------------------
        /// <summary>
        /// SetDTR
        /// </summary>
        private void SetDTR(bool _State)
        {
            // Like SetRTS, the caller blocks for the delay that belongs to the new DTR state.
            m_serialPort.DtrEnable = _State;
            if (_State == true)
            {
                RS232.DelayForRS232.Wait(RS232.DelayForRS232.DELAY_AFTER_DTR_TRUE);
            }
            else
            {
                RS232.DelayForRS232.Wait(RS232.DelayForRS232.DELAY_AFTER_DTR_FALSE);
            }
        }

        #endregion

        #region XPort-Interface

        // OpenTctIpPort
        // ---------------------------------------------------------------------
        /// <summary>
        /// OpenTctIpPort
        /// </summary>
        private bool OpenTctIpPort()
        {
            // The address and port are taken from m_ProjektDaten.IPSetup, not from the clone
            // m_TcpSetup. Open is attempted only when the port is not already open.
            try
            {
                m_TcpIpPort.IpAddr = m_ProjektDaten.IPSetup.IPAddr;
                m_TcpIpPort.IpPort = m_ProjektDaten.IPSetup.IPPort;

                if (m_TcpIpPort.IsOpen == false)
                {
                    m_TcpIpPort.Open();

                    // IsOpen is checked again after Open, so a failed open that does not throw is
                    // still turned into an error and goes through the catch below.
                    if (m_TcpIpPort.IsOpen == false)
                    {
                        m_AppLog.putInfo(Log.enumLevel.Error, textErrorOpenIP);
                        throw new Exception(textErrorOpenIP);
                    }
                }

                // The handlers are attached only after the port is open, so they are never
                // attached when false is returned. CloseTctIpPort removes them again.
                m_Protokoll.RxEvent +=
                    new RS232Protokoll.RxEventHandler(
                    m_Protokoll_RxEvent);
                m_Protokoll.RxQuittungEvent +=
                    new RS232Protokoll.RxQuittungEventHandler(
                    m_Protokoll_RxQuittungEvent);
                m_Protokoll.RxTimeoutEvent +=
                    new RS232Protokoll.RxTimeoutEventHandler(
                        m_Protokoll_RxTimeoutEvent);

                // Logging
                m_AppLog.putInfo(Log.enumLevel.Info,
                    "OpenTctIpPort");
                return true;
            }
            catch (Exception ex)
            {
                // The error is shown to the user, and Load then closes the dialog with Abort.
                MessageBox.Show(ex.Message);

                // Logging
                m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// CloseTctIpPort
        /// </summary>
        private void CloseTctIpPort()
        {
            // -= with a new delegate for the same method and target removes the earlier
            // subscription, because delegate equality compares target and method.
            m_Protokoll.RxEvent -=
                new RS232Protokoll.RxEventHandler(
                m_Protokoll_RxEvent);
            m_Protokoll.RxQuittungEvent -=
                new RS232Protokoll.RxQuittungEventHandler(
                m_Protokoll_RxQuittungEvent);
            m_Protokoll.RxTimeoutEvent -=
                new RS232Protokoll.RxTimeoutEventHandler(
                    m_Protokoll_RxTimeoutEvent);

            // Com schliesen
            m_TcpIpPort.Close();

            // Logging
            m_AppLog.putInfo(Log.enumLevel.Info,
                "CloseTctIpPort");
        }
        #endregion

        #region Com-Interface

        // OpenComPort
        // ---------------------------------------------------------------------
        /// <summary>
        /// OpenComPort
        /// </summary>
        private bool OpenComPort()
        {
            // The port name and baud rate come from m_ProjektDaten.ComSetup. The frame format is
            // fixed at 8 data bits, one stop bit and no parity.
            try
            {
                m_serialPort.PortName = m_ProjektDaten.ComSetup.PortName;
                m_serialPort.BaudRate = m_ProjektDaten.ComSetup.Baudrate;
                m_serialPort.DataBits = 8;
                m_serialPort.StopBits = System.IO.Ports.StopBits.One;
                m_serialPort.Parity = System.IO.Ports.Parity.None;

                // If the port was already open, it is used as it is and the lines are not raised
                // again.
                if (m_serialPort.IsOpen == false)
                {
                    m_serialPort.Open();

                    // DTR and RTS are raised only when this call opened the port. Each change
                    // waits the delay from DelayForRS232.
                    SetDTR(true);
                    SetRTS(true);
                }

                // The same three handlers as on the IP path, attached only once the port is ready.
                m_Protokoll.RxEvent +=
                    new RS232Protokoll.RxEventHandler(
                    m_Protokoll_RxEvent);
                m_Protokoll.RxQuittungEvent +=
                    new RS232Protokoll.RxQuittungEventHandler(
                    m_Protokoll_RxQuittungEvent);
                m_Protokoll.RxTimeoutEvent +=
                    new RS232Protokoll.RxTimeoutEventHandler(
                        m_Protokoll_RxTimeoutEvent);

                // Logging
                m_AppLog.putInfo(Log.enumLevel.Info,
                    "OpenComPort");
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the settings, from Open or from the line delays ends here,
                // and Load then aborts the dialog.
                MessageBox.Show(ex.Message);

                // Logging
                m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// CloseComPort
        /// </summary>
        private void CloseComPort()
        {
            // The handlers are removed first, so no event reaches the form while the port is
            // shutting down.
            m_Protokoll.RxEvent -=
                new RS232Protokoll.RxEventHandler(
                m_Protokoll_RxEvent);
            m_Protokoll.RxQuittungEvent -=
                new RS232Protokoll.RxQuittungEventHandler(
                m_Protokoll_RxQuittungEvent);
            m_Protokoll.RxTimeoutEvent -=
                new RS232Protokoll.RxTimeoutEventHandler(
                    m_Protokoll_RxTimeoutEvent);

            // DTR und RTS zurücksetzen
            if (m_serialPort.IsOpen)
            {
                SetRTS(false);
                SetDTR(false);
            }

            // Com schliesen
            m_serialPort.Close();

            // Logging
            m_AppLog.putInfo(Log.enumLevel.Info,
                "CloseComPort");
        }
        #endregion

        /// <summary>
        /// Reached only through Invoke from the receive handler, so the label is set on the form's
        /// thread.
        /// </summary>
        private void labelInfoStatusInvoker(String _Text)
        {
            labelInfoStatus.Text = _Text;
        }

        // m_Protokoll_RxTimeoutEvent
        // ---------------------------------------------------------------------
        /// <summary>
        /// m_Protokoll_RxTimeoutEvent
        /// </summary>
        void m_Protokoll_RxTimeoutEvent()
        {
            // Only the phase is set here. The timer tick reports the timeout on the UI thread.
            m_UploadPhase = UploadPhase.Timeout;
        }

        // m_Protokoll_RxQuittungEvent
        // ---------------------------------------------------------------------
        /// <summary>
        /// m_Protokoll_RxQuittungEvent
        /// </summary>
        void m_Protokoll_RxQuittungEvent(char _Quittung)
        {
            // Maps each listed WaitFor* phase to its *Received phase, just as a data record would.
            // The next tick then moves on to the next stage.
            try
            {
                // A bare acknowledgement in a waiting phase ends that stage, even when no data has
                // arrived. WaitForDeviceParameter is not listed, so an acknowledgement there is
                // reported as unexpected and ends in Error.
                switch (m_UploadPhase)
                {
                    case UploadPhase.WaitForAddressTabelle:
                        m_UploadPhase = UploadPhase.AddressTabelleReceived;
                        break;

                    case UploadPhase.WaitForConfig:
                        m_UploadPhase = UploadPhase.ConfigGetReceived;
                        break;

                    case UploadPhase.WaitForDMXObjectTabelle:
                        m_UploadPhase = UploadPhase.DMXObjectTabelleReceived;
                        break;

                    case UploadPhase.WaitForKanalGruppenListe:
                        m_UploadPhase = UploadPhase.KanalGruppenListeReceived;
                        break;

                    case UploadPhase.WaitForKanalGruppenParameter:
                        m_UploadPhase = UploadPhase.KanalGruppenParameterReceived;
                        break;

                    case UploadPhase.WaitForKNXObjectTabelle:
                        m_UploadPhase = UploadPhase.KNXObjectTabelleReceived;
                        break;

                    case UploadPhase.WaitForVerbindungsTabelle:
                        m_UploadPhase = UploadPhase.VerbindungsTabelleReceived;
                        break;

                    case UploadPhase.WaitForVersion:
                        m_UploadPhase = UploadPhase.VersionGetReceived;
                        break;

                    default:
                        // The exception is caught just below. It only routes this case into the
                        // shared error path: message box, log entry and the Error phase.
                        throw new Exception("Unexpected Protocol RxQuittungEvent");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

                // Logging
                m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);

                // Error stops the state machine, because the tick's default branch ignores it.
                m_UploadPhase = UploadPhase.Error;
            }
        }

        // m_Protokoll_RxEvent
        // ---------------------------------------------------------------------
        /// <summary>
        /// Rx
        /// </summary>
        void m_Protokoll_RxEvent(GatewayDatensatz _gwd)
        {
            // Filled in the table cases with the address range text that goes to the label and the
            // debug log.
            String dataString = String.Empty;

            try
            {
                // sInfo on the shared log object is used as a scratch string for this trace.
                m_AppLog.sInfo = "m_Protokoll_RxEvent: Phase = " + m_UploadPhase.ToString();
                m_AppLog.putInfo(Log.enumLevel.Debug, m_AppLog.sInfo);
                // Each WaitFor* case stores the record, then either asks for another block through
                // an Upload* phase or ends the stage with *Received. Records in any other phase
                // are dropped.
                switch (m_UploadPhase)
                {
                    case UploadPhase.WaitForVersion:
                        // A record with another function code throws. The catch turns that into
                        // Error, so the version stage never accepts an unrelated answer.
                        if (_gwd.Funktion != RS232Protokoll.VERSION_GET_RESPONSE)
                        {
                            throw new Exception("_gwd.Funktion != RS232Protokoll.VERSION_GET_RESPONSE");
                        }

                        // The whole record is parsed into the version object that the tick shows
                        // later.
                        m_DataVersion = new DataVersion(_gwd);

                        m_UploadPhase = UploadPhase.VersionGetReceived;
                        break;

                    case UploadPhase.WaitForConfig:
                        if (_gwd.Funktion != RS232Protokoll.CONFIG_GET_RESPONSE)
                        {
                            throw new Exception("_gwd.Funktion != RS232Protokoll.CONFIG_GET_RESPONSE");
                        }

                        m_DataConfig = new DataConfig(_gwd);

                        m_UploadPhase = UploadPhase.ConfigGetReceived;
                        break;

                    case UploadPhase.WaitForDeviceParameter:
                        // The status is built before DataReceived and NextSet, so it describes the
                        // block that has just arrived.
                        dataString = ShowUploadStatus();
                        // The receive event arrives off the UI thread, so the label is updated
                        // through Invoke. Invoke blocks until the UI thread has handled it.
                        this.Invoke(
                            new labelInfoStatusCallback(labelInfoStatusInvoker), dataString);
                        m_AppLog.putInfo(Log.enumLevel.Debug, dataString);

                        // Read Datensatz
                        m_UploadData.DataReceived(_gwd.Rx, _gwd.cbRx);

                        //
                        if (m_UploadData.NextSet() == true)
                        {
                            m_UploadPhase = UploadPhase.UploadDeviceParameter;
                        }
                        else
                        {
                            m_UploadPhase = UploadPhase.DeviceParameterReceived;
                            break;
                        }

                        break;

                    case UploadPhase.WaitForAddressTabelle:
                        dataString = ShowUploadStatus();
                        this.Invoke(
                            new labelInfoStatusCallback(labelInfoStatusInvoker), dataString);
                        // Read Datensatz
                        m_UploadData.DataReceived(_gwd.Rx, _gwd.cbRx);
                        m_AppLog.putInfo(Log.enumLevel.Debug, dataString);

                        // Abbruch wenn Daten ungültig (cntGrpAddrs aus RAM gelesen)
                        int cntGrpAddrs = m_AddressTabelle.cntGrpAddrs;
                        // The count comes from device memory. Erased or garbage memory can yield a
                        // huge value, and the transfer is then aborted instead of reading the
                        // whole range.
                        if (cntGrpAddrs > Int16.MaxValue)
                        {
                            throw new Exception(
                                "Data in Memory is corrupt!");
                        }

                        // Endadresse
                        int addrEnde = 2 +
                            (cntGrpAddrs * 2) +
                            m_UploadData.addrStart;

                        //
                        if ((m_UploadData.NextSet() == true) &&
                            (m_UploadData.addrLauf <= addrEnde))
                        {
                            // The end is 2 count bytes plus 2 bytes per group address after
                            // addrStart. Example: addrStart 0x0100 and 5 addresses give 0x010C,
                            // and reading goes on while the next block starts at or before it. The
                            // count is read after the first block arrives, so that block must hold
                            // the count word.
                            m_UploadPhase = UploadPhase.UploadAddressTabelle;
                        }
                        else
                        {
                            m_UploadPhase = UploadPhase.AddressTabelleReceived;
                            break;
                        }

                        break;

                    case UploadPhase.WaitForVerbindungsTabelle:
                        dataString = ShowUploadStatus();
                        this.Invoke(
                            new labelInfoStatusCallback(labelInfoStatusInvoker), dataString);
                        // Read Datensatz
                        m_UploadData.DataReceived(_gwd.Rx, _gwd.cbRx);
                        m_AppLog.putInfo(Log.enumLevel.Debug, dataString);

                        // Abbruch wenn Daten ungültig (cntVerbindungen aus RAM gelesen)
                        int cntVerbindungen = m_VerbindungsTabelle.cntVerbindungen;
                        if (cntVerbindungen > Int16.MaxValue)
                        {
                            throw new Exception(
                                "Data in Memory is corrupt!");
                        }

                        // Endadresse
                        int addrEnde2 = 2 +
                            (cntVerbindungen * 4) +
                            m_UploadData.addrStart;

                        //
                        if ((m_UploadData.NextSet() == true) &&
                                (m_UploadData.addrLauf <= addrEnde2))
                        {
                            // Each connection entry is 4 bytes, an address index word and an
                            // object number word, as RekonstruiereGetGARefs reads them. Example: 3
                            // connections from 0x0200 give an end of 0x020E.
                            m_UploadPhase = UploadPhase.UploadVerbindungsTabelle;
                        }
                        else
                        {
                            m_UploadPhase = UploadPhase.VerbindungsTabelleReceived;
                            break;
                        }

                        break;

                    case UploadPhase.WaitForKNXObjectTabelle:
                        dataString = ShowUploadStatus();
                        this.Invoke(
                            new labelInfoStatusCallback(labelInfoStatusInvoker), dataString);
                        m_UploadData.DataReceived(_gwd.Rx, _gwd.cbRx);
                        m_AppLog.putInfo(Log.enumLevel.Debug, dataString);

                        // The count word is at the start of the table and is read once the first
                        // block is stored. It sets the end address below.
                        int cntKNXObjects = m_KNXObjectTabelle.cntKNXObjects;

                        // Endadresse
                        int addrEnde3 = 2 +
                            (cntKNXObjects * 4) +
                            m_UploadData.addrStart;

                        // Each KNX object entry is 4 bytes, a flag byte and a 3-byte address, as
                        // getKnxObject reads them. Example: 10 objects from 0x0300 end at 0x032A.
                        if ((m_UploadData.NextSet() == true) &&
                            (m_UploadData.addrLauf <= addrEnde3))
                        {
                            m_UploadPhase = UploadPhase.UploadKNXObjectTabelle;
                        }
                        else
                        {
                            m_UploadPhase = UploadPhase.KNXObjectTabelleReceived;
                            break;
                        }

                        break;

                    case UploadPhase.WaitForKanalGruppenListe:
                        dataString = ShowUploadStatus();
                        this.Invoke(
                            new labelInfoStatusCallback(labelInfoStatusInvoker), dataString);
                        // Read Datensatz
                        m_UploadData.DataReceived(_gwd.Rx, _gwd.cbRx);
                        m_AppLog.putInfo(Log.enumLevel.Debug, dataString);

                        // With && short-circuiting, NextSet advances the cursor first. The list is
                        // then parsed over the bytes received so far to see whether its end marker
                        // has arrived.
                        if ((m_UploadData.NextSet() == true) &&
                            (ggfReadMoreDataForKanalGruppenListe(m_UploadData)))
                        {
                            m_UploadPhase = UploadPhase.UploadKanalGruppenListe;
                        }
                        else
                        {
                            m_UploadPhase = UploadPhase.KanalGruppenListeReceived;
                            break;
                        }

                        break;

                    case UploadPhase.WaitForKanalGruppenParameter:
                        dataString = ShowUploadStatus();
                        this.Invoke(
                            new labelInfoStatusCallback(labelInfoStatusInvoker), dataString);
                        // Read Datensatz
                        m_UploadData.DataReceived(_gwd.Rx, _gwd.cbRx);
                        m_AppLog.putInfo(Log.enumLevel.Debug, dataString);

                        //
                        int addrEnde7 = m_UploadData.addrStart +
                            (AnzahlKanalGruppenParameterBloecke() * 4);

                        //
                        if ((m_UploadData.NextSet() == true) &&
                            (m_UploadData.addrLauf <= addrEnde7))
                        {
                            // The parameter range is sized from the channel-group list uploaded
                            // earlier, at 4 bytes per counted entry. Example: 3 entries from
                            // 0x0400 allow reading while the next block starts at or before
                            // 0x040C.
                            m_UploadPhase = UploadPhase.UploadKanalGruppenParameter;
                        }
                        else
                        {
                            m_UploadPhase = UploadPhase.KanalGruppenParameterReceived;
                            break;
                        }

                        break;

                    case UploadPhase.WaitForDMXObjectTabelle:
                        dataString = ShowUploadStatus();
                        this.Invoke(
                            new labelInfoStatusCallback(labelInfoStatusInvoker), dataString);
                        // Read Datensatz
                        m_UploadData.DataReceived(_gwd.Rx, _gwd.cbRx);
                        m_AppLog.putInfo(Log.enumLevel.Debug, dataString);
                        //
                        if (m_UploadData.NextSet() == true)
                        {
                            // The only stop test here is NextSet, so the whole range sized in Load
                            // is read.
                            m_UploadPhase = UploadPhase.UploadDMXObjectTabelle;
                        }
                        else
                        {
                            m_UploadPhase = UploadPhase.DMXObjectTabelleReceived;
                            break;
                        }
                        break;

                    // Data arriving in any other phase is ignored.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in a case, including the corrupt-count and wrong-function checks,
                // ends the run in the Error phase.
                MessageBox.Show(ex.Message);

                // Logging
                m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);

                m_UploadPhase = UploadPhase.Error;
            }
        }

        // ShowUploadStatus
        // ---------------------------------------------------------------------
        /// <summary>
        /// ShowUploadStatus
        /// </summary>
        private String ShowUploadStatus()
        {
            // Shows table start, the last address of the current block, and table end. Example:
            // addrStart 0x0100, addrLauf 0x0110, cntByte 16 and addrEnde 0x01FF give
            // "0x0100...0x011F/0x01FF".
            String dataString = String.Format("0x{0:X4}...0x{1:X4}/0x{2:X4}",
                m_UploadData.addrStart,
                m_UploadData.addrLauf + m_UploadData.cntByte - 1,
                m_UploadData.addrEnde);
            return dataString;
        }

        // ggfReadMoreDataForKanalGruppenListe
        // ---------------------------------------------------------------------
        /// <summary>
        /// ggfReadMoreDataForKanalGruppenListe
        /// </summary>
        private bool ggfReadMoreDataForKanalGruppenListe(UploadData _UploadData)
        {
            // The caller has already run NextSet, so addrLauf is past the block just stored and
            // this is the number of bytes received so far.
            int LenghtData = _UploadData.addrLauf - _UploadData.addrStart;
            // With fewer than 2 bytes received, the first count word is not yet complete, so
            // reading must go on.
            if (LenghtData < 2)
            {
                return true;
            }

            // Datenanalyse, ob vollstaendig
            int idx = 0;
            // The received bytes are walked entry by entry. Reading stops as soon as the 0xFFFF
            // end marker has arrived. While only part of an entry has been received, the method
            // returns true so the next block is read.
            do
            {
                // GetWord reads at idx and moves idx past the word, so idx then points at the
                // entry's 3-byte group address.
                ushort cnt = m_KanalGruppenListe.GetWord(ref idx);
                if (cnt == KanalGruppenListe.TABELLEN_ENDE_KENNUNG)// Ende kennung → Datenübertragung beendet
                {
                    return false;
                }
                // Each channel-group list entry is a 2-byte count, a 3-byte group address and
                // count 2-byte send-channel indices, so an entry spans 5 + 2*count bytes. The
                // count word is read first, so only 3 + 2*count more are added. Example: count 4
                // gives idx advancing by 2 + 3 + 8 = 13.
                idx = idx + 3 + (2 * cnt);
            } while (idx + 2 <= LenghtData);

            // The loop has left because the next count word lies beyond the received bytes.
            // Example: with 16 bytes and a first count of 4, idx becomes 13 and 15 ≤ 16, so the
            // word at 13 is read; with 14 bytes the method returns true here.
            return true;
        }

        // AnzahlKanalGruppenParameterBloecke
        // ---------------------------------------------------------------------
        /// <summary>
        /// AnzahlKanalGruppenParameterBloecke
        /// </summary>
        private int AnzahlKanalGruppenParameterBloecke()
        {
            // Called only after the channel-group list stage has finished, so the walk covers the
            // uploaded list.
            int anzahlBloecke = 0;

            // Datenanalyse, ob vollstaendig
            int idx = 0;
            // The result is the number of complete list entries before the 0xFFFF marker. It sets
            // how many 4-byte blocks the channel-group parameter upload reads.
            while (true)
            {
                ushort cnt = m_KanalGruppenListe.GetWord(ref idx);
                if (cnt == KanalGruppenListe.TABELLEN_ENDE_KENNUNG)
                {// Ende kennung → Datenübertragung beendet
                    return anzahlBloecke;
                }
                idx = idx + 3 + (2 * cnt);
                // The walk stops at the buffer end as well as at 0xFFFF, so a list without an end
                // marker cannot run past the table. Only entries whose next count word still fits
                // are counted.
                if (idx + 2 > m_KanalGruppenListe.Size)
                {
                    return anzahlBloecke;
                }
                // Example: entries with counts 2 and 1 followed by the end marker move idx 0→9→16,
                // and the method returns 2.
                anzahlBloecke++;
            }
        }

        // buttonStart_Click
        // ---------------------------------------------------------------------
        /// <summary>
        /// buttonStart_Click
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // With the button disabled, a second Start cannot be set while a run is in progress.
            // The tick picks up Start within one interval.
            buttonStart.Enabled = false;
            m_UploadPhase = UploadPhase.Start;
        }

        // timerUploadPhase_Tick
        // ---------------------------------------------------------------------
        /// <summary>
        /// timerUploadPhase_Tick
        /// </summary>
        private void timerUploadPhase_Tick(object sender, EventArgs e)
        {
            // The timer stays off while a tick is handled, so a slow step or a modal MessageBox
            // cannot re-enter the state machine. It is switched back on at the end, even after an
            // error.
            timerUploadPhase.Enabled = false;

            // Every case runs on the form's thread, so progressBar and textBoxInfo are written
            // directly here.
            try
            {
                switch (m_UploadPhase)
                {
                    case UploadPhase.Timeout:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        // The phase becomes Error before the message box, so once this tick ends
                        // the machine stays idle.
                        m_UploadPhase = UploadPhase.Error;

                        MessageBox.Show("Timeout");
                        break;

                    case UploadPhase.Start:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Minimum = 0;
                        // Value is reset before the new Maximum is set.
                        progressBar.Value = 0;
                        // Progress is shown as the ordinal of the *Received phases, which lie in
                        // enum order from 1 up to ProgressMaximum (10). Reordering the enum
                        // changes the bar.
                        progressBar.Maximum = (int)UploadPhase.ProgressMaximum;

                        textBoxInfo.Text = textVersionGet;

                        // The phase is set before the request is sent, because the reply can
                        // arrive on another thread before VersionGet returns.
                        m_UploadPhase = UploadPhase.WaitForVersion;
                        m_Protokoll.VersionGet();
                        break;

                    case UploadPhase.VersionGetReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        // Example: VersionGetReceived has ordinal 1, so the bar shows 1 of 10.
                        progressBar.Value = (int)m_UploadPhase;

                        // Show Version
                        showInfoStatus(m_DataVersion.ToString());

                        // This overwrites the version text that showInfoStatus has just put in the
                        // box. The version therefore stays visible only in the debug log.
                        textBoxInfo.Text = textConfigGet;

                        m_UploadPhase = UploadPhase.WaitForConfig;
                        m_Protokoll.ConfigGet();
                        break;

                    case UploadPhase.ConfigGetReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Value = (int)m_UploadPhase;

                        textBoxInfo.Text = textReadDeviceParameter;

                        // A fresh cursor over the device parameter table. Its first read is sent
                        // by the UploadDeviceParameter case on the next tick.
                        m_UploadData = new UploadData(m_DeviceParameter);

                        // Device parameters go through the Upload phase so the first read is
                        // issued from the same tick path as every following block.
                        m_UploadPhase = UploadPhase.UploadDeviceParameter;
                        break;

                    case UploadPhase.DeviceParameterReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Value = (int)m_UploadPhase;

                        textBoxInfo.Text = textReadAddressTabelle;

                        // From this stage on, the first read of each table is sent right here,
                        // after the phase is set to WaitFor*.
                        m_UploadData = new UploadData(m_AddressTabelle);

                        m_UploadPhase = UploadPhase.WaitForAddressTabelle;
                        StartUploadData();
                        break;

                    case UploadPhase.AddressTabelleReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Value = (int)m_UploadPhase;

                        textBoxInfo.Text = textReadVerbindungsTabelle;

                        m_UploadData = new UploadData(m_VerbindungsTabelle);

                        m_UploadPhase = UploadPhase.WaitForVerbindungsTabelle;
                        StartUploadData();
                        break;

                    case UploadPhase.VerbindungsTabelleReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Value = (int)m_UploadPhase;

                        // The device flag read earlier picks the branch. A master goes on with the
                        // KNX object table, channel-group list and parameters. A slave reads only
                        // the DMX object table.
                        if (m_DeviceParameter.IsMaster == true)
                        {
                            textBoxInfo.Text = textReadKNXObjectTabelle;

                            m_UploadData = new UploadData(m_KNXObjectTabelle);

                            m_UploadPhase = UploadPhase.WaitForKNXObjectTabelle;
                        }
                        else
                        {
                            textBoxInfo.Text = textReadDMXObjectTabelle;

                            m_UploadData = new UploadData(m_DMXObjectTabelle);

                            m_UploadPhase = UploadPhase.WaitForDMXObjectTabelle;
                        }
                        // One read serves both branches, since m_UploadData and the phase have
                        // already been set for the chosen table.
                        StartUploadData();
                        break;

                    case UploadPhase.KNXObjectTabelleReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Value = (int)m_UploadPhase;

                        textBoxInfo.Text = textReadKanalGruppenListe;

                        m_UploadData = new UploadData(m_KanalGruppenListe);

                        m_UploadPhase = UploadPhase.WaitForKanalGruppenListe;
                        StartUploadData();
                        break;

                    case UploadPhase.KanalGruppenListeReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Value = (int)m_UploadPhase;

                        textBoxInfo.Text = textReadKanalGruppenParameter;

                        m_UploadData = new UploadData(m_KanalGruppenParameter);

                        m_UploadPhase = UploadPhase.WaitForKanalGruppenParameter;
                        StartUploadData();
                        break;

                    case UploadPhase.KanalGruppenParameterReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        progressBar.Value = (int)m_UploadPhase;

                        // Rebuilds the project on the form's thread. If it throws, the catch sets
                        // Error and textFertig is not shown.
                        RekonstruktionMaster();

                        textBoxInfo.Text = textFertig;
                        m_UploadPhase = UploadPhase.Ende;
                        // 10 is the value of ProgressMaximum, so the bar shows full whichever
                        // branch skipped stages.
                        progressBar.Value = (int)UploadPhase.ProgressMaximum;
                        // Ende falls into the default branch, so the tick goes idle after this.
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        break;

                    case UploadPhase.DMXObjectTabelleReceived:
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        // For a slave, the bar jumps from 5 straight to 9, because the master
                        // stages 6 to 8 are skipped.
                        progressBar.Value = (int)m_UploadPhase;

                        // Same ending as the master branch, but with the DMX object table as the
                        // data source.
                        RekonstruktionSlave();

                        textBoxInfo.Text = textFertig;
                        m_UploadPhase = UploadPhase.Ende;
                        progressBar.Value = (int)UploadPhase.ProgressMaximum;
                        m_AppLog.putInfo(Log.enumLevel.Debug, m_UploadPhase.ToString());

                        break;

                    // WaitForxxx = Fortsetzung auslesen
                    case UploadPhase.UploadDeviceParameter:
                        // Upload* phases are set from the receive handler. Sending the next read
                        // only from the timer keeps all requests on the UI thread, and the phase
                        // is switched to WaitFor* before the request goes out, so a fast reply
                        // finds the right state.
                        m_UploadPhase = UploadPhase.WaitForDeviceParameter;
                        StartUploadData();
                        break;
                    case UploadPhase.UploadAddressTabelle:
                        m_UploadPhase = UploadPhase.WaitForAddressTabelle;
                        StartUploadData();
                        break;
                    case UploadPhase.UploadVerbindungsTabelle:
                        m_UploadPhase = UploadPhase.WaitForVerbindungsTabelle;
                        StartUploadData();
                        break;
                    case UploadPhase.UploadKNXObjectTabelle:
                        m_UploadPhase = UploadPhase.WaitForKNXObjectTabelle;
                        StartUploadData();
                        break;
                    case UploadPhase.UploadKanalGruppenListe:
                        m_UploadPhase = UploadPhase.WaitForKanalGruppenListe;
                        StartUploadData();
                        break;
                    case UploadPhase.UploadKanalGruppenParameter:
                        m_UploadPhase = UploadPhase.WaitForKanalGruppenParameter;
                        StartUploadData();
                        break;
                    case UploadPhase.UploadDMXObjectTabelle:
                        m_UploadPhase = UploadPhase.WaitForDMXObjectTabelle;
                        StartUploadData();
                        break;

                    // Covers WaitForStart, every WaitFor* phase, Error, Ende and ProgressMaximum.
                    default:
                        // Wartezustand
                        break;
                }
            }
            catch (Exception ex)
            {
                // The timer is still off here, so the message box cannot be followed by another
                // tick until it closes.
                MessageBox.Show(ex.Message);

                // Logging
                m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);

                m_UploadPhase = UploadPhase.Error;
            }
            // Re-enabled after errors as well, so the tick keeps polling, idle, until the form
            // closes.
            timerUploadPhase.Enabled = true;
        }

        // LogAusgabe
        // ---------------------------------------------------------------------
        /// <summary>
        /// LogAusgabe
        /// </summary>
        private void LogAusgabeTabellen()
        {
            // The dumps are built only at Debug level, because disassembling every table is
            // costly.
            if (m_AppLog.doCheckLevel(Log.enumLevel.Debug))
            {
                // A solid line brackets the whole dump, and a dotted line separates the tables
                // inside it.
                String unterStrich = "*********************************************************************";
                String unterStrichGestrichelt = ".....................................................................";

                // AddressTabelle
                m_AppLog.writeInfo(unterStrich);
                // Each table is written as its summary from ToString, then its byte-level listing
                // from DebugDisassemble.
                m_AppLog.writeInfo(m_AddressTabelle.ToString());
                m_AppLog.writeInfo(m_AddressTabelle.DebugDisassemble());

                // VerbindungsTabelle
                m_AppLog.writeInfo(unterStrichGestrichelt);
                m_AppLog.writeInfo(m_VerbindungsTabelle.ToString());
                m_AppLog.writeInfo(m_VerbindungsTabelle.DebugDisassemble());

                // KNXObjectTabelle
                m_AppLog.writeInfo(unterStrichGestrichelt);
                m_AppLog.writeInfo(m_KNXObjectTabelle.ToString());
                m_AppLog.writeInfo(m_KNXObjectTabelle.DebugDisassemble());

                // KanalGruppenParameter
                m_AppLog.writeInfo(unterStrichGestrichelt);
                m_AppLog.writeInfo(m_KanalGruppenParameter.ToString());
                m_AppLog.writeInfo(m_KanalGruppenParameter.DebugDisassemble());

                // KanalGruppenListe
                m_AppLog.writeInfo(unterStrichGestrichelt);
                m_AppLog.writeInfo(m_KanalGruppenListe.ToString());
                m_AppLog.writeInfo(m_KanalGruppenListe.DebugDisassemble());

                // DeviceParameter
                m_AppLog.writeInfo(unterStrichGestrichelt);
                m_AppLog.writeInfo(m_DeviceParameter.ToString());
                m_AppLog.writeInfo(m_DeviceParameter.DebugDisassemble());

                // XPortParameter
                m_AppLog.writeInfo(unterStrichGestrichelt);
                m_AppLog.writeInfo(m_XPortParameter.ToString());
                // XPortParameter is dumped along with the tables.
                m_AppLog.writeInfo(m_XPortParameter.DebugDisassemble());

                m_AppLog.writeInfo(unterStrich);
            }
        }

        // RekonstruktionSlave
        // ---------------------------------------------------------------------
        /// <summary>
        /// RekonstruktionSlave
        /// </summary>
        private void RekonstruktionSlave()
        {
            // Passed to RekonstruiereKNXGruppenAdressen, so slave group addresses keep the default
            // type.
            bool IsMaster = false;

            // Logausgabe
            LogAusgabeTabellen();

            // Clear ProjektDaten
            m_ProjektDaten.Clear();
            // Clear wipes the project, including the interface settings. Copies taken in the
            // constructor restore them, so the rebuilt project still points at the same port or
            // host.
            m_ProjektDaten.ComSetup = m_RS232Setup.Clone();
            m_ProjektDaten.IPSetup = m_TcpSetup.Clone();
            m_ProjektDaten.IsInterfaceIP = m_IsInterfaceIP;

            // DeviceParameter
            RekonstruiereDeviceParameter();
            // This is forced after RekonstruiereDeviceParameter so the project matches the branch
            // that was read, whatever flag the device reported.
            m_ProjektDaten.DeviceParameter.IsMaster = false;
            // Group addresses are rebuilt from the address table before the channels, which take
            // their references from the same tables.
            RekonstruiereKNXGruppenAdressen(IsMaster);

            // Puts DMX Jobs
            DMXGruppe dmxGruppe = new DMXGruppe();
            // One group spans every send channel from channel 0. Its names are fixed keys, not
            // values read from the device.
            dmxGruppe.Name = "Wert";
            dmxGruppe.GruppenName = "DMXGruppe8Bit";
            dmxGruppe.StartKanal = 0;
            dmxGruppe.AnzahlKanal = Festwerte.AnzahlSendekanalMAX;
            m_ProjektDaten.DMXGruppen.Add(dmxGruppe);
            int idx = 0;
            // Exactly AnzahlSendekanalMAX entries of 3 bytes are read, the span Load gave the DMX
            // object table.
            for (int i = 0; i < Festwerte.AnzahlSendekanalMAX; i++)
            {
                // Each slave DMX object entry has 3 bytes: a flag byte and a KNX object number word.
                // This matches the addrEnde computed in Load.
                byte flags = m_DMXObjectTabelle.GetByte(ref idx);
                ushort knxObjNr = m_DMXObjectTabelle.GetWord(ref idx);
                // An object number of 0xFFFF marks an unused channel, so no channel is created for
                // it. Channel numbers still follow the loop index i, which keeps the gaps.
                if (knxObjNr != 0xffff)
                {
                    // Turns the flag byte into the object type and communication flags, which are
                    // copied onto the new channel's object.
                    KNXTypFlags knxTypFlags = new KNXTypFlags(flags);

                    DMXKanal dmxKanal = new DMXKanal();
                    dmxKanal.KanalName = "DMXKanal8Bit";
                    dmxKanal.Name = "";
                    // Channel offset and object number both use the loop index i. The knxObjNr
                    // from the table is used only to find group addresses.
                    dmxKanal.OffsetKanalNr = i;
                    dmxKanal.knxObject.Name = "KNXObjekt8Bit";
                    dmxKanal.knxObject.ObjectNr = i;
                    dmxKanal.knxObject.Type = knxTypFlags.Type;
                    dmxKanal.knxObject.Priority = KNXPriority.Low;
                    dmxKanal.knxObject.Flags.Communication = knxTypFlags.Communication;
                    dmxKanal.knxObject.Flags.Read = knxTypFlags.Read;
                    dmxKanal.knxObject.Flags.Write = knxTypFlags.Write;
                    dmxKanal.knxObject.Flags.Update = knxTypFlags.Update;
                    dmxKanal.knxObject.Flags.Transmit = knxTypFlags.Transmit;
                    dmxKanal.knxObject.Flags.ReadOnInit = knxTypFlags.ReadOnInit;
                    // The channel's own address list starts empty, so the first connection found
                    // for knxObjNr becomes its sender.
                    RekonstruiereGetGARefs(knxObjNr, dmxKanal.knxAddrs);

                    dmxGruppe.Add(dmxKanal);
                }
            }
        }

        /// <summary>
        /// Rebuilds a master project. It clears and restores the project as the slave path does,
        /// then walks the channel-group list and hands the collected groups to ToProjekt together
        /// with the channel-group parameters.
        /// </summary>
        void RekonstruktionMaster()
        {
            bool IsMaster = true;

            // Logausgabe
            LogAusgabeTabellen();

            // Temp-Töpfe
            RekoDMXGruppen rekoDMXGruppen = new RekoDMXGruppen();    // vor Rekonstruktion GA und KO

            // Clear ProjektDaten
            m_ProjektDaten.Clear();
            // Restores the interface settings that Clear removed, from the clones taken in the
            // constructor.
            m_ProjektDaten.ComSetup = m_RS232Setup.Clone();
            m_ProjektDaten.IPSetup = m_TcpSetup.Clone();
            m_ProjektDaten.IsInterfaceIP = m_IsInterfaceIP;

            // DeviceParameter
            RekonstruiereDeviceParameter();
            m_ProjektDaten.DeviceParameter.IsMaster = true;
            // Master addresses get their type from the connection and KNX object tables.
            RekonstruiereKNXGruppenAdressen(IsMaster);

            // Puts DMX Jobs
            int idx = 0;
            // idx runs through the channel-group list buffer from its first byte. cnt holds each
            // entry's send-channel count.
            ushort cnt = 0;
            int addrGruppe;

            // Kanalgruppenisten einlesen
            while (true)
            {
                // The group's memory address is taken before the count word is read, because KNX
                // objects point to this start address of the list entry.
                addrGruppe = m_KanalGruppenListe.AddrStart + idx;
                // The walk has no size limit and stops only at the end marker. The upload stage
                // read until that marker was present.
                cnt = m_KanalGruppenListe.GetWord(ref idx);
                if (cnt == KanalGruppenListe.TABELLEN_ENDE_KENNUNG)
                {
                    break;
                }

                // Kanalgruppe finden oder neu erzeugen
                int addrKanalgruppe = m_KanalGruppenListe.Get3Byte(ref idx);
                // Entries with the same 3-byte group address are collected into the same
                // RekoDMXGruppe.
                RekoDMXGruppe act = rekoDMXGruppen.getGruppe(addrKanalgruppe);

                // Sendekanal
                for (UInt16 ii = 0; ii < cnt; ii++)
                {
                    // Read from List
                    int idxSendekanal = m_KanalGruppenListe.GetWord(ref idx);

                    // KNXObjekt finden
                    List<KNXGrpAddrRef> liKNXAddrRef = new List<KNXGrpAddrRef>();
                    // The object is looked up by the address of this list entry, so every send
                    // channel of the group gets the same object and group-address list. If no
                    // object points here, getKnxObject returns null, and the send channel is
                    // skipped.
                    KNXObject knxObject =
                        getKnxObject(m_KNXObjectTabelle, addrGruppe, liKNXAddrRef);
                    // getKnxObject builds a new object and fills a fresh address list on every
                    // call, so each send channel gets its own copies.
                    if (knxObject == null)
                    {
                        // The index word for this send channel has already been read, so idx stays
                        // aligned on the next entry.
                        continue;
                    }

                    // Add to List
                    if (knxObject.Type == KNXObjectType.Master)
                    {
                        // A master-type object becomes the group's master with its address list. A
                        // later master-type channel in the same group replaces it.
                        act.knxMasterObject = knxObject;
                        act.liMasterGrpRefs = liKNXAddrRef;
                    }
                    else
                    {
                        // Other object types are added under the send-channel index read from the
                        // list.
                        act.Add(idxSendekanal, knxObject, liKNXAddrRef);
                    }
                }
            }

            // KanalGruppenParameter einlesen, file namen und farben zuodnen
            rekoDMXGruppen.ToProjekt(m_Sprache, m_ProjektDaten, m_KanalGruppenParameter);
        }

        // getKnxObject
        // ---------------------------------------------------------------------
        /// <summary>
        /// getKnxObject
        /// </summary>
        private KNXObject getKnxObject(
            KNXObjectTabelle _KNXObjectTabelle,
            int _addrKanalgruppe,
            List<KNXGrpAddrRef> _liGrpRefs)
        {
            // The table is walked from offset 0: a 2-byte count, then one 4-byte entry per object.
            KNXObject knxObject = null;
            int idx = 0;
            int cntKNXObjects = _KNXObjectTabelle.GetWord(ref idx);
            for (int i = 0; i < cntKNXObjects; i++)
            {
                // KO-Flags
                byte flags = _KNXObjectTabelle.GetByte(ref idx);

                // Adresse zeigt auf Kanalgruppe
                int addrDMXObject = _KNXObjectTabelle.Get3Byte(ref idx);
                // The first object whose 3-byte address matches wins. The object number is its
                // position i in the table.
                if (addrDMXObject == _addrKanalgruppe)
                {
                    // KNXObjekt rekonstruieren
                    KNXTypFlags knxTypFlags = new KNXTypFlags(flags);
                    // The object number given to buildKNXObject is the table position i, the same
                    // number the connection table refers to.
                    knxObject = knxTypFlags.buildKNXObject(i);

                    // VerbindungsTabelle
                    RekonstruiereGetGARefs((UInt16)i, _liGrpRefs);
                    // The caller's list is filled with this object's group addresses before it
                    // returns.
                    return knxObject;
                }
            }
            // null when no entry points at the given address, or when the count is 0.
            return knxObject;
        }

        // RekonstruiereGetGARef
        // ---------------------------------------------------------------------
        /// <summary>
        /// RekonstruiereGetGARef
        /// </summary>
        private void RekonstruiereGetGARefs(UInt16 _wKnxObjNr, List<KNXGrpAddrRef> _liGrpRefs)
        {
            // Verbindungstabelle für diese KNX-Objektnummer
            int cntKNXObjekteVerknuepft = m_VerbindungsTabelle.cntVerbindungen;
            int idx2 = 2;   // Datenbeginn nach 2 Byte cntVerbindungen
            // The whole connection table is scanned, so one object can collect several group
            // addresses, kept in table order.
            for (int ii = 0; ii < cntKNXObjekteVerknuepft; ii++)
            {
                // Entries are read in pairs of words: first the address table index, then the KNX
                // object number.
                UInt16 wAddrRefIdx = m_VerbindungsTabelle.GetWord(ref idx2);
                UInt16 wKnxObjNr = m_VerbindungsTabelle.GetWord(ref idx2);
                if (wKnxObjNr == _wKnxObjNr)
                {
                    // Index in AddressTabelle
                    int idx3 = 2 + (2 * wAddrRefIdx);
                    // The index skips the 2-byte count and then 2 bytes per address. Example:
                    // index 3 gives idx3 = 8.
                    UInt16 grpAddr = m_AddressTabelle.GetWord(ref idx3);

                    // Addr-Ref zur List mit Referenz hinzu-fügen
                    KNXGrpAddrRef knxGrpAddrRef =
                        new KNXGrpAddrRef();
                    // The first address added to a list is marked as the sender. Because the list
                    // is passed in, addresses already in it decide this.
                    knxGrpAddrRef.IsSender = _liGrpRefs.Count == 0;     // erste ist immer Sender
                    // Each reference gets a new object, so lists for different channels share no
                    // entries.
                    knxGrpAddrRef.Value = grpAddr;
                    _liGrpRefs.Add(knxGrpAddrRef);
                }
            }
        }

        // RekonstruiereDeviceParameter
        // ---------------------------------------------------------------------
        /// <summary>
        /// RekonstruiereDeviceParameter
        /// </summary>
        private void RekonstruiereDeviceParameter()
        {
            // Copies only these six device fields into the project.
            m_ProjektDaten.DeviceParameter.IsMaster = m_DeviceParameter.IsMaster;
            m_ProjektDaten.DeviceParameter.StartByte = m_DeviceParameter.StartByte;
            m_ProjektDaten.DeviceParameter.AnzahlSendekanal = m_DeviceParameter.AnzahlSendekanal;
            m_ProjektDaten.DeviceParameter.Delay = m_DeviceParameter.Delay;
            m_ProjektDaten.DeviceParameter.PhysAddr = m_DeviceParameter.PhysAddr;
            m_ProjektDaten.DeviceParameter.UpdateCounter = m_DeviceParameter.UpdateCounter;
        }

        // RekonstruiereKNXGruppenAdressen
        // ---------------------------------------------------------------------
        /// <summary>
        /// RekonstruiereKNXGruppenAdressen
        /// </summary>
        private void RekonstruiereKNXGruppenAdressen(bool _IsMaster)
        {
            // Speicher-Zell-Indizes
            int cntGrpAddrs = m_AddressTabelle.cntGrpAddrs;
            // The count was checked against Int16.MaxValue during upload, so the loop cannot run
            // past that.
            for (int iGrpAdr = 0; iGrpAdr < cntGrpAddrs; iGrpAdr++)
            {
                // Read by position in the address table, so the project's group addresses keep the
                // device's order.
                UInt16 addr = m_AddressTabelle.GetGrpAddr(iGrpAdr);

                String text = "";
                KNXObjectType type = KNXObjectType.Schalter;
                if (_IsMaster == true)
                {
                    // Only a master has a KNX object table from which to derive the address type.
                    // Slave addresses default to Bit.
                    type = RekonstruiereKNXObjectType(iGrpAdr);
                }

                // Add to Projekt
                SubGroup newGrpAdr = new SubGroup(text, addr, type);
                // Every address is added with an empty text and the type found above.
                m_ProjektDaten.GrpAddr.Add(newGrpAdr);
            }
        }

        // RekonstruiereKNXObjectType
        // ---------------------------------------------------------------------
        /// <summary>
        /// RekonstruiereKNXObjectType
        /// </summary>
        private KNXObjectType RekonstruiereKNXObjectType(int _idxGrpAddr)
        {
            // Verbindungstabelle mit Index
            int knxObjNr = m_VerbindungsTabelle.getKnxObjNr(_idxGrpAddr);

            // knxObjNr = KNXObject als Referenz, wird in der
            // KNXObjekt-Tabelle gespeichert.
            KNXObjectType type = m_KNXObjectTabelle.getObjectType(knxObjNr);

            // The group-address index is mapped through the connection table to an object number,
            // and that object's type is returned.
            return type;
        }
    }
}
