/*
 * Loads translated captions and the installed port names when the form loads, fills both combo
 * boxes from the setup object, and on OK writes port name and baud rate back into that same object
 * before closing. Cancel is bound to DialogResult.Cancel in the designer, so it closes without
 * touching the setup.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.RS232
{
    /// <summary>
    /// Dialog for the serial interface. It edits the given setup in place on OK; the caller hands
    /// in a copy. The baud rate can only be changed while EditBaudrateEnabled is set.
    /// </summary>
    public class FormRS232Setup : Form
    {
        DMX2Sprache m_Sprache;
        RS232Setup m_Setup;
        bool m_EditBaudrateEnabled;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSchnittstelle;
        private System.Windows.Forms.Label labelPortName;
        private System.Windows.Forms.ComboBox comboBoxPortName;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;

        /// <summary>
        /// Enables the baud-rate control; the caller keeps the value in the profile.
        /// </summary>
        public bool EditBaudrateEnabled
        {
            get { return m_EditBaudrateEnabled; }
            set
            {
                m_EditBaudrateEnabled = value;
                // Works at any time after construction, because the constructor's
                // InitializeComponent has already created the combo box.
                comboBoxBaudrate.Enabled = value;
            }
        }

        public FormRS232Setup(DMX2Sprache _Sprache, RS232Setup _Setup)
        {
            m_Sprache = _Sprache;
            m_Setup = _Setup;
            // The fields are stored here but the setup is read only in Load, so the caller may
            // still change it before showing the form.
            InitializeComponent();
        }

        private void FormRS232Setup_Load(object sender, EventArgs e)
        {
            Translate();

            // Installierte Schnittstellen; ein Name, der nicht (mehr) installiert ist, bleibt als
            // Text stehen.
            RS232Installed installed = new RS232Installed();
            installed.FillComboBox(comboBoxPortName);
            comboBoxPortName.Text = m_Setup.PortName;

            // A stored rate that is not in the list is added, so it can be kept.
            if (!comboBoxBaudrate.Items.Contains(m_Setup.Baudrate))
            {
                comboBoxBaudrate.Items.Add(m_Setup.Baudrate);
            }
            // The baud-rate list uses DropDownList style, so only listed items can be selected;
            // adding the stored rate first makes this selection always succeed.
            comboBoxBaudrate.SelectedItem = m_Setup.Baudrate;
        }

        private void Translate()
        {
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            // Walks all private fields, so every control is offered for translation.
            FieldInfo[] fields = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static);

            foreach (FieldInfo info in fields)
            {
                // Hands over every field value, including m_Sprache, m_Setup, components and the
                // bool, not only controls.
                m_Sprache.TranslateObject(this, info.GetValue(this));
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            m_Setup.PortName = comboBoxPortName.Text;
            // This unboxing cast needs a boxed Int32 item; the designer list holds int literals,
            // and Load always selects an item.
            m_Setup.Baudrate = (Int32)comboBoxBaudrate.SelectedItem;
            // Setting DialogResult on a modally shown form closes it, and the caller can read OK.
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

        private void InitializeComponent()
        {
            this.groupBoxSchnittstelle = new System.Windows.Forms.GroupBox();
            this.labelPortName = new System.Windows.Forms.Label();
            this.comboBoxPortName = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxSchnittstelle.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSchnittstelle
            // 
            this.groupBoxSchnittstelle.Controls.Add(this.labelPortName);
            this.groupBoxSchnittstelle.Controls.Add(this.comboBoxPortName);
            this.groupBoxSchnittstelle.Controls.Add(this.labelBaudrate);
            this.groupBoxSchnittstelle.Controls.Add(this.comboBoxBaudrate);
            this.groupBoxSchnittstelle.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSchnittstelle.Name = "groupBoxSchnittstelle";
            this.groupBoxSchnittstelle.Size = new System.Drawing.Size(230, 80);
            this.groupBoxSchnittstelle.TabIndex = 2;
            this.groupBoxSchnittstelle.TabStop = false;
            this.groupBoxSchnittstelle.Text = "Serielle Schnittstelle";
            // 
            // labelPortName
            // 
            this.labelPortName.Location = new System.Drawing.Point(6, 22);
            this.labelPortName.Name = "labelPortName";
            this.labelPortName.Size = new System.Drawing.Size(90, 18);
            this.labelPortName.TabIndex = 0;
            this.labelPortName.Text = "Schnittstelle:";
            this.labelPortName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxPortName
            // 
            this.comboBoxPortName.FormattingEnabled = true;
            this.comboBoxPortName.Location = new System.Drawing.Point(102, 19);
            this.comboBoxPortName.Name = "comboBoxPortName";
            this.comboBoxPortName.Size = new System.Drawing.Size(120, 21);
            this.comboBoxPortName.TabIndex = 1;
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.Location = new System.Drawing.Point(6, 49);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Size = new System.Drawing.Size(90, 18);
            this.labelBaudrate.TabIndex = 2;
            this.labelBaudrate.Text = "Baudrate:";
            this.labelBaudrate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Items.AddRange(new object[] {
            9600,
            19200,
            38400,
            57600,
            115200});
            this.comboBoxBaudrate.Location = new System.Drawing.Point(102, 46);
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.Size = new System.Drawing.Size(120, 21);
            this.comboBoxBaudrate.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(167, 98);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(86, 98);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormRS232Setup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 133);
            this.Controls.Add(this.groupBoxSchnittstelle);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRS232Setup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen RS232";
            this.Load += new System.EventHandler(this.FormRS232Setup_Load);
            this.groupBoxSchnittstelle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
