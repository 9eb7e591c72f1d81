namespace DMXGateway2
{
    partial class FormEditParameterDMX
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
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxMaster = new System.Windows.Forms.GroupBox();
            this.numericUpDownStartByte = new System.Windows.Forms.NumericUpDown();
            this.labelStartByteHEX = new System.Windows.Forms.Label();
            this.labelStartByte = new System.Windows.Forms.Label();
            this.numericUpDownCntTxChannel = new System.Windows.Forms.NumericUpDown();
            this.labelCntTxChannel = new System.Windows.Forms.Label();
            this.numericUpDownDelay = new System.Windows.Forms.NumericUpDown();
            this.labelDelay = new System.Windows.Forms.Label();
            this.groupBoxDMXtoKNX = new System.Windows.Forms.GroupBox();
            this.numericUpDownUpdateCounter = new System.Windows.Forms.NumericUpDown();
            this.labelUpdateCounter = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartByte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCntTxChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).BeginInit();
            this.groupBoxDMXtoKNX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMaster
            // 
            this.groupBoxMaster.Controls.Add(this.numericUpDownStartByte);
            this.groupBoxMaster.Controls.Add(this.labelStartByteHEX);
            this.groupBoxMaster.Controls.Add(this.labelStartByte);
            this.groupBoxMaster.Controls.Add(this.numericUpDownCntTxChannel);
            this.groupBoxMaster.Controls.Add(this.labelCntTxChannel);
            this.groupBoxMaster.Controls.Add(this.numericUpDownDelay);
            this.groupBoxMaster.Controls.Add(this.labelDelay);
            this.groupBoxMaster.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMaster.Name = "groupBoxMaster";
            this.groupBoxMaster.Size = new System.Drawing.Size(215, 100);
            this.groupBoxMaster.TabIndex = 11;
            this.groupBoxMaster.TabStop = false;
            this.groupBoxMaster.Text = "groupBoxMaster";
            // 
            // numericUpDownStartByte
            // 
            this.numericUpDownStartByte.Location = new System.Drawing.Point(142, 72);
            this.numericUpDownStartByte.Name = "numericUpDownStartByte";
            this.numericUpDownStartByte.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownStartByte.TabIndex = 6;
            this.numericUpDownStartByte.ValueChanged += new System.EventHandler(this.numericUpDownStartByte_ValueChanged);
            // 
            // labelStartByteHEX
            // 
            this.labelStartByteHEX.AutoSize = true;
            this.labelStartByteHEX.Location = new System.Drawing.Point(105, 75);
            this.labelStartByteHEX.Name = "labelStartByteHEX";
            this.labelStartByteHEX.Size = new System.Drawing.Size(94, 13);
            this.labelStartByteHEX.TabIndex = 4;
            this.labelStartByteHEX.Text = "labelStartByteHEX";
            // 
            // labelStartByte
            // 
            this.labelStartByte.AutoSize = true;
            this.labelStartByte.Location = new System.Drawing.Point(6, 74);
            this.labelStartByte.Name = "labelStartByte";
            this.labelStartByte.Size = new System.Drawing.Size(72, 13);
            this.labelStartByte.TabIndex = 4;
            this.labelStartByte.Text = "labelStartByte";
            // 
            // numericUpDownCntTxChannel
            // 
            this.numericUpDownCntTxChannel.Location = new System.Drawing.Point(142, 46);
            this.numericUpDownCntTxChannel.Name = "numericUpDownCntTxChannel";
            this.numericUpDownCntTxChannel.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownCntTxChannel.TabIndex = 6;
            this.numericUpDownCntTxChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelCntTxChannel
            // 
            this.labelCntTxChannel.AutoSize = true;
            this.labelCntTxChannel.Location = new System.Drawing.Point(6, 48);
            this.labelCntTxChannel.Name = "labelCntTxChannel";
            this.labelCntTxChannel.Size = new System.Drawing.Size(96, 13);
            this.labelCntTxChannel.TabIndex = 4;
            this.labelCntTxChannel.Text = "labelCntTxChannel";
            // 
            // numericUpDownDelay
            // 
            this.numericUpDownDelay.Location = new System.Drawing.Point(142, 20);
            this.numericUpDownDelay.Name = "numericUpDownDelay";
            this.numericUpDownDelay.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownDelay.TabIndex = 6;
            // 
            // labelDelay
            // 
            this.labelDelay.AutoSize = true;
            this.labelDelay.Location = new System.Drawing.Point(6, 22);
            this.labelDelay.Name = "labelDelay";
            this.labelDelay.Size = new System.Drawing.Size(56, 13);
            this.labelDelay.TabIndex = 4;
            this.labelDelay.Text = "labelDelay";
            // 
            // groupBoxDMXtoKNX
            // 
            this.groupBoxDMXtoKNX.Controls.Add(this.numericUpDownUpdateCounter);
            this.groupBoxDMXtoKNX.Controls.Add(this.labelUpdateCounter);
            this.groupBoxDMXtoKNX.Location = new System.Drawing.Point(233, 12);
            this.groupBoxDMXtoKNX.Name = "groupBoxDMXtoKNX";
            this.groupBoxDMXtoKNX.Size = new System.Drawing.Size(215, 48);
            this.groupBoxDMXtoKNX.TabIndex = 10;
            this.groupBoxDMXtoKNX.TabStop = false;
            this.groupBoxDMXtoKNX.Text = "groupBoxDMXtoKNX";
            // 
            // numericUpDownUpdateCounter
            // 
            this.numericUpDownUpdateCounter.Location = new System.Drawing.Point(142, 19);
            this.numericUpDownUpdateCounter.Name = "numericUpDownUpdateCounter";
            this.numericUpDownUpdateCounter.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownUpdateCounter.TabIndex = 6;
            // 
            // labelUpdateCounter
            // 
            this.labelUpdateCounter.AutoSize = true;
            this.labelUpdateCounter.Location = new System.Drawing.Point(6, 22);
            this.labelUpdateCounter.Name = "labelUpdateCounter";
            this.labelUpdateCounter.Size = new System.Drawing.Size(101, 13);
            this.labelUpdateCounter.TabIndex = 4;
            this.labelUpdateCounter.Text = "labelUpdateCounter";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(373, 88);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(292, 88);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormEditParameterDMX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 123);
            this.Controls.Add(this.groupBoxMaster);
            this.Controls.Add(this.groupBoxDMXtoKNX);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditParameterDMX";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormEditParameterDMX";
            this.Load += new System.EventHandler(this.FormEditParameterDMX_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditParameterDMX_FormClosing);
            this.groupBoxMaster.ResumeLayout(false);
            this.groupBoxMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartByte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCntTxChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).EndInit();
            this.groupBoxDMXtoKNX.ResumeLayout(false);
            this.groupBoxDMXtoKNX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateCounter)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMaster;
        private System.Windows.Forms.NumericUpDown numericUpDownStartByte;
        private System.Windows.Forms.Label labelStartByteHEX;
        private System.Windows.Forms.Label labelStartByte;
        private System.Windows.Forms.NumericUpDown numericUpDownCntTxChannel;
        private System.Windows.Forms.Label labelCntTxChannel;
        private System.Windows.Forms.NumericUpDown numericUpDownDelay;
        private System.Windows.Forms.Label labelDelay;
        private System.Windows.Forms.GroupBox groupBoxDMXtoKNX;
        private System.Windows.Forms.NumericUpDown numericUpDownUpdateCounter;
        private System.Windows.Forms.Label labelUpdateCounter;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
    }
}
