/*
 * Edits the TCP/IP connection settings in a TCPSetup object held by reference. On Load the texts
 * are translated and the four setup values are copied into the controls; leaving either address
 * box reverts text that IsIPAddrOk rejects to the value still stored in the setup. The search
 * button runs FormXPortDiscover and copies its result into the controls only. The OK button alone
 * writes the controls back into the setup, so Cancel leaves it unchanged.
 */
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.IP
{
    /// <summary>
    /// Dialog for the TCP/IP interface. It edits the given setup in place on OK; the caller hands
    /// in a copy. The search button opens FormXPortDiscover and takes over the device it found.
    /// </summary>
    public class FormIPSetup : Form
    {
        DMX2Sprache m_Sprache;
        /// <summary>
        /// Shared with the caller; changed only in buttonOk_Click, and its values serve as the
        /// fallback for rejected address entries.
        /// </summary>
        TCPSetup m_Setup;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxGateway;
        private System.Windows.Forms.Label labelIPAddr;
        private System.Windows.Forms.TextBox textBoxIPAddr;
        private System.Windows.Forms.Label labelIPPort;
        private System.Windows.Forms.NumericUpDown numericUpDownIPPort;
        private System.Windows.Forms.GroupBox groupBoxInterface;
        private System.Windows.Forms.Label labelIPInterface;
        private System.Windows.Forms.TextBox textBoxIPInterface;
        private System.Windows.Forms.CheckBox checkBoxDirectedBroadcast;
        private System.Windows.Forms.Button buttonSuche;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;

        public FormIPSetup(DMX2Sprache _Sprache, TCPSetup _Setup)
        {
            m_Sprache = _Sprache;
            m_Setup = _Setup;
            // Controls exist only after InitializeComponent; they are filled in the Load handler,
            // not here.
            InitializeComponent();
        }

        private void FormIPSetup_Load(object sender, EventArgs e)
        {
            Translate();

            textBoxIPAddr.Text = m_Setup.IPAddr;
            // The range is set before Value because NumericUpDown throws when Value lies outside
            // Minimum..Maximum; with its default maximum of 100 a stored port such as 10001 would
            // be refused.
            numericUpDownIPPort.Minimum = 0;
            numericUpDownIPPort.Maximum = 65535;
            numericUpDownIPPort.Value = m_Setup.IPPort;
            textBoxIPInterface.Text = m_Setup.IPInterface;
            checkBoxDirectedBroadcast.Checked = m_Setup.DirectedBroadcast;
        }

        private void Translate()
        {
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            // Walks all private fields, so every control is offered for translation.
            FieldInfo[] fields = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static);

            // Every field value, including null ones and the non-control members, is handed to
            // TranslateObject, which decides what it can translate.
            foreach (FieldInfo info in fields)
            {
                m_Sprache.TranslateObject(this, info.GetValue(this));
            }
        }

        /// <summary>
        /// True for a parsable address that is neither Any nor Broadcast, as in FormEditParameterIP.
        /// </summary>
        private bool IsIPAddrOk(string _IPAddr)
        {
            bool IsOk = true;
            try
            {
                IPAddress Addr = IPAddress.Parse(_IPAddr);
                if (Addr.Equals(IPAddress.Any)) IsOk = false;
                if (Addr.Equals(IPAddress.Broadcast)) IsOk = false;
            }
            catch
            {
                IsOk = false;
            }
            return IsOk;
        }

        private void textBoxIPAddr_Leave(object sender, EventArgs e)
        {
            // An invalid entry is replaced by the stored value.
            if (!IsIPAddrOk(textBoxIPAddr.Text))
            {
                textBoxIPAddr.Text = m_Setup.IPAddr;
            }
        }

        private void textBoxIPInterface_Leave(object sender, EventArgs e)
        {
            if (!IsIPAddrOk(textBoxIPInterface.Text))
            {
                textBoxIPInterface.Text = m_Setup.IPInterface;
            }
        }

        private void buttonSuche_Click(object sender, EventArgs e)
        {
            // The discovery dialog gets the checkbox's current state, which may differ from the
            // stored setup until OK is pressed.
            FormXPortDiscover dlg = new FormXPortDiscover(m_Sprache, checkBoxDirectedBroadcast.Checked);
            // Die Suche beginnt auf der eingestellten lokalen Schnittstelle, falls es sie gibt
            IPAddress Addr;
            if (IPAddress.TryParse(textBoxIPInterface.Text, out Addr))
            {
                dlg.Interface = Addr;
            }
            // Result may still be null after OK, and then nothing is copied.
            if (dlg.ShowDialog() == DialogResult.OK && dlg.Result != null)
            {
                // Gefundenes Gerät mit seinem Datenport und die benutzte Schnittstelle übernehmen
                textBoxIPAddr.Text = dlg.Result.IPAddr.ToString();
                numericUpDownIPPort.Value = dlg.Result.OwnIPPort;
                // The local interface is read back from the dialog, so after the search the
                // textbox shows whichever interface the dialog holds.
                textBoxIPInterface.Text = dlg.Interface.ToString();
                checkBoxDirectedBroadcast.Checked = dlg.DirectedBroadcast;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            m_Setup.IPAddr = textBoxIPAddr.Text;
            // The control is limited to 0..65535, so the decimal value always fits in an int.
            m_Setup.IPPort = Convert.ToInt32(numericUpDownIPPort.Value);
            m_Setup.IPInterface = textBoxIPInterface.Text;
            m_Setup.DirectedBroadcast = checkBoxDirectedBroadcast.Checked;
            // Setting DialogResult closes the modal dialog with OK; Cancel gets its result from
            // the button's DialogResult property set in InitializeComponent.
            this.DialogResult = DialogResult.OK;
        }

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The German texts set here are defaults; the Load handler wired at the end runs Translate
        /// over them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxGateway = new System.Windows.Forms.GroupBox();
            this.labelIPAddr = new System.Windows.Forms.Label();
            this.textBoxIPAddr = new System.Windows.Forms.TextBox();
            this.labelIPPort = new System.Windows.Forms.Label();
            this.numericUpDownIPPort = new System.Windows.Forms.NumericUpDown();
            this.groupBoxInterface = new System.Windows.Forms.GroupBox();
            this.labelIPInterface = new System.Windows.Forms.Label();
            this.textBoxIPInterface = new System.Windows.Forms.TextBox();
            this.checkBoxDirectedBroadcast = new System.Windows.Forms.CheckBox();
            this.buttonSuche = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxGateway.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPPort)).BeginInit();
            this.groupBoxInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGateway
            // 
            this.groupBoxGateway.Controls.Add(this.labelIPAddr);
            this.groupBoxGateway.Controls.Add(this.textBoxIPAddr);
            this.groupBoxGateway.Controls.Add(this.labelIPPort);
            this.groupBoxGateway.Controls.Add(this.numericUpDownIPPort);
            this.groupBoxGateway.Location = new System.Drawing.Point(12, 12);
            this.groupBoxGateway.Name = "groupBoxGateway";
            this.groupBoxGateway.Size = new System.Drawing.Size(260, 76);
            this.groupBoxGateway.TabIndex = 0;
            this.groupBoxGateway.TabStop = false;
            this.groupBoxGateway.Text = "Gateway";
            // 
            // labelIPAddr
            // 
            this.labelIPAddr.Location = new System.Drawing.Point(6, 22);
            this.labelIPAddr.Name = "labelIPAddr";
            this.labelIPAddr.Size = new System.Drawing.Size(100, 18);
            this.labelIPAddr.TabIndex = 0;
            this.labelIPAddr.Text = "IP-Adresse:";
            this.labelIPAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxIPAddr
            // 
            this.textBoxIPAddr.Location = new System.Drawing.Point(112, 19);
            this.textBoxIPAddr.Name = "textBoxIPAddr";
            this.textBoxIPAddr.Size = new System.Drawing.Size(140, 20);
            this.textBoxIPAddr.TabIndex = 1;
            this.textBoxIPAddr.Leave += new System.EventHandler(this.textBoxIPAddr_Leave);
            // 
            // labelIPPort
            // 
            this.labelIPPort.Location = new System.Drawing.Point(6, 48);
            this.labelIPPort.Name = "labelIPPort";
            this.labelIPPort.Size = new System.Drawing.Size(100, 18);
            this.labelIPPort.TabIndex = 2;
            this.labelIPPort.Text = "Port:";
            this.labelIPPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownIPPort
            // 
            this.numericUpDownIPPort.Location = new System.Drawing.Point(112, 46);
            this.numericUpDownIPPort.Name = "numericUpDownIPPort";
            this.numericUpDownIPPort.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownIPPort.TabIndex = 3;
            // 
            // groupBoxInterface
            // 
            this.groupBoxInterface.Controls.Add(this.labelIPInterface);
            this.groupBoxInterface.Controls.Add(this.textBoxIPInterface);
            this.groupBoxInterface.Controls.Add(this.checkBoxDirectedBroadcast);
            this.groupBoxInterface.Location = new System.Drawing.Point(12, 94);
            this.groupBoxInterface.Name = "groupBoxInterface";
            this.groupBoxInterface.Size = new System.Drawing.Size(260, 76);
            this.groupBoxInterface.TabIndex = 1;
            this.groupBoxInterface.TabStop = false;
            this.groupBoxInterface.Text = "Lokale Schnittstelle";
            // 
            // labelIPInterface
            // 
            this.labelIPInterface.Location = new System.Drawing.Point(6, 22);
            this.labelIPInterface.Name = "labelIPInterface";
            this.labelIPInterface.Size = new System.Drawing.Size(100, 18);
            this.labelIPInterface.TabIndex = 0;
            this.labelIPInterface.Text = "IP-Adresse:";
            this.labelIPInterface.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxIPInterface
            // 
            this.textBoxIPInterface.Location = new System.Drawing.Point(112, 19);
            this.textBoxIPInterface.Name = "textBoxIPInterface";
            this.textBoxIPInterface.Size = new System.Drawing.Size(140, 20);
            this.textBoxIPInterface.TabIndex = 1;
            this.textBoxIPInterface.Leave += new System.EventHandler(this.textBoxIPInterface_Leave);
            // 
            // checkBoxDirectedBroadcast
            // 
            this.checkBoxDirectedBroadcast.AutoSize = true;
            this.checkBoxDirectedBroadcast.Location = new System.Drawing.Point(112, 48);
            this.checkBoxDirectedBroadcast.Name = "checkBoxDirectedBroadcast";
            this.checkBoxDirectedBroadcast.Size = new System.Drawing.Size(116, 17);
            this.checkBoxDirectedBroadcast.TabIndex = 2;
            this.checkBoxDirectedBroadcast.Text = "Directed Broadcast";
            this.checkBoxDirectedBroadcast.UseVisualStyleBackColor = true;
            // 
            // buttonSuche
            // 
            this.buttonSuche.Location = new System.Drawing.Point(12, 176);
            this.buttonSuche.Name = "buttonSuche";
            this.buttonSuche.Size = new System.Drawing.Size(75, 23);
            this.buttonSuche.TabIndex = 2;
            this.buttonSuche.Text = "Suchen...";
            this.buttonSuche.UseVisualStyleBackColor = true;
            this.buttonSuche.Click += new System.EventHandler(this.buttonSuche_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(197, 176);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(116, 176);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormIPSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 211);
            this.Controls.Add(this.groupBoxGateway);
            this.Controls.Add(this.groupBoxInterface);
            this.Controls.Add(this.buttonSuche);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIPSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen TCP/IP";
            this.Load += new System.EventHandler(this.FormIPSetup_Load);
            this.groupBoxGateway.ResumeLayout(false);
            this.groupBoxGateway.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPPort)).EndInit();
            this.groupBoxInterface.ResumeLayout(false);
            this.groupBoxInterface.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
