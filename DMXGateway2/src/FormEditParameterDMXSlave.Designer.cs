namespace DMXGateway2
{
    partial class FormEditParameterDMXSlave
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownUpdateCounter = new System.Windows.Forms.NumericUpDown();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelUpdateCounter = new System.Windows.Forms.Label();
            this.groupBoxDMXtoKNX = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateCounter)).BeginInit();
            this.groupBoxDMXtoKNX.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDownUpdateCounter
            // 
            this.numericUpDownUpdateCounter.Location = new System.Drawing.Point(142, 19);
            this.numericUpDownUpdateCounter.Name = "numericUpDownUpdateCounter";
            this.numericUpDownUpdateCounter.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownUpdateCounter.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(71, 73);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(152, 73);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelUpdateCounter
            // 
            this.labelUpdateCounter.AutoSize = true;
            this.labelUpdateCounter.Location = new System.Drawing.Point(6, 22);
            this.labelUpdateCounter.Name = "labelUpdateCounter";
            this.labelUpdateCounter.Size = new System.Drawing.Size(101, 13);
            this.labelUpdateCounter.TabIndex = 0;
            this.labelUpdateCounter.Text = "labelUpdateCounter";
            // 
            // groupBoxDMXtoKNX
            // 
            this.groupBoxDMXtoKNX.Controls.Add(this.numericUpDownUpdateCounter);
            this.groupBoxDMXtoKNX.Controls.Add(this.labelUpdateCounter);
            this.groupBoxDMXtoKNX.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDMXtoKNX.Name = "groupBoxDMXtoKNX";
            this.groupBoxDMXtoKNX.Size = new System.Drawing.Size(215, 48);
            this.groupBoxDMXtoKNX.TabIndex = 2;
            this.groupBoxDMXtoKNX.TabStop = false;
            this.groupBoxDMXtoKNX.Text = "groupBoxDMXtoKNX";
            // 
            // FormEditParameterDMXSlave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 108);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxDMXtoKNX);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditParameterDMXSlave";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormEditParameterDMXSlave";
            this.Load += new System.EventHandler(this.FormEditParameterDMXSlave_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateCounter)).EndInit();
            this.groupBoxDMXtoKNX.ResumeLayout(false);
            this.groupBoxDMXtoKNX.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numericUpDownUpdateCounter;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelUpdateCounter;
        private System.Windows.Forms.GroupBox groupBoxDMXtoKNX;
    }
}
