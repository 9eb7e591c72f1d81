namespace DMXGateway2
{
    partial class FormEditParameterIP
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.groupBoxXPortAutoIP = new System.Windows.Forms.GroupBox();
            this.checkBoxBootP = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoIP = new System.Windows.Forms.CheckBox();
            this.checkBoxDHCP = new System.Windows.Forms.CheckBox();
            this.groupBoxXPortMode = new System.Windows.Forms.GroupBox();
            this.numericUpDownIPPort = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTelnet = new System.Windows.Forms.CheckBox();
            this.checkBoxIPManual = new System.Windows.Forms.CheckBox();
            this.labelIPPortHEX = new System.Windows.Forms.Label();
            this.labelIPPort = new System.Windows.Forms.Label();
            this.textBoxIPName = new System.Windows.Forms.TextBox();
            this.labelIPName = new System.Windows.Forms.Label();
            this.groupBoxXPort = new System.Windows.Forms.GroupBox();
            this.textBoxIPGway = new System.Windows.Forms.TextBox();
            this.labelIPGway = new System.Windows.Forms.Label();
            this.textBoxIPMask = new System.Windows.Forms.TextBox();
            this.labelIPMask = new System.Windows.Forms.Label();
            this.textBoxIPAddr = new System.Windows.Forms.TextBox();
            this.labelIPAddr = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxInterface = new System.Windows.Forms.GroupBox();
            this.checkBoxInterfaceIP = new System.Windows.Forms.CheckBox();
            this.groupBoxXPortAutoIP.SuspendLayout();
            this.groupBoxXPortMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPPort)).BeginInit();
            this.groupBoxXPort.SuspendLayout();
            this.groupBoxInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxXPortAutoIP
            // 
            this.groupBoxXPortAutoIP.Controls.Add(this.checkBoxBootP);
            this.groupBoxXPortAutoIP.Controls.Add(this.checkBoxAutoIP);
            this.groupBoxXPortAutoIP.Controls.Add(this.checkBoxDHCP);
            this.groupBoxXPortAutoIP.Location = new System.Drawing.Point(12, 12);
            this.groupBoxXPortAutoIP.Name = "groupBoxXPortAutoIP";
            this.groupBoxXPortAutoIP.Size = new System.Drawing.Size(215, 42);
            this.groupBoxXPortAutoIP.TabIndex = 10;
            this.groupBoxXPortAutoIP.TabStop = false;
            this.groupBoxXPortAutoIP.Text = "groupBoxXPortAutoIP";
            // 
            // checkBoxBootP
            // 
            this.checkBoxBootP.AutoSize = true;
            this.checkBoxBootP.Location = new System.Drawing.Point(142, 19);
            this.checkBoxBootP.Name = "checkBoxBootP";
            this.checkBoxBootP.Size = new System.Drawing.Size(103, 17);
            this.checkBoxBootP.TabIndex = 2;
            this.checkBoxBootP.Text = "checkBoxBootP";
            this.checkBoxBootP.UseVisualStyleBackColor = true;
            this.checkBoxBootP.CheckedChanged += new System.EventHandler(this.checkBoxBootP_CheckedChanged);
            // 
            // checkBoxAutoIP
            // 
            this.checkBoxAutoIP.AutoSize = true;
            this.checkBoxAutoIP.Location = new System.Drawing.Point(79, 19);
            this.checkBoxAutoIP.Name = "checkBoxAutoIP";
            this.checkBoxAutoIP.Size = new System.Drawing.Size(106, 17);
            this.checkBoxAutoIP.TabIndex = 1;
            this.checkBoxAutoIP.Text = "checkBoxAutoIP";
            this.checkBoxAutoIP.UseVisualStyleBackColor = true;
            this.checkBoxAutoIP.CheckedChanged += new System.EventHandler(this.checkBoxAutoIP_CheckedChanged);
            // 
            // checkBoxDHCP
            // 
            this.checkBoxDHCP.AutoSize = true;
            this.checkBoxDHCP.Location = new System.Drawing.Point(12, 19);
            this.checkBoxDHCP.Name = "checkBoxDHCP";
            this.checkBoxDHCP.Size = new System.Drawing.Size(104, 17);
            this.checkBoxDHCP.TabIndex = 0;
            this.checkBoxDHCP.Text = "checkBoxDHCP";
            this.checkBoxDHCP.UseVisualStyleBackColor = true;
            this.checkBoxDHCP.CheckedChanged += new System.EventHandler(this.checkBoxDHCP_CheckedChanged);
            // 
            // groupBoxXPortMode
            // 
            this.groupBoxXPortMode.Controls.Add(this.numericUpDownIPPort);
            this.groupBoxXPortMode.Controls.Add(this.checkBoxTelnet);
            this.groupBoxXPortMode.Controls.Add(this.checkBoxIPManual);
            this.groupBoxXPortMode.Controls.Add(this.labelIPPortHEX);
            this.groupBoxXPortMode.Controls.Add(this.labelIPPort);
            this.groupBoxXPortMode.Controls.Add(this.textBoxIPName);
            this.groupBoxXPortMode.Controls.Add(this.labelIPName);
            this.groupBoxXPortMode.Location = new System.Drawing.Point(233, 61);
            this.groupBoxXPortMode.Name = "groupBoxXPortMode";
            this.groupBoxXPortMode.Size = new System.Drawing.Size(215, 99);
            this.groupBoxXPortMode.TabIndex = 8;
            this.groupBoxXPortMode.TabStop = false;
            this.groupBoxXPortMode.Text = "groupBoxXPortMode";
            // 
            // numericUpDownIPPort
            // 
            this.numericUpDownIPPort.Location = new System.Drawing.Point(79, 46);
            this.numericUpDownIPPort.Name = "numericUpDownIPPort";
            this.numericUpDownIPPort.Size = new System.Drawing.Size(81, 20);
            this.numericUpDownIPPort.TabIndex = 6;
            this.numericUpDownIPPort.ValueChanged += new System.EventHandler(this.numericUpDownIPPort_ValueChanged);
            // 
            // checkBoxTelnet
            // 
            this.checkBoxTelnet.AutoSize = true;
            this.checkBoxTelnet.Location = new System.Drawing.Point(106, 19);
            this.checkBoxTelnet.Name = "checkBoxTelnet";
            this.checkBoxTelnet.Size = new System.Drawing.Size(104, 17);
            this.checkBoxTelnet.TabIndex = 0;
            this.checkBoxTelnet.Text = "checkBoxTelnet";
            this.checkBoxTelnet.UseVisualStyleBackColor = true;
            this.checkBoxTelnet.CheckedChanged += new System.EventHandler(this.checkBoxIPManual_CheckedChanged);
            // 
            // checkBoxIPManual
            // 
            this.checkBoxIPManual.AutoSize = true;
            this.checkBoxIPManual.Location = new System.Drawing.Point(12, 19);
            this.checkBoxIPManual.Name = "checkBoxIPManual";
            this.checkBoxIPManual.Size = new System.Drawing.Size(119, 17);
            this.checkBoxIPManual.TabIndex = 0;
            this.checkBoxIPManual.Text = "checkBoxIPManual";
            this.checkBoxIPManual.UseVisualStyleBackColor = true;
            this.checkBoxIPManual.CheckedChanged += new System.EventHandler(this.checkBoxIPManual_CheckedChanged);
            // 
            // labelIPPortHEX
            // 
            this.labelIPPortHEX.AutoSize = true;
            this.labelIPPortHEX.Location = new System.Drawing.Point(166, 48);
            this.labelIPPortHEX.Name = "labelIPPortHEX";
            this.labelIPPortHEX.Size = new System.Drawing.Size(80, 13);
            this.labelIPPortHEX.TabIndex = 2;
            this.labelIPPortHEX.Text = "labelIPPortHEX";
            // 
            // labelIPPort
            // 
            this.labelIPPort.AutoSize = true;
            this.labelIPPort.Location = new System.Drawing.Point(13, 48);
            this.labelIPPort.Name = "labelIPPort";
            this.labelIPPort.Size = new System.Drawing.Size(58, 13);
            this.labelIPPort.TabIndex = 2;
            this.labelIPPort.Text = "labelIPPort";
            // 
            // textBoxIPName
            // 
            this.textBoxIPName.Location = new System.Drawing.Point(79, 71);
            this.textBoxIPName.Name = "textBoxIPName";
            this.textBoxIPName.Size = new System.Drawing.Size(120, 20);
            this.textBoxIPName.TabIndex = 5;
            // 
            // labelIPName
            // 
            this.labelIPName.AutoSize = true;
            this.labelIPName.Location = new System.Drawing.Point(13, 74);
            this.labelIPName.Name = "labelIPName";
            this.labelIPName.Size = new System.Drawing.Size(67, 13);
            this.labelIPName.TabIndex = 4;
            this.labelIPName.Text = "labelIPName";
            // 
            // groupBoxXPort
            // 
            this.groupBoxXPort.Controls.Add(this.textBoxIPGway);
            this.groupBoxXPort.Controls.Add(this.labelIPGway);
            this.groupBoxXPort.Controls.Add(this.textBoxIPMask);
            this.groupBoxXPort.Controls.Add(this.labelIPMask);
            this.groupBoxXPort.Controls.Add(this.textBoxIPAddr);
            this.groupBoxXPort.Controls.Add(this.labelIPAddr);
            this.groupBoxXPort.Location = new System.Drawing.Point(12, 60);
            this.groupBoxXPort.Name = "groupBoxXPort";
            this.groupBoxXPort.Size = new System.Drawing.Size(215, 100);
            this.groupBoxXPort.TabIndex = 9;
            this.groupBoxXPort.TabStop = false;
            this.groupBoxXPort.Text = "groupBoxXPort";
            // 
            // textBoxIPGway
            // 
            this.textBoxIPGway.Location = new System.Drawing.Point(79, 71);
            this.textBoxIPGway.Name = "textBoxIPGway";
            this.textBoxIPGway.Size = new System.Drawing.Size(120, 20);
            this.textBoxIPGway.TabIndex = 5;
            this.textBoxIPGway.Leave += new System.EventHandler(this.textBoxIPGway_Leave);
            // 
            // labelIPGway
            // 
            this.labelIPGway.AutoSize = true;
            this.labelIPGway.Location = new System.Drawing.Point(13, 74);
            this.labelIPGway.Name = "labelIPGway";
            this.labelIPGway.Size = new System.Drawing.Size(66, 13);
            this.labelIPGway.TabIndex = 4;
            this.labelIPGway.Text = "labelIPGway";
            // 
            // textBoxIPMask
            // 
            this.textBoxIPMask.Location = new System.Drawing.Point(79, 45);
            this.textBoxIPMask.Name = "textBoxIPMask";
            this.textBoxIPMask.Size = new System.Drawing.Size(120, 20);
            this.textBoxIPMask.TabIndex = 3;
            this.textBoxIPMask.Leave += new System.EventHandler(this.textBoxIPMask_Leave);
            // 
            // labelIPMask
            // 
            this.labelIPMask.AutoSize = true;
            this.labelIPMask.Location = new System.Drawing.Point(13, 48);
            this.labelIPMask.Name = "labelIPMask";
            this.labelIPMask.Size = new System.Drawing.Size(65, 13);
            this.labelIPMask.TabIndex = 2;
            this.labelIPMask.Text = "labelIPMask";
            // 
            // textBoxIPAddr
            // 
            this.textBoxIPAddr.Location = new System.Drawing.Point(79, 19);
            this.textBoxIPAddr.Name = "textBoxIPAddr";
            this.textBoxIPAddr.Size = new System.Drawing.Size(120, 20);
            this.textBoxIPAddr.TabIndex = 1;
            this.textBoxIPAddr.Leave += new System.EventHandler(this.textBoxIPAddr_Leave);
            // 
            // labelIPAddr
            // 
            this.labelIPAddr.AutoSize = true;
            this.labelIPAddr.Location = new System.Drawing.Point(13, 22);
            this.labelIPAddr.Name = "labelIPAddr";
            this.labelIPAddr.Size = new System.Drawing.Size(61, 13);
            this.labelIPAddr.TabIndex = 0;
            this.labelIPAddr.Text = "labelIPAddr";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(373, 172);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(291, 172);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxInterface
            // 
            this.groupBoxInterface.Controls.Add(this.checkBoxInterfaceIP);
            this.groupBoxInterface.Location = new System.Drawing.Point(232, 12);
            this.groupBoxInterface.Name = "groupBoxInterface";
            this.groupBoxInterface.Size = new System.Drawing.Size(216, 43);
            this.groupBoxInterface.TabIndex = 11;
            this.groupBoxInterface.TabStop = false;
            this.groupBoxInterface.Text = "groupBoxInterface";
            // 
            // checkBoxInterfaceIP
            // 
            this.checkBoxInterfaceIP.AutoSize = true;
            this.checkBoxInterfaceIP.Location = new System.Drawing.Point(13, 20);
            this.checkBoxInterfaceIP.Name = "checkBoxInterfaceIP";
            this.checkBoxInterfaceIP.Size = new System.Drawing.Size(126, 17);
            this.checkBoxInterfaceIP.TabIndex = 0;
            this.checkBoxInterfaceIP.Text = "checkBoxInterfaceIP";
            this.checkBoxInterfaceIP.UseVisualStyleBackColor = true;
            this.checkBoxInterfaceIP.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceIP_CheckedChanged);
            // 
            // FormEditParameterIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 207);
            this.Controls.Add(this.groupBoxInterface);
            this.Controls.Add(this.groupBoxXPortAutoIP);
            this.Controls.Add(this.groupBoxXPortMode);
            this.Controls.Add(this.groupBoxXPort);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditParameterIP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormEditParameterIP";
            this.Load += new System.EventHandler(this.FormEditParameterIP_Load);
            this.groupBoxXPortAutoIP.ResumeLayout(false);
            this.groupBoxXPortAutoIP.PerformLayout();
            this.groupBoxXPortMode.ResumeLayout(false);
            this.groupBoxXPortMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPPort)).EndInit();
            this.groupBoxXPort.ResumeLayout(false);
            this.groupBoxXPort.PerformLayout();
            this.groupBoxInterface.ResumeLayout(false);
            this.groupBoxInterface.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxXPortAutoIP;
        private System.Windows.Forms.CheckBox checkBoxBootP;
        private System.Windows.Forms.CheckBox checkBoxAutoIP;
        private System.Windows.Forms.CheckBox checkBoxDHCP;
        private System.Windows.Forms.GroupBox groupBoxXPortMode;
        private System.Windows.Forms.NumericUpDown numericUpDownIPPort;
        private System.Windows.Forms.CheckBox checkBoxIPManual;
        private System.Windows.Forms.Label labelIPPortHEX;
        private System.Windows.Forms.Label labelIPPort;
        private System.Windows.Forms.TextBox textBoxIPName;
        private System.Windows.Forms.Label labelIPName;
        private System.Windows.Forms.GroupBox groupBoxXPort;
        private System.Windows.Forms.TextBox textBoxIPGway;
        private System.Windows.Forms.Label labelIPGway;
        private System.Windows.Forms.TextBox textBoxIPMask;
        private System.Windows.Forms.Label labelIPMask;
        private System.Windows.Forms.TextBox textBoxIPAddr;
        private System.Windows.Forms.Label labelIPAddr;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.CheckBox checkBoxTelnet;
        private System.Windows.Forms.GroupBox groupBoxInterface;
        private System.Windows.Forms.CheckBox checkBoxInterfaceIP;
    }
}
