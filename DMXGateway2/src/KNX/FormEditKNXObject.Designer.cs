namespace DMXGateway2.KNX {
  partial class FormEditKNXObject {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code
    private void InitializeComponent() {
      this.groupBoxTyp = new System.Windows.Forms.GroupBox();
      this.comboBoxType = new System.Windows.Forms.ComboBox();
      this.labelLengthValue = new System.Windows.Forms.Label();
      this.labelType = new System.Windows.Forms.Label();
      this.labelLength = new System.Windows.Forms.Label();
      this.groupBoxFlags = new System.Windows.Forms.GroupBox();
      this.checkBoxReadOnInit = new System.Windows.Forms.CheckBox();
      this.checkBoxUpdate = new System.Windows.Forms.CheckBox();
      this.checkBoxTransmit = new System.Windows.Forms.CheckBox();
      this.checkBoxWrite = new System.Windows.Forms.CheckBox();
      this.checkBoxRead = new System.Windows.Forms.CheckBox();
      this.checkBoxCommunication = new System.Windows.Forms.CheckBox();
      this.groupBoxPriority = new System.Windows.Forms.GroupBox();
      this.comboBoxPriority = new System.Windows.Forms.ComboBox();
      this.labelPriority = new System.Windows.Forms.Label();
      this.buttonDefault = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOk = new System.Windows.Forms.Button();
      this.groupBoxTyp.SuspendLayout();
      this.groupBoxFlags.SuspendLayout();
      this.groupBoxPriority.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxTyp
      // 
      this.groupBoxTyp.Controls.Add(this.comboBoxType);
      this.groupBoxTyp.Controls.Add(this.labelLengthValue);
      this.groupBoxTyp.Controls.Add(this.labelType);
      this.groupBoxTyp.Controls.Add(this.labelLength);
      this.groupBoxTyp.Location = new System.Drawing.Point(12, 86);
      this.groupBoxTyp.Name = "groupBoxTyp";
      this.groupBoxTyp.Size = new System.Drawing.Size(230, 84);
      this.groupBoxTyp.TabIndex = 3;
      this.groupBoxTyp.TabStop = false;
      this.groupBoxTyp.Text = "groupBoxTyp";
      // 
      // comboBoxType
      // 
      this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxType.FormattingEnabled = true;
      this.comboBoxType.Location = new System.Drawing.Point(76, 53);
      this.comboBoxType.Name = "comboBoxType";
      this.comboBoxType.Size = new System.Drawing.Size(145, 21);
      this.comboBoxType.TabIndex = 3;
      this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
      // 
      // labelLengthValue
      // 
      this.labelLengthValue.AutoSize = true;
      this.labelLengthValue.Location = new System.Drawing.Point(73, 28);
      this.labelLengthValue.Name = "labelLengthValue";
      this.labelLengthValue.Size = new System.Drawing.Size(89, 13);
      this.labelLengthValue.TabIndex = 1;
      this.labelLengthValue.Text = "labelLengthValue";
      // 
      // labelType
      // 
      this.labelType.AutoSize = true;
      this.labelType.Location = new System.Drawing.Point(6, 56);
      this.labelType.Name = "labelType";
      this.labelType.Size = new System.Drawing.Size(53, 13);
      this.labelType.TabIndex = 2;
      this.labelType.Text = "labelType";
      // 
      // labelLength
      // 
      this.labelLength.AutoSize = true;
      this.labelLength.Location = new System.Drawing.Point(6, 28);
      this.labelLength.Name = "labelLength";
      this.labelLength.Size = new System.Drawing.Size(62, 13);
      this.labelLength.TabIndex = 0;
      this.labelLength.Text = "labelLength";
      // 
      // groupBoxFlags
      // 
      this.groupBoxFlags.Controls.Add(this.checkBoxReadOnInit);
      this.groupBoxFlags.Controls.Add(this.checkBoxUpdate);
      this.groupBoxFlags.Controls.Add(this.checkBoxTransmit);
      this.groupBoxFlags.Controls.Add(this.checkBoxWrite);
      this.groupBoxFlags.Controls.Add(this.checkBoxRead);
      this.groupBoxFlags.Controls.Add(this.checkBoxCommunication);
      this.groupBoxFlags.Location = new System.Drawing.Point(248, 12);
      this.groupBoxFlags.Name = "groupBoxFlags";
      this.groupBoxFlags.Size = new System.Drawing.Size(127, 158);
      this.groupBoxFlags.TabIndex = 4;
      this.groupBoxFlags.TabStop = false;
      this.groupBoxFlags.Text = "groupBoxFlags";
      // 
      // checkBoxReadOnInit
      // 
      this.checkBoxReadOnInit.AutoSize = true;
      this.checkBoxReadOnInit.Location = new System.Drawing.Point(6, 134);
      this.checkBoxReadOnInit.Name = "checkBoxReadOnInit";
      this.checkBoxReadOnInit.Size = new System.Drawing.Size(128, 17);
      this.checkBoxReadOnInit.TabIndex = 5;
      this.checkBoxReadOnInit.Text = "checkBoxReadOnInit";
      this.checkBoxReadOnInit.UseVisualStyleBackColor = true;
      // 
      // checkBoxUpdate
      // 
      this.checkBoxUpdate.AutoSize = true;
      this.checkBoxUpdate.Location = new System.Drawing.Point(6, 111);
      this.checkBoxUpdate.Name = "checkBoxUpdate";
      this.checkBoxUpdate.Size = new System.Drawing.Size(109, 17);
      this.checkBoxUpdate.TabIndex = 4;
      this.checkBoxUpdate.Text = "checkBoxUpdate";
      this.checkBoxUpdate.UseVisualStyleBackColor = true;
      // 
      // checkBoxTransmit
      // 
      this.checkBoxTransmit.AutoSize = true;
      this.checkBoxTransmit.Location = new System.Drawing.Point(6, 88);
      this.checkBoxTransmit.Name = "checkBoxTransmit";
      this.checkBoxTransmit.Size = new System.Drawing.Size(114, 17);
      this.checkBoxTransmit.TabIndex = 3;
      this.checkBoxTransmit.Text = "checkBoxTransmit";
      this.checkBoxTransmit.UseVisualStyleBackColor = true;
      // 
      // checkBoxWrite
      // 
      this.checkBoxWrite.AutoSize = true;
      this.checkBoxWrite.Location = new System.Drawing.Point(6, 65);
      this.checkBoxWrite.Name = "checkBoxWrite";
      this.checkBoxWrite.Size = new System.Drawing.Size(99, 17);
      this.checkBoxWrite.TabIndex = 2;
      this.checkBoxWrite.Text = "checkBoxWrite";
      this.checkBoxWrite.UseVisualStyleBackColor = true;
      // 
      // checkBoxRead
      // 
      this.checkBoxRead.AutoSize = true;
      this.checkBoxRead.Location = new System.Drawing.Point(6, 42);
      this.checkBoxRead.Name = "checkBoxRead";
      this.checkBoxRead.Size = new System.Drawing.Size(100, 17);
      this.checkBoxRead.TabIndex = 1;
      this.checkBoxRead.Text = "checkBoxRead";
      this.checkBoxRead.UseVisualStyleBackColor = true;
      // 
      // checkBoxCommunication
      // 
      this.checkBoxCommunication.AutoSize = true;
      this.checkBoxCommunication.Location = new System.Drawing.Point(6, 19);
      this.checkBoxCommunication.Name = "checkBoxCommunication";
      this.checkBoxCommunication.Size = new System.Drawing.Size(146, 17);
      this.checkBoxCommunication.TabIndex = 0;
      this.checkBoxCommunication.Text = "checkBoxCommunication";
      this.checkBoxCommunication.UseVisualStyleBackColor = true;
      // 
      // groupBoxPriority
      // 
      this.groupBoxPriority.Controls.Add(this.comboBoxPriority);
      this.groupBoxPriority.Controls.Add(this.labelPriority);
      this.groupBoxPriority.Location = new System.Drawing.Point(12, 12);
      this.groupBoxPriority.Name = "groupBoxPriority";
      this.groupBoxPriority.Size = new System.Drawing.Size(230, 57);
      this.groupBoxPriority.TabIndex = 2;
      this.groupBoxPriority.TabStop = false;
      this.groupBoxPriority.Text = "groupBoxPriority";
      // 
      // comboBoxPriority
      // 
      this.comboBoxPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxPriority.FormattingEnabled = true;
      this.comboBoxPriority.Location = new System.Drawing.Point(76, 26);
      this.comboBoxPriority.Name = "comboBoxPriority";
      this.comboBoxPriority.Size = new System.Drawing.Size(145, 21);
      this.comboBoxPriority.TabIndex = 1;
      // 
      // labelPriority
      // 
      this.labelPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelPriority.AutoSize = true;
      this.labelPriority.Location = new System.Drawing.Point(6, 29);
      this.labelPriority.Name = "labelPriority";
      this.labelPriority.Size = new System.Drawing.Size(60, 13);
      this.labelPriority.TabIndex = 0;
      this.labelPriority.Text = "labelPriority";
      // 
      // buttonDefault
      // 
      this.buttonDefault.Location = new System.Drawing.Point(12, 176);
      this.buttonDefault.Name = "buttonDefault";
      this.buttonDefault.Size = new System.Drawing.Size(75, 23);
      this.buttonDefault.TabIndex = 5;
      this.buttonDefault.Text = "buttonDefault";
      this.buttonDefault.UseVisualStyleBackColor = true;
      this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(298, 176);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonOk
      // 
      this.buttonOk.Location = new System.Drawing.Point(217, 176);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(75, 23);
      this.buttonOk.TabIndex = 0;
      this.buttonOk.Text = "buttonOk";
      this.buttonOk.UseVisualStyleBackColor = true;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // FormEditKNXObject
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(385, 207);
      this.Controls.Add(this.buttonOk);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonDefault);
      this.Controls.Add(this.groupBoxFlags);
      this.Controls.Add(this.groupBoxPriority);
      this.Controls.Add(this.groupBoxTyp);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormEditKNXObject";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "FormEditKNXObject";
      this.Load += new System.EventHandler(this.FormEditKNXObject_Load);
      this.groupBoxTyp.ResumeLayout(false);
      this.groupBoxTyp.PerformLayout();
      this.groupBoxFlags.ResumeLayout(false);
      this.groupBoxFlags.PerformLayout();
      this.groupBoxPriority.ResumeLayout(false);
      this.groupBoxPriority.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.GroupBox groupBoxTyp;
    private System.Windows.Forms.ComboBox comboBoxType;
    private System.Windows.Forms.Label labelLengthValue;
    private System.Windows.Forms.Label labelType;
    private System.Windows.Forms.Label labelLength;
    private System.Windows.Forms.GroupBox groupBoxFlags;
    private System.Windows.Forms.CheckBox checkBoxReadOnInit;
    private System.Windows.Forms.CheckBox checkBoxUpdate;
    private System.Windows.Forms.CheckBox checkBoxTransmit;
    private System.Windows.Forms.CheckBox checkBoxWrite;
    private System.Windows.Forms.CheckBox checkBoxRead;
    private System.Windows.Forms.CheckBox checkBoxCommunication;
    private System.Windows.Forms.GroupBox groupBoxPriority;
    private System.Windows.Forms.ComboBox comboBoxPriority;
    private System.Windows.Forms.Label labelPriority;
    private System.Windows.Forms.Button buttonDefault;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOk;
  }
}
