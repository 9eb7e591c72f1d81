namespace DMXGateway2.IP
{
	partial class FormGatewayInformationIP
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.groupBoxResult = new System.Windows.Forms.GroupBox();
			this.textBoxResult = new System.Windows.Forms.TextBox();
			this.buttonClear = new System.Windows.Forms.Button();
			this.groupBoxFunction = new System.Windows.Forms.GroupBox();
			this.buttonVersion = new System.Windows.Forms.Button();
			this.buttonRestart = new System.Windows.Forms.Button();
			this.buttonInfo = new System.Windows.Forms.Button();
			this.buttonMemoryRead = new System.Windows.Forms.Button();
			this.buttonDownloadEnde = new System.Windows.Forms.Button();
			this.buttonDownloadData = new System.Windows.Forms.Button();
			this.buttonDownloadStart = new System.Windows.Forms.Button();
			this.groupBoxResult.SuspendLayout();
			this.groupBoxFunction.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxResult
			// 
			this.groupBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxResult.Controls.Add(this.textBoxResult);
			this.groupBoxResult.Controls.Add(this.buttonClear);
			this.groupBoxResult.Location = new System.Drawing.Point(12, 12);
			this.groupBoxResult.Name = "groupBoxResult";
			this.groupBoxResult.Size = new System.Drawing.Size(312, 266);
			this.groupBoxResult.TabIndex = 0;
			this.groupBoxResult.TabStop = false;
			this.groupBoxResult.Text = "groupBoxResult";
			// 
			// textBoxResult
			// 
			this.textBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxResult.Location = new System.Drawing.Point(6, 19);
			this.textBoxResult.Multiline = true;
			this.textBoxResult.Name = "textBoxResult";
			this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxResult.Size = new System.Drawing.Size(300, 212);
			this.textBoxResult.TabIndex = 0;
			// 
			// buttonClear
			// 
			this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClear.Location = new System.Drawing.Point(6, 237);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(75, 23);
			this.buttonClear.TabIndex = 1;
			this.buttonClear.Text = "buttonClear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// groupBoxFunction
			// 
			this.groupBoxFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxFunction.Controls.Add(this.buttonVersion);
			this.groupBoxFunction.Controls.Add(this.buttonRestart);
			this.groupBoxFunction.Controls.Add(this.buttonInfo);
			this.groupBoxFunction.Location = new System.Drawing.Point(330, 12);
			this.groupBoxFunction.Name = "groupBoxFunction";
			this.groupBoxFunction.Size = new System.Drawing.Size(87, 129);
			this.groupBoxFunction.TabIndex = 1;
			this.groupBoxFunction.TabStop = false;
			this.groupBoxFunction.Text = "groupBoxFunction";
			// 
			// buttonVersion
			// 
			this.buttonVersion.Location = new System.Drawing.Point(6, 19);
			this.buttonVersion.Name = "buttonVersion";
			this.buttonVersion.Size = new System.Drawing.Size(75, 23);
			this.buttonVersion.TabIndex = 0;
			this.buttonVersion.Text = "buttonVersion";
			this.buttonVersion.UseVisualStyleBackColor = true;
			this.buttonVersion.Click += new System.EventHandler(this.buttonVersion_Click);
			// 
			// buttonRestart
			// 
			this.buttonRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRestart.Location = new System.Drawing.Point(6, 100);
			this.buttonRestart.Name = "buttonRestart";
			this.buttonRestart.Size = new System.Drawing.Size(75, 23);
			this.buttonRestart.TabIndex = 2;
			this.buttonRestart.Text = "buttonRestart";
			this.buttonRestart.UseVisualStyleBackColor = true;
			this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
			// 
			// buttonInfo
			// 
			this.buttonInfo.Location = new System.Drawing.Point(6, 48);
			this.buttonInfo.Name = "buttonInfo";
			this.buttonInfo.Size = new System.Drawing.Size(75, 23);
			this.buttonInfo.TabIndex = 1;
			this.buttonInfo.Text = "buttonInfo";
			this.buttonInfo.UseVisualStyleBackColor = true;
			this.buttonInfo.Click += new System.EventHandler(this.buttonInfo_Click);
			// 
			// buttonMemoryRead
			// 
			this.buttonMemoryRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonMemoryRead.Location = new System.Drawing.Point(336, 251);
			this.buttonMemoryRead.Name = "buttonMemoryRead";
			this.buttonMemoryRead.Size = new System.Drawing.Size(75, 23);
			this.buttonMemoryRead.TabIndex = 5;
			this.buttonMemoryRead.Text = "buttonMemoryRead";
			this.buttonMemoryRead.UseVisualStyleBackColor = true;
			this.buttonMemoryRead.Click += new System.EventHandler(this.buttonMemoryRead_Click);
			// 
			// buttonDownloadEnde
			// 
			this.buttonDownloadEnde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDownloadEnde.Location = new System.Drawing.Point(336, 222);
			this.buttonDownloadEnde.Name = "buttonDownloadEnde";
			this.buttonDownloadEnde.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadEnde.TabIndex = 4;
			this.buttonDownloadEnde.Text = "buttonDownloadEnde";
			this.buttonDownloadEnde.UseVisualStyleBackColor = true;
			this.buttonDownloadEnde.Click += new System.EventHandler(this.buttonDownloadEnde_Click);
			// 
			// buttonDownloadData
			// 
			this.buttonDownloadData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDownloadData.Location = new System.Drawing.Point(336, 193);
			this.buttonDownloadData.Name = "buttonDownloadData";
			this.buttonDownloadData.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadData.TabIndex = 3;
			this.buttonDownloadData.Text = "buttonDownloadData\r\n";
			this.buttonDownloadData.UseVisualStyleBackColor = true;
			this.buttonDownloadData.Click += new System.EventHandler(this.buttonDownloadData_Click);
			// 
			// buttonDownloadStart
			// 
			this.buttonDownloadStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDownloadStart.Location = new System.Drawing.Point(336, 164);
			this.buttonDownloadStart.Name = "buttonDownloadStart";
			this.buttonDownloadStart.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadStart.TabIndex = 2;
			this.buttonDownloadStart.Text = "buttonDownloadStart";
			this.buttonDownloadStart.UseVisualStyleBackColor = true;
			this.buttonDownloadStart.Click += new System.EventHandler(this.buttonDownloadStart_Click);
			// 
			// FormGatewayInformationIP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 290);
			this.Controls.Add(this.groupBoxFunction);
			this.Controls.Add(this.buttonMemoryRead);
			this.Controls.Add(this.buttonDownloadEnde);
			this.Controls.Add(this.buttonDownloadData);
			this.Controls.Add(this.buttonDownloadStart);
			this.Controls.Add(this.groupBoxResult);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormGatewayInformationIP";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormGatewayInformationIP";
			this.Load += new System.EventHandler(this.FormGatewayInformationIP_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGatewayInformationIP_FormClosed);
			this.groupBoxResult.ResumeLayout(false);
			this.groupBoxResult.PerformLayout();
			this.groupBoxFunction.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxResult;
		private System.Windows.Forms.TextBox textBoxResult;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.GroupBox groupBoxFunction;
		private System.Windows.Forms.Button buttonVersion;
		private System.Windows.Forms.Button buttonRestart;
		private System.Windows.Forms.Button buttonInfo;
		private System.Windows.Forms.Button buttonMemoryRead;
		private System.Windows.Forms.Button buttonDownloadEnde;
		private System.Windows.Forms.Button buttonDownloadData;
		private System.Windows.Forms.Button buttonDownloadStart;
	}
}
