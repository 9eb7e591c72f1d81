/*
 * Dialog that edits the name of one DMX channel and its channel number within a DMX group. The
 * constructor only stores the group and the channel. Load first translates the captions, then
 * fills the controls. OK writes changes straight into the passed channel object, which DMXKanalAlt
 * also returns. Master objects have no channel number, so their number field is hidden and only
 * the name can change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProfileInfo;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.DMX
{
	public class FormEditDmxKanalParameter : System.Windows.Forms.Form
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBoxKanal;
		private System.Windows.Forms.NumericUpDown numericUpDownOffsetKanal;
		private System.Windows.Forms.Label labelDMXKanalNr;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
        private ProfileInfo4 m_Profile;
		private DMX2Sprache m_Sprache = null;
		private DMXGruppe m_DMXGruppe;
		private DMXKanal m_DMXKanalAlt;

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxKanal = new System.Windows.Forms.GroupBox();
			this.numericUpDownOffsetKanal = new System.Windows.Forms.NumericUpDown();
			this.labelDMXKanalNr = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.groupBoxKanal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetKanal)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxKanal
			// 
			this.groupBoxKanal.Controls.Add(this.numericUpDownOffsetKanal);
			this.groupBoxKanal.Controls.Add(this.labelDMXKanalNr);
			this.groupBoxKanal.Controls.Add(this.labelName);
			this.groupBoxKanal.Controls.Add(this.textBoxName);
			this.groupBoxKanal.Location = new System.Drawing.Point(12, 12);
			this.groupBoxKanal.Name = "groupBoxKanal";
			this.groupBoxKanal.Size = new System.Drawing.Size(271, 72);
			this.groupBoxKanal.TabIndex = 7;
			this.groupBoxKanal.TabStop = false;
			this.groupBoxKanal.Text = "groupBoxKanal";
			// 
			// numericUpDownOffsetKanal
			// 
			this.numericUpDownOffsetKanal.Location = new System.Drawing.Point(114, 45);
			this.numericUpDownOffsetKanal.Name = "numericUpDownOffsetKanal";
			this.numericUpDownOffsetKanal.Size = new System.Drawing.Size(61, 20);
			this.numericUpDownOffsetKanal.TabIndex = 3;
			// 
			// labelDMXKanalNr
			// 
			this.labelDMXKanalNr.Location = new System.Drawing.Point(5, 47);
			this.labelDMXKanalNr.Name = "labelDMXKanalNr";
			this.labelDMXKanalNr.Size = new System.Drawing.Size(105, 13);
			this.labelDMXKanalNr.TabIndex = 2;
			this.labelDMXKanalNr.Text = "labelDMXKanalNr";
			this.labelDMXKanalNr.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(5, 21);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(46, 13);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "labelName";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxName.Location = new System.Drawing.Point(57, 19);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(205, 20);
			this.textBoxName.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(207, 98);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.Location = new System.Drawing.Point(126, 98);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 5;
			this.buttonOk.Text = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// FormEditDmxKanalParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(294, 133);
			this.Controls.Add(this.groupBoxKanal);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditDmxKanalParameter";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormEditDmxKanalParameter";
			this.Load += new System.EventHandler(this.FormEditDmxKanalParameter_Load);
			this.groupBoxKanal.ResumeLayout(false);
			this.groupBoxKanal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetKanal)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		public DMXKanal DMXKanalAlt
		{
			get
			{
				return this.m_DMXKanalAlt;
			}
		}

		public FormEditDmxKanalParameter(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMXGruppe _DMXGruppe, DMXKanal _DMXKanal)
		{
			this.m_Profile = _Profile;
			this.m_Sprache = _Sprache;
			this.m_DMXGruppe = _DMXGruppe;
			this.m_DMXKanalAlt = _DMXKanal;
			// Erforderlich für die Unterstützung des Windows Form-Designers
			InitializeComponent();
		}
		private void FormEditDmxKanalParameter_Load(object sender, System.EventArgs e)
		{
			this.Translate();
			this.CopyDataToForm();
		}
		private void Translate()
		{
			this.Text = this.m_Sprache.TranslateText(this.Name, "Caption");
			// Each non-public field value is passed to TranslateObject, controls and other members
			// alike. The fields must already be set, which they are once InitializeComponent has
			// run.
			System.Reflection.FieldInfo[] mbrInfo = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
			foreach (System.Reflection.FieldInfo fieldInfo in mbrInfo)
			{
				this.m_Sprache.TranslateObject(this, fieldInfo.GetValue(this));
			}
		}
		private void CopyDataToForm()
		{
			this.textBoxName.Text = this.m_DMXKanalAlt.Name;
			if (this.m_DMXKanalAlt.knxObject.Type == KNXBasics.KNXObjectType.Master)
			{
				this.numericUpDownOffsetKanal.Minimum = -1;
				this.numericUpDownOffsetKanal.Maximum = -1;
				this.numericUpDownOffsetKanal.Value = -1;
				this.numericUpDownOffsetKanal.Enabled = false;
				this.numericUpDownOffsetKanal.Visible = false;
				this.labelDMXKanalNr.Visible = false;
				return;
			}
			// The group's channels are numbered from StartKanal+1 to StartKanal+AnzahlKanal. For
			// example, StartKanal 10 and AnzahlKanal 4 give a range of 11 to 14, and offset 2 is
			// shown as 13.
			this.numericUpDownOffsetKanal.Minimum = 1 + this.m_DMXGruppe.StartKanal;
			this.numericUpDownOffsetKanal.Maximum = this.m_DMXGruppe.StartKanal + this.m_DMXGruppe.AnzahlKanal;
			try
			{
				this.numericUpDownOffsetKanal.Value = 1+ this.m_DMXGruppe.StartKanal + this.m_DMXKanalAlt.OffsetKanalNr;
			}
			catch
			{
				// Setting NumericUpDown.Value outside Minimum..Maximum throws, so a stored offset
				// that no longer fits the group falls back to the first channel.
				this.numericUpDownOffsetKanal.Value = this.numericUpDownOffsetKanal.Minimum;
			}
		}
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			bool bchanged = false;
			if (this.m_DMXKanalAlt.knxObject.Type != KNXBasics.KNXObjectType.Master)
			{
				int i = Convert.ToInt32(this.numericUpDownOffsetKanal.Value);
				// This reverses the mapping used when the form is filled: 13 - 10 - 1 gives offset
				// 2 again.
				int offset = i - this.m_DMXGruppe.StartKanal - 1;
				if (this.m_DMXKanalAlt.OffsetKanalNr != offset)
				{
					this.m_DMXKanalAlt.OffsetKanalNr = offset;
					bchanged = true;
				}
			}
			if (this.m_DMXKanalAlt.Name != this.textBoxName.Text)
			{
				this.m_DMXKanalAlt.Name = this.textBoxName.Text;
				bchanged = true;
			}
			if (bchanged == true)
			{
				// buttonOk has no DialogResult of its own, so setting it here closes the modal
				// dialog. OK means something changed.
				this.DialogResult = DialogResult.OK;
				return;
			}
			// Abort also closes the dialog and tells the caller that nothing was changed.
			this.DialogResult = DialogResult.Abort;
		}
	}
}
