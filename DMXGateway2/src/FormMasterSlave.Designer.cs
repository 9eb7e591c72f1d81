namespace DMXGateway2
{
    partial class FormMasterSlave
    {
        private System.ComponentModel.IContainer components = null;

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
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.groupBoxMasterSlave = new System.Windows.Forms.GroupBox();
            this.radioButtonSlave = new System.Windows.Forms.RadioButton();
            this.radioButtonMaster = new System.Windows.Forms.RadioButton();
            this.groupBoxRS232IP = new System.Windows.Forms.GroupBox();
            this.radioButtonRS232 = new System.Windows.Forms.RadioButton();
            this.radioButtonIP = new System.Windows.Forms.RadioButton();
            this.groupBoxMasterSlave.SuspendLayout();
            this.groupBoxRS232IP.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(220, 159);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Location = new System.Drawing.Point(301, 159);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 23);
            this.buttonAbbruch.TabIndex = 1;
            this.buttonAbbruch.Text = "buttonAbbruch";
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            // 
            // groupBoxMasterSlave
            // 
            this.groupBoxMasterSlave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMasterSlave.Controls.Add(this.radioButtonSlave);
            this.groupBoxMasterSlave.Controls.Add(this.radioButtonMaster);
            this.groupBoxMasterSlave.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMasterSlave.Name = "groupBoxMasterSlave";
            this.groupBoxMasterSlave.Size = new System.Drawing.Size(364, 79);
            this.groupBoxMasterSlave.TabIndex = 2;
            this.groupBoxMasterSlave.TabStop = false;
            this.groupBoxMasterSlave.Text = "groupBoxMasterSlave";
            // 
            // radioButtonSlave
            // 
            this.radioButtonSlave.AutoSize = true;
            this.radioButtonSlave.Location = new System.Drawing.Point(26, 51);
            this.radioButtonSlave.Name = "radioButtonSlave";
            this.radioButtonSlave.Size = new System.Drawing.Size(106, 17);
            this.radioButtonSlave.TabIndex = 1;
            this.radioButtonSlave.TabStop = true;
            this.radioButtonSlave.Text = "radioButtonSlave";
            this.radioButtonSlave.UseVisualStyleBackColor = true;
            // 
            // radioButtonMaster
            // 
            this.radioButtonMaster.AutoSize = true;
            this.radioButtonMaster.Location = new System.Drawing.Point(26, 28);
            this.radioButtonMaster.Name = "radioButtonMaster";
            this.radioButtonMaster.Size = new System.Drawing.Size(111, 17);
            this.radioButtonMaster.TabIndex = 0;
            this.radioButtonMaster.TabStop = true;
            this.radioButtonMaster.Text = "radioButtonMaster";
            this.radioButtonMaster.UseVisualStyleBackColor = true;
            // 
            // groupBoxRS232IP
            // 
            this.groupBoxRS232IP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRS232IP.Controls.Add(this.radioButtonRS232);
            this.groupBoxRS232IP.Controls.Add(this.radioButtonIP);
            this.groupBoxRS232IP.Location = new System.Drawing.Point(12, 97);
            this.groupBoxRS232IP.Name = "groupBoxRS232IP";
            this.groupBoxRS232IP.Size = new System.Drawing.Size(364, 55);
            this.groupBoxRS232IP.TabIndex = 3;
            this.groupBoxRS232IP.TabStop = false;
            this.groupBoxRS232IP.Text = "groupBoxRS232IP";
            // 
            // radioButtonRS232
            // 
            this.radioButtonRS232.AutoSize = true;
            this.radioButtonRS232.Location = new System.Drawing.Point(137, 28);
            this.radioButtonRS232.Name = "radioButtonRS232";
            this.radioButtonRS232.Size = new System.Drawing.Size(112, 17);
            this.radioButtonRS232.TabIndex = 1;
            this.radioButtonRS232.TabStop = true;
            this.radioButtonRS232.Text = "radioButtonRS232";
            this.radioButtonRS232.UseVisualStyleBackColor = true;
            // 
            // radioButtonIP
            // 
            this.radioButtonIP.AutoSize = true;
            this.radioButtonIP.Location = new System.Drawing.Point(26, 28);
            this.radioButtonIP.Name = "radioButtonIP";
            this.radioButtonIP.Size = new System.Drawing.Size(89, 17);
            this.radioButtonIP.TabIndex = 0;
            this.radioButtonIP.TabStop = true;
            this.radioButtonIP.Text = "radioButtonIP";
            this.radioButtonIP.UseVisualStyleBackColor = true;
            // 
            // FormMasterSlave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 194);
            this.Controls.Add(this.groupBoxRS232IP);
            this.Controls.Add(this.groupBoxMasterSlave);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMasterSlave";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormMasterSlave";
            this.groupBoxMasterSlave.ResumeLayout(false);
            this.groupBoxMasterSlave.PerformLayout();
            this.groupBoxRS232IP.ResumeLayout(false);
            this.groupBoxRS232IP.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.GroupBox groupBoxMasterSlave;
        private System.Windows.Forms.RadioButton radioButtonSlave;
        private System.Windows.Forms.RadioButton radioButtonMaster;
        private System.Windows.Forms.GroupBox groupBoxRS232IP;
        private System.Windows.Forms.RadioButton radioButtonRS232;
        private System.Windows.Forms.RadioButton radioButtonIP;
    }
}
