/*
 * Modal dialog that finds XPort devices with a UDP query and, on confirmation, reads the chosen
 * device's Record0 to fill in its OwnIPPort. On Load it translates its texts, lists the local IPv4
 * addresses and starts a search at once. The search disables the form until XPortBroadcastDiscover
 * reports back, and that report is passed to the UI thread by Invoke. Confirming stores the
 * selected interface address and sends a Record0 read through XPortConfiguration. Only the reply
 * handler sets DialogResult.OK, after which callers read Result, Interface and DirectedBroadcast.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.XPort;
using System.Net;
using System.Net.NetworkInformation;

namespace DMXGateway2.IP
{
    public class FormXPortDiscover : Form
    {
        private const int constConfigPort = 30718;   // UDP-Port XPort 
        private const int constXPortTimeout = 250;   // Timout 250 msec

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupBoxResult;
        private System.Windows.Forms.ComboBox comboBoxResult;
        private System.Windows.Forms.Button buttonSuche;
        private System.Windows.Forms.ComboBox comboBoxInterface;
        private System.Windows.Forms.Label labelInterface;
        private System.Windows.Forms.CheckBox checkBoxDirectedBroadcast;

        /// <summary>
        /// Supplied by the constructor and dereferenced by Translate during Load, so it must not be
        /// null.
        /// </summary>
        private DMX2Sprache m_Sprache;
        /// <summary>
        /// Created once in the constructor and reused by every search; its BroadcastResult event is
        /// handled through Invoke.
        /// </summary>
        private XPortBroadcastDiscover m_Discover;
        /// <summary>
        /// Created once and used only for the Record0 read started by the OK button; its Result
        /// event closes the dialog.
        /// </summary>
        private XPortConfiguration m_Configuration;

        /// <summary>
        /// Read by SucheInterfaces to preselect an entry, and overwritten with the chosen address
        /// when OK is clicked.
        /// </summary>
        private IPAddress m_Interface;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxResult = new System.Windows.Forms.GroupBox();
            this.comboBoxInterface = new System.Windows.Forms.ComboBox();
            this.labelInterface = new System.Windows.Forms.Label();
            this.buttonSuche = new System.Windows.Forms.Button();
            this.comboBoxResult = new System.Windows.Forms.ComboBox();
            this.checkBoxDirectedBroadcast = new System.Windows.Forms.CheckBox();
            this.groupBoxResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(352, 98);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(270, 98);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxResult
            // 
            this.groupBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxResult.Controls.Add(this.checkBoxDirectedBroadcast);
            this.groupBoxResult.Controls.Add(this.comboBoxInterface);
            this.groupBoxResult.Controls.Add(this.labelInterface);
            this.groupBoxResult.Controls.Add(this.comboBoxResult);
            this.groupBoxResult.Location = new System.Drawing.Point(12, 12);
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.Size = new System.Drawing.Size(415, 80);
            this.groupBoxResult.TabIndex = 8;
            this.groupBoxResult.TabStop = false;
            this.groupBoxResult.Text = "groupBoxResult";
            // 
            // comboBoxInterface
            // 
            this.comboBoxInterface.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxInterface.FormattingEnabled = true;
            this.comboBoxInterface.Location = new System.Drawing.Point(250, 48);
            this.comboBoxInterface.Name = "comboBoxInterface";
            this.comboBoxInterface.Size = new System.Drawing.Size(159, 21);
            this.comboBoxInterface.TabIndex = 15;
            // 
            // labelInterface
            // 
            this.labelInterface.Location = new System.Drawing.Point(147, 51);
            this.labelInterface.Name = "labelInterface";
            this.labelInterface.Size = new System.Drawing.Size(97, 18);
            this.labelInterface.TabIndex = 14;
            this.labelInterface.Text = "labelInterface";
            this.labelInterface.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonSuche
            // 
            this.buttonSuche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSuche.Location = new System.Drawing.Point(18, 98);
            this.buttonSuche.Name = "buttonSuche";
            this.buttonSuche.Size = new System.Drawing.Size(75, 23);
            this.buttonSuche.TabIndex = 13;
            this.buttonSuche.Text = "buttonSuche";
            this.buttonSuche.UseVisualStyleBackColor = true;
            this.buttonSuche.Click += new System.EventHandler(this.buttonSuche_Click);
            // 
            // comboBoxResult
            // 
            this.comboBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResult.FormattingEnabled = true;
            this.comboBoxResult.Location = new System.Drawing.Point(6, 19);
            this.comboBoxResult.Name = "comboBoxResult";
            this.comboBoxResult.Size = new System.Drawing.Size(403, 21);
            this.comboBoxResult.TabIndex = 0;
            // 
            // checkBoxDirectedBroadcast
            // 
            this.checkBoxDirectedBroadcast.AutoSize = true;
            this.checkBoxDirectedBroadcast.Location = new System.Drawing.Point(12, 51);
            this.checkBoxDirectedBroadcast.Name = "checkBoxDirectedBroadcast";
            this.checkBoxDirectedBroadcast.Size = new System.Drawing.Size(162, 17);
            this.checkBoxDirectedBroadcast.TabIndex = 16;
            this.checkBoxDirectedBroadcast.Text = "checkBoxDirectedBroadcast";
            this.checkBoxDirectedBroadcast.UseVisualStyleBackColor = true;
            this.checkBoxDirectedBroadcast.CheckedChanged += new System.EventHandler(this.checkBoxDirectedBroadcast_CheckedChanged);
            // 
            // FormXPortDiscover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 133);
            this.Controls.Add(this.groupBoxResult);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSuche);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormXPortDiscover";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormXPortDiscover";
            this.Load += new System.EventHandler(this.FormXPortDiscover_Load);
            this.groupBoxResult.ResumeLayout(false);
            this.groupBoxResult.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Erkanntes Gerät
        /// </summary>
        public XPortData Result
        {
            get
            {
                // Null while nothing is selected; after a successful close, OwnIPPort of this
                // object has been filled from Record0.
                return comboBoxResult.SelectedItem as XPortData;
            }
        }

        /// <summary>
        /// Lokale Schnittstelle
        /// </summary>
        public IPAddress Interface
        {
            get
            {
                return m_Interface;
            }
            set
            {
                // Before Load the list is still empty, so what counts is m_Interface, which
                // SucheInterfaces later uses to find and select the matching entry.
                m_Interface = value;
                comboBoxInterface.SelectedItem = m_Interface;
            }
        }

        // DirectedBroadcast
        // ------------------------------------
        public bool DirectedBroadcast
        {
            get
            {
                return checkBoxDirectedBroadcast.Checked;
            }
            set
            {
                checkBoxDirectedBroadcast.Checked = value;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FormXPortDiscover(DMX2Sprache _Sprache, bool _EnableDirectedBroadcast)
            : base()
        {
            m_Sprache = _Sprache;
            InitializeComponent();
            // Setting Checked fires CheckedChanged only when the value changes, so the explicit
            // call keeps the interface combo's Enabled state right when the box stays unchecked.
            checkBoxDirectedBroadcast.Checked = _EnableDirectedBroadcast;
            EnableDirectedBroadcast(_EnableDirectedBroadcast);
            m_Discover = new XPortBroadcastDiscover();
            m_Discover.BroadcastResult += new EventHandler<XPortDiscoverResult>(m_Discover_BroadcastResult);

            m_Configuration = new XPortConfiguration();
            m_Configuration.Result += new EventHandler<XPortResult>(m_Configuration_Result);
        }
        private void FormXPortDiscover_Load(object sender, EventArgs e)
        {
            Translate();
            // OK stays disabled until a search has put at least one device into the list.
            buttonOk.Enabled = false;
            // Interfaces must be listed first because SucheStarten reads the selected interface's
            // search address.
            SucheInterfaces();
            SucheStarten();
        }


        /// <summary>
        /// Übersetze den Dialog in die ausgewählte Sprache.
        /// </summary>
        private void Translate()
        {
            // Caption des Dialoges
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");
            System.Reflection.FieldInfo[] fis;

            // Every private field's value, controls and non-controls alike, is handed to
            // TranslateObject, which decides what to translate.
            fis = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);

            for (int t = 0; t < fis.Length; ++t)
                m_Sprache.TranslateObject(this, fis[t].GetValue(this));
        }

        private void checkBoxDirectedBroadcast_CheckedChanged(object sender, EventArgs e)
        {
            EnableDirectedBroadcast(checkBoxDirectedBroadcast.Checked);
        }

        /// <summary>
        /// Änderung der Bezeichnungsfelder
        /// </summary>
        /// <param name="_Enabled"></param>
        private void EnableDirectedBroadcast(bool _Enabled)
        {
            // The interface choice applies only to directed broadcast, so the combo is usable only
            // while the box is checked.
            comboBoxInterface.Enabled = _Enabled; // Interfaceauswahl
        }
        private bool IsIPv4Address(IPAddress Address)
        {
            // IPv4 addresses have 4 bytes and IPv6 addresses 16, so this filters out IPv6.
            return Address.GetAddressBytes().Length == 4;
        }

        /// <summary>
        /// Sammle die Schnittstellen.
        /// </summary>
        private void SucheInterfaces()
        {
            comboBoxInterface.Items.Clear();
            // Each IPv4 unicast address of each IPv4-capable adapter becomes its own entry, so one
            // adapter can appear several times.
            foreach (NetworkInterface i in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (i.Supports(NetworkInterfaceComponent.IPv4))
                {
                    foreach (UnicastIPAddressInformation address in i.GetIPProperties().UnicastAddresses)
                    {
                        if (IsIPv4Address(address.Address))
                        {
                            comboBoxInterface.Items.Add(new IPSuchAddr(address));
                        }
                    }
                }
            }

            IPSuchAddr DefaultSuchAddr;
            // Entries are compared by string form with m_Interface; if several match, the last one
            // stays selected.
            foreach (object Item in comboBoxInterface.Items)
            {
                // Wichtig default selektiert wenn es gefunden wird
                DefaultSuchAddr = Item as IPSuchAddr;
                if (DefaultSuchAddr != null && m_Interface != null)
                {
                    if (DefaultSuchAddr.ToString() == m_Interface.ToString())
                    {
                        comboBoxInterface.SelectedItem = Item;
                    }
                }
            }
            // Wenn kein Interface ausgewählt ist, wird das erste selektiert.
            if (comboBoxInterface.SelectedIndex == -1)
            {
                comboBoxInterface.SelectedIndex = 0;
            }
        }

        private void buttonSuche_Click(object sender, EventArgs e)
        {
            SucheStarten();
        }

        /// <summary>
        /// Starte die Suche
        /// </summary>
        private void SucheStarten()
        {
            try
            {
                // The whole form stays disabled until BroadcastResultInvoker or the catch below
                // re-enables it.
                Enabled = false;
                Cursor = Cursors.WaitCursor;
                comboBoxResult.Items.Clear();
                comboBoxResult.Text = "";
                byte[] cSuchFilter = { 0x00, 0x00, 0x00, 0xF6 };
                // With no interface selected, reading SuchAddr throws and the catch below restores
                // the form.
                IPSuchAddr SuchIntereface = comboBoxInterface.SelectedItem as IPSuchAddr;
                IPAddress SearchAddr = SuchIntereface.SuchAddr;
                // The checkbox state, the selected interface's search address, port 30718, the 250
                // ms timeout and the filter bytes all go to Query.
                bool Broadcast = checkBoxDirectedBroadcast.Checked;
                //XPortBroadcastDiscover Query
                m_Discover.Query(constConfigPort, constXPortTimeout, cSuchFilter, Broadcast, SearchAddr);
            }
            catch
            {
                // Reached only when the query could not be started, since otherwise the result
                // handler re-enables the form.
                Enabled = true;
                Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Liste der erkannten XPorts
        /// </summary>
        /// <param name="_Result">Liste aller XPorts</param>
        private void BroadcastResultInvoker(XPortDiscoverResult _Result)
        {
            try
            {
                // A failed result leaves the previous list untouched but still re-enables the form
                // in finally.
                if (_Result.IsOk)
                {
                    comboBoxResult.Items.Clear();
                    comboBoxResult.Text = "";
                    // With zero devices the list stays empty and OK stays in its current state.
                    if (_Result.Liste.Count > 0)
                    {
                        foreach (XPortData d in _Result.Liste)
                        {
                            comboBoxResult.Items.Add(d);
                        }
                        // The first device is preselected so Result is not null once OK is
                        // enabled.
                        comboBoxResult.SelectedIndex = 0;
                        buttonOk.Enabled = true;
                    }
                }
            }
            finally
            {
                // Runs for every result, including failures and exceptions while filling the list.
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void m_Discover_BroadcastResult(object sender, XPortDiscoverResult e)
        {
            BroadcastResultCallBack fu = new BroadcastResultCallBack(BroadcastResultInvoker);
            // Invoke runs the handler on the form's UI thread and blocks the discover callback
            // until it returns.
            Invoke(fu, new object[] { e });
        }
        private delegate void BroadcastResultCallBack(XPortDiscoverResult _Result);

        /// <summary>
        /// Schließe den Dialog.
        /// Hole die IP-Adresse des Interfaces.
        /// Lese Record0 Option bytes vom bzw. vom ausgewählten XPort.
        /// Gebe den extrahierten Eigenen Gateway Port für XPort04 weiter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            #region Hole die lokale Interface IP
            // Hole die IP eines der Interfaces.
            string LocalInterfaceAddr = comboBoxInterface.SelectedItem.ToString();

            try
            {
                // The selected entry's text is expected to be a plain IP address; if it does not
                // parse, a fixed default address is stored instead.
                m_Interface = IPAddress.Parse(LocalInterfaceAddr);
            }
            catch
            {
                m_Interface = IPAddress.Parse("192.168.0.2");
            }
            #endregion
            #region Lese Record 0 Parameterset KNXIP
            // Option bytes des XPorts lesen
            XPortData SelectedXPort = comboBoxResult.SelectedItem as XPortData;
            // Without a selected device no read is started and the dialog stays open.
            if (SelectedXPort != null)
            {
                StartReadRecord0(SelectedXPort.IPAddr);
            }
            #endregion
        }

        /// <summary>
        /// Starte den lesevorgang des Records 0 des hier aktuellen XPorts.
        /// </summary>
        /// <param name="_IPAddr"></param>
        private void StartReadRecord0(IPAddress _IPAddr)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The four bytes are 0x00, 0x01, 0x00, 0xE0, the same frame
                // XPortRecordReadWrite.StartReadRecordBase builds for reading Record00.
                byte cLength_High = 0x00;  //cLength 2 Bytes
                byte cLength_Low = 0x01;
                byte cCommand_Low = 0x00;
                byte cCommand_High = 0xE0;
                byte[] ReadRecord0 = { cLength_High, cLength_Low, cCommand_Low, cCommand_High };// Record0
                // The form stays disabled until ReadRecord0Invoker or the catch re-enables it.
                Enabled = false;
                m_Configuration.Transmit(_IPAddr, ReadRecord0); // Data an Netzwerk
            }
            catch
            {
                // Only restores the form when Transmit throws; the dialog stays open.
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Extrahiere den gelesenen Record0 des XPorts.
        /// </summary>
        /// <param name="_Result"></param>
        private void ReadRecord0Invoker(XPortResult _Result)
        {
            try
            {
                // The reply bytes are parsed by XPortRecord00, and only its OwnIPPort is kept, on
                // the selected XPortData.
                XPortRecord00 Record0 = new XPortRecord00();
                Record0.Received(_Result.Data);
                XPortData XPort = comboBoxResult.SelectedItem as XPortData;
                if (XPort != null)
                {
                    XPort.OwnIPPort = Record0.OwnIPPort;
                    // Setting DialogResult on a modal form closes it, so this is the only path
                    // that ends the dialog with OK.
                    DialogResult = DialogResult.OK;
                }
            }
            finally
            {
                // Runs even if parsing throws, so the form never stays disabled after a reply.
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void m_Configuration_Result(object sender, XPortResult e)
        {
            try
            {
                // Invoke also rethrows exceptions from ReadRecord0Invoker; these and Invoke
                // failures are written to trace output instead of reaching XPortConfiguration.
                ReadRecord0CallBack fu = new ReadRecord0CallBack(ReadRecord0Invoker);
                Invoke(fu, new object[] { e });
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

        }
        private delegate void ReadRecord0CallBack(XPortResult _Result);
    }
}
