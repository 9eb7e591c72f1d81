/*
 * Lets the user pick a channel template from the channels of the given DMXBasisKanal. Load clears
 * any earlier pick, translates the texts and lists each channel that DarfBenutzen allows. Every
 * change of the list selection replaces m_Clone with a fresh copy of the chosen template. OK or a
 * double click closes with OK only when that copy exists, and the caller then reads it through
 * Selected.
 */
using System;
using System.Windows.Forms;
using ProfileInfo;
using DMXGateway2.ALBEZO.Sprache;
using KNXBasics;

namespace DMXGateway2.DMX
{
    /// <summary>
    /// Dialog that lists the channel templates. Master templates are offered only on a master
    /// device and only when the group may take a master. It hands back a clone of the chosen
    /// template; the offset is assigned later when the channel is added to the group.
    /// </summary>
    public class FormSelectDMXKanal : Form
    {
        #region member
        ProfileInfo4 m_Profile;
        DMX2Sprache m_Sprache;
        DMXBasisKanal m_DMXBasisKanal;
        /// <summary>
        /// Together with m_DarfAddMaster, decides in DarfBenutzen whether master templates are
        /// listed; both are fixed for the life of the dialog.
        /// </summary>
        bool m_IsMasterDevice;
        bool m_DarfAddMaster;
        /// <summary>
        /// The template as it sits in the list, used only as the source for m_Clone.
        /// </summary>
        DMXKanal m_Selected;
        DMXKanal m_Clone;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSelect;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ListBox listBoxSelect;
        #endregion

        #region properties
        /// <summary>
        /// Returns the clone, not the list entry, so the caller can change it without touching the
        /// templates. It is null until an item has been picked.
        /// </summary>
        public DMXKanal Selected
        {
            get { return m_Clone; }
        }
        #endregion

        #region constructor
        public FormSelectDMXKanal(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMXBasisKanal _DMXBasisKanal, bool _IsMasterDevice, bool _DarfAddMaster)
        {
            m_Profile = _Profile;
            m_Sprache = _Sprache;
            m_DMXBasisKanal = _DMXBasisKanal;
            m_IsMasterDevice = _IsMasterDevice;
            m_DarfAddMaster = _DarfAddMaster;
            InitializeComponent();
        }
        #endregion

        private void FormSelectDMXKanal_Load(object sender, EventArgs e)
        {
            // Reset on every Load, so showing the same instance again starts without a pick until
            // the user selects an entry.
            m_Selected = null;
            m_Clone = null;

            Translate();

            listBoxSelect.Items.Clear();
            // The list box is not sorted, so entries appear in the order of Kanaele, and each is
            // shown through its ToString.
            foreach (DMXKanal oK in m_DMXBasisKanal.Kanaele)
            {
                if (DarfBenutzen(oK) == true)
                    listBoxSelect.Items.Add(oK);
            }
            buttonOk.Enabled = listBoxSelect.SelectedIndex >= 0;
        }

        // Master-Kanäle nur beim Master-Gerät und nur, wenn die Gruppe einen Master aufnehmen darf
        private bool DarfBenutzen(DMXKanal _Kanal)
        {
            // Example: on a master device with DarfAddMaster false, a Master template returns
            // false and is hidden, while any other type is listed whatever the flags.
            if (_Kanal.knxObject.Type != KNXObjectType.Master)
                return true;
            return m_IsMasterDevice && m_DarfAddMaster;
        }

        private void Translate()
        {
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            // Every private field is passed to TranslateObject; which of them actually get
            // translated is decided by TranslateObject.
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
            // Tests the clone rather than the list index, so closing with OK needs a selection
            // change that produced a copy.
            if (m_Clone == null)
                return;
            // buttonOk carries no DialogResult, so this assignment is what closes the dialog with
            // OK.
            this.DialogResult = DialogResult.OK;
        }

        private void listBoxSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxSelect.SelectedIndex < 0)
            {
                buttonOk.Enabled = false;
                return;
            }

            m_Selected = listBoxSelect.SelectedItem as DMXKanal;
            if (m_Selected == null)
                return;
            // The clone is cleared before it is rebuilt. If Clone throws, the old channel cannot
            // stay selected.
            m_Clone = null;
            // A fresh copy on every change means switching entries never hands back an earlier
            // copy or the template itself.
            m_Clone = m_Selected.Clone();
            buttonOk.Enabled = true;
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
            this.groupBoxSelect = new System.Windows.Forms.GroupBox();
            this.listBoxSelect = new System.Windows.Forms.ListBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxSelect.SuspendLayout();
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
            this.groupBoxSelect.Text = "DMX-Kanal";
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
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(205, 149);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormSelectDMXKanal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 181);
            this.Controls.Add(this.groupBoxSelect);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectDMXKanal";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DMX-Kanal auswählen";
            this.Load += new System.EventHandler(this.FormSelectDMXKanal_Load);
            this.groupBoxSelect.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
