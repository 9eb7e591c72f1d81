namespace DMXGateway2
{
    partial class FormAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.labelLabelName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelLabelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelLabelCopyright = new System.Windows.Forms.Label();
            this.pictureBoxGateway = new System.Windows.Forms.PictureBox();
            this.labelEntwicklung = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGateway)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLabelName
            // 
            this.labelLabelName.Location = new System.Drawing.Point(212, 24);
            this.labelLabelName.Name = "labelLabelName";
            this.labelLabelName.Size = new System.Drawing.Size(66, 13);
            this.labelLabelName.TabIndex = 1;
            this.labelLabelName.Text = "labelLabelName";
            this.labelLabelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(284, 24);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(66, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "labelName";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(284, 53);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(76, 13);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Text = "labelVersion";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLabelVersion
            // 
            this.labelLabelVersion.Location = new System.Drawing.Point(212, 53);
            this.labelLabelVersion.Name = "labelLabelVersion";
            this.labelLabelVersion.Size = new System.Drawing.Size(66, 13);
            this.labelLabelVersion.TabIndex = 2;
            this.labelLabelVersion.Text = "labelLabelVersion";
            this.labelLabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright.Location = new System.Drawing.Point(284, 101);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(87, 13);
            this.labelCopyright.TabIndex = 5;
            this.labelCopyright.Text = "labelCopyright";
            this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLabelCopyright
            // 
            this.labelLabelCopyright.Location = new System.Drawing.Point(212, 101);
            this.labelLabelCopyright.Name = "labelLabelCopyright";
            this.labelLabelCopyright.Size = new System.Drawing.Size(66, 13);
            this.labelLabelCopyright.TabIndex = 4;
            this.labelLabelCopyright.Text = "labelLabelCopyright";
            this.labelLabelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBoxGateway
            // 
            this.pictureBoxGateway.BackColor = System.Drawing.Color.White;
            this.pictureBoxGateway.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGateway.Image")));
            this.pictureBoxGateway.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxGateway.Name = "pictureBoxGateway";
            this.pictureBoxGateway.Size = new System.Drawing.Size(194, 202);
            this.pictureBoxGateway.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxGateway.TabIndex = 0;
            this.pictureBoxGateway.TabStop = false;
            // 
            // labelEntwicklung
            // 
            this.labelEntwicklung.AutoSize = true;
            this.labelEntwicklung.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEntwicklung.ForeColor = System.Drawing.Color.Red;
            this.labelEntwicklung.Location = new System.Drawing.Point(240, 152);
            this.labelEntwicklung.Name = "labelEntwicklung";
            this.labelEntwicklung.Size = new System.Drawing.Size(148, 19);
            this.labelEntwicklung.TabIndex = 5;
            this.labelEntwicklung.Text = "labelEntwicklung";
            this.labelEntwicklung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 226);
            this.Controls.Add(this.labelEntwicklung);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelLabelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelLabelVersion);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelLabelName);
            this.Controls.Add(this.pictureBoxGateway);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormAbout";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGateway)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureBoxGateway;
        private System.Windows.Forms.Label labelLabelName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelLabelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelLabelCopyright;
        private System.Windows.Forms.Label labelEntwicklung;
    }
}
