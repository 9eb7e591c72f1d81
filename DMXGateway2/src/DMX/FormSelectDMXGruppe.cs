/*
 * A modal dialog in which the user picks one DMX group and a start channel; the form returns a
 * copy of the chosen group. On Load, the list is filled with the groups from m_DMXBasisGruppen
 * that pass DarfBenutzen. Choosing an item clones it with m_WithMaster and sets the clone's
 * channel count and StartKanal 0. Every change to the selection or the start channel runs
 * CheckLastDMXKanal, which enables OK only while the group's last channel stays within
 * AnzahlSendeKanal. OK or a double-click closes with DialogResult.OK only while OK is enabled and
 * a clone exists, leaving the result in Selected and Startkanal.
 */
using System;
using System.Windows.Forms;
using ProfileInfo;
using DMXGateway2.ALBEZO.Sprache;
using KNXBasics;

namespace DMXGateway2.DMX
{
    public class FormSelectDMXGruppe : Form
    {
        #region member
        ProfileInfo4 m_Profile;
        DMX2Sprache m_Sprache;
        DMXBasisGruppen m_DMXBasisGruppen;
        bool m_WithMaster;
        /// <summary>
        /// The item picked in the list; m_Clone, built from it, is what Selected hands out.
        /// </summary>
        DMXGruppe m_Selected;
        DMXGruppe m_Clone;
        /// <summary>
        /// Highest 1-based channel the group may reach; stays 0 until the AnzahlSendeKanal setter
        /// is used.
        /// </summary>
        int m_AnzahlSendeKanal;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSelect;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ListBox listBoxSelect;
        private System.Windows.Forms.NumericUpDown numericUpDownStartKanal;
        private System.Windows.Forms.Label labelDMXStart;
        #endregion

        #region properties
        /// <summary>
        /// Zero-based view of the one-based spin box: a shown 1 reads as 0, and setting 511 shows
        /// 512; a value outside Minimum..Maximum makes NumericUpDown throw, and the catch then
        /// falls back to 1 (that is, 0).
        /// </summary>
        public int Startkanal
        {
            get { return Convert.ToInt32(numericUpDownStartKanal.Value) - 1; }
            set
            {
                try
                {
                    numericUpDownStartKanal.Value = value + 1;
                }
                catch
                {
                    numericUpDownStartKanal.Value = 1;
                }
            }
        }

        public int AnzahlSendeKanal
        {
            get { return m_AnzahlSendeKanal; }
            // Sets the limit CheckLastDMXKanal tests against and caps the spin box; if assigning
            // Maximum throws, the cap falls back to Festwerte.AnzahlSendekanalMAX.
            set
            {
                m_AnzahlSendeKanal = value;
                try
                {
                    numericUpDownStartKanal.Maximum = m_AnzahlSendeKanal;
                }
                catch
                {
                    numericUpDownStartKanal.Maximum = Festwerte.AnzahlSendekanalMAX;
                }
            }
        }

        public DMXGruppe Selected
        {
            get { return m_Clone; }
        }
        #endregion

        #region constructor
        public FormSelectDMXGruppe(ProfileInfo4 _Profile, DMX2Sprache _Sprache, bool _WithMaster, DMXBasisGruppen _DMXBasisGruppen)
        {
            m_Profile = _Profile;
            m_Sprache = _Sprache;
            m_WithMaster = _WithMaster;
            m_DMXBasisGruppen = _DMXBasisGruppen;
            InitializeComponent();
            // Value is set while the default range still applies, then the range is narrowed; the
            // ValueChanged this may raise finds m_Clone null and just disables OK.
            numericUpDownStartKanal.Value = 1;
            numericUpDownStartKanal.Minimum = 1;
            numericUpDownStartKanal.Maximum = Festwerte.AnzahlSendekanalMAX;
        }
        #endregion

        private void FormSelectDMXGruppe_Load(object sender, EventArgs e)
        {
            // Clearing both clones lets the same form instance be shown again without keeping an
            // old result.
            m_Selected = null;
            m_Clone = null;

            Translate();

            listBoxSelect.Items.Clear();
            foreach (DMXGruppe oG in m_DMXBasisGruppen.Gruppen)
            {
                if (DarfBenutzen(oG, m_WithMaster) == true)
                    listBoxSelect.Items.Add(oG);
            }
            // After Clear and refill nothing is selected (SelectedIndex is -1), so OK starts
            // disabled.
            buttonOk.Enabled = listBoxSelect.SelectedIndex >= 0;
        }

        // einige  GruppenTypen dürfen nur mit Master verwendet werden
        private bool DarfBenutzen(DMXGruppe _Gruppe, bool _WithMaster)
        {
            // With a master every group is allowed; otherwise the first channel whose type is one
            // of the four cases decides, Schalter excluding the group and the others allowing it.
            // For example, channels [Schalter, Dimmer] give false. A group with no channels, or
            // none of these types, is excluded.
            if (_WithMaster == true)
                return true;

            foreach (DMXKanal oK in _Gruppe.liKanal)
            {
                switch (oK.knxObject.Type)
                {
                    case KNXObjectType.undefined:
                        return true;
                    case KNXObjectType.Dimmer:
                        return true;
                    case KNXObjectType.Schalter:
                        return false;
                    case KNXObjectType.Wert:
                        return true;
                }
            }
            return false;
        }

        private void Translate()
        {
            // The caption comes from the key pair (form name, "Caption"); then the value of every
            // non-public field declared on this form's runtime type is handed to TranslateObject.
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            System.Reflection.FieldInfo[] oFIs = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
            foreach (System.Reflection.FieldInfo oFI in oFIs)
            {
                m_Sprache.TranslateObject(this, oFI.GetValue(this));
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            SelectAuswahl();
        }

        private void listBoxSelect_DoubleClick(object sender, EventArgs e)
        {
            SelectAuswahl();
        }

        private void SelectAuswahl()
        {
            // Both guards are needed because a double-click reaches here without the OK button,
            // even when the channel range does not fit.
            if (buttonOk.Enabled == false)
                return;
            if (m_Clone == null)
                return;
            this.DialogResult = DialogResult.OK;
        }

        private void listBoxSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselection disables OK; the earlier m_Clone is kept as it is.
            if (listBoxSelect.SelectedIndex < 0)
            {
                buttonOk.Enabled = false;
                return;
            }

            m_Selected = listBoxSelect.SelectedItem as DMXGruppe;
            if (m_Selected == null)
                return;
            m_Clone = null;
            // A fresh clone is made for each selection, so edits to the result never touch the
            // listed group; the chosen start channel is not written into it here and stays in
            // Startkanal.
            m_Clone = m_Selected.Clone(m_WithMaster);
            m_Clone.AnzahlKanal = m_Clone.cntDMXChannel;
            m_Clone.StartKanal = 0;
            CheckLastDMXKanal();
        }

        private void numericUpDownStartKanal_ValueChanged(object sender, EventArgs e)
        {
            CheckLastDMXKanal();
        }

        private void CheckLastDMXKanal()
        {
            if (m_Clone == null)
            {
                buttonOk.Enabled = false;
                return;
            }

            // iKanal is the one-based last channel: start 510 with 4 channels gives 513, which
            // exceeds a limit of 512 and disables OK, while start 509 gives 512 and passes.
            int iKanal = Convert.ToInt32(numericUpDownStartKanal.Value) + m_Clone.AnzahlKanal - 1; ;
            if (iKanal > m_AnzahlSendeKanal)
            {
                buttonOk.Enabled = false;
                return;
            }
            buttonOk.Enabled = true;
            return;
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
        /// Wires the list, OK button, spin box and Load to the handlers above; buttonOk has no
        /// DialogResult, so closing with OK always goes through SelectAuswahl, whereas buttonCancel
        /// closes the dialog directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSelect = new System.Windows.Forms.GroupBox();
            this.listBoxSelect = new System.Windows.Forms.ListBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.numericUpDownStartKanal = new System.Windows.Forms.NumericUpDown();
            this.labelDMXStart = new System.Windows.Forms.Label();
            this.groupBoxSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartKanal)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSelect
            // 
            this.groupBoxSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelect.Controls.Add(this.listBoxSelect);
            this.groupBoxSelect.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSelect.Name = "groupBoxSelect";
            this.groupBoxSelect.Size = new System.Drawing.Size(350, 131);
            this.groupBoxSelect.TabIndex = 2;
            this.groupBoxSelect.TabStop = false;
            this.groupBoxSelect.Text = "groupBoxSelect";
            // 
            // listBoxSelect
            // 
            this.listBoxSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxSelect.FormattingEnabled = true;
            this.listBoxSelect.Location = new System.Drawing.Point(6, 19);
            this.listBoxSelect.Name = "listBoxSelect";
            this.listBoxSelect.Size = new System.Drawing.Size(338, 95);
            this.listBoxSelect.TabIndex = 0;
            this.listBoxSelect.SelectedIndexChanged += new System.EventHandler(this.listBoxSelect_SelectedIndexChanged);
            this.listBoxSelect.DoubleClick += new System.EventHandler(this.listBoxSelect_DoubleClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(287, 149);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(205, 149);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // numericUpDownStartKanal
            // 
            this.numericUpDownStartKanal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericUpDownStartKanal.Location = new System.Drawing.Point(12, 149);
            this.numericUpDownStartKanal.Name = "numericUpDownStartKanal";
            this.numericUpDownStartKanal.Size = new System.Drawing.Size(53, 20);
            this.numericUpDownStartKanal.TabIndex = 3;
            this.numericUpDownStartKanal.ValueChanged += new System.EventHandler(this.numericUpDownStartKanal_ValueChanged);
            // 
            // labelDMXStart
            // 
            this.labelDMXStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDMXStart.AutoSize = true;
            this.labelDMXStart.Location = new System.Drawing.Point(71, 151);
            this.labelDMXStart.Name = "labelDMXStart";
            this.labelDMXStart.Size = new System.Drawing.Size(75, 13);
            this.labelDMXStart.TabIndex = 4;
            this.labelDMXStart.Text = "labelDMXStart";
            // 
            // FormSelectDMXGruppe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 181);
            this.Controls.Add(this.labelDMXStart);
            this.Controls.Add(this.numericUpDownStartKanal);
            this.Controls.Add(this.groupBoxSelect);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectDMXGruppe";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormSelectDMXGruppe";
            this.Load += new System.EventHandler(this.FormSelectDMXGruppe_Load);
            this.groupBoxSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartKanal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
