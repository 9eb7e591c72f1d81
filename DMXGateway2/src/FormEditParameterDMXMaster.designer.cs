namespace DMXGateway2
{
    partial class FormEditParameterDMXMaster
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownCntTxChannel = new System.Windows.Forms.NumericUpDown();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelCntTxChannel = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxMaster = new System.Windows.Forms.GroupBox();
            this.numericUpDownDelay = new System.Windows.Forms.NumericUpDown();
            this.labelDelay = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCntTxChannel)).BeginInit();
            this.groupBoxMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownCntTxChannel
            // 
            this.numericUpDownCntTxChannel.Location = new System.Drawing.Point(142, 46);
            this.numericUpDownCntTxChannel.Name = "numericUpDownCntTxChannel";
            this.numericUpDownCntTxChannel.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownCntTxChannel.TabIndex = 3;
            this.numericUpDownCntTxChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(152, 109);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelCntTxChannel
            // 
            this.labelCntTxChannel.AutoSize = true;
            this.labelCntTxChannel.Location = new System.Drawing.Point(6, 48);
            this.labelCntTxChannel.Name = "labelCntTxChannel";
            this.labelCntTxChannel.Size = new System.Drawing.Size(96, 13);
            this.labelCntTxChannel.TabIndex = 2;
            this.labelCntTxChannel.Text = "labelCntTxChannel";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(71, 109);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxMaster
            // 
            this.groupBoxMaster.Controls.Add(this.numericUpDownCntTxChannel);
            this.groupBoxMaster.Controls.Add(this.labelCntTxChannel);
            this.groupBoxMaster.Controls.Add(this.numericUpDownDelay);
            this.groupBoxMaster.Controls.Add(this.labelDelay);
            this.groupBoxMaster.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMaster.Name = "groupBoxMaster";
            this.groupBoxMaster.Size = new System.Drawing.Size(215, 83);
            this.groupBoxMaster.TabIndex = 2;
            this.groupBoxMaster.TabStop = false;
            this.groupBoxMaster.Text = "groupBoxMaster";
            // 
            // numericUpDownDelay
            // 
            this.numericUpDownDelay.Location = new System.Drawing.Point(142, 20);
            this.numericUpDownDelay.Name = "numericUpDownDelay";
            this.numericUpDownDelay.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownDelay.TabIndex = 1;
            // 
            // labelDelay
            // 
            this.labelDelay.AutoSize = true;
            this.labelDelay.Location = new System.Drawing.Point(6, 22);
            this.labelDelay.Name = "labelDelay";
            this.labelDelay.Size = new System.Drawing.Size(56, 13);
            this.labelDelay.TabIndex = 0;
            this.labelDelay.Text = "labelDelay";
            // 
            // FormEditParameterDMXMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 144);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxMaster);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditParameterDMXMaster";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormEditParameterDMXMaster";
            this.Load += new System.EventHandler(this.FormEditParameterDMXMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCntTxChannel)).EndInit();
            this.groupBoxMaster.ResumeLayout(false);
            this.groupBoxMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.NumericUpDown numericUpDownCntTxChannel;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelCntTxChannel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupBoxMaster;
        private System.Windows.Forms.NumericUpDown numericUpDownDelay;
        private System.Windows.Forms.Label labelDelay;
    }
}
