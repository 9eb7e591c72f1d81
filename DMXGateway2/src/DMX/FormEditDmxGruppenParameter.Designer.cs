namespace DMXGateway2.DMX
{
    partial class FormEditDmxGruppenParameter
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
            this.groupBoxWert = new System.Windows.Forms.GroupBox();
            this.numericUpDownMax = new System.Windows.Forms.NumericUpDown();
            this.labelMax = new System.Windows.Forms.Label();
            this.numericUpDownMin = new System.Windows.Forms.NumericUpDown();
            this.labelMin = new System.Windows.Forms.Label();
            this.groupBoxDimmen = new System.Windows.Forms.GroupBox();
            this.numericUpDownAb = new System.Windows.Forms.NumericUpDown();
            this.labelAb = new System.Windows.Forms.Label();
            this.numericUpDownAuf = new System.Windows.Forms.NumericUpDown();
            this.labelAuf = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxDMX = new System.Windows.Forms.GroupBox();
            this.numericUpDownAnzahlKanal = new System.Windows.Forms.NumericUpDown();
            this.labelAnzahlKanal = new System.Windows.Forms.Label();
            this.numericUpDownStartKanal = new System.Windows.Forms.NumericUpDown();
            this.labelStartKanal = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.groupBoxWert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).BeginInit();
            this.groupBoxDimmen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAuf)).BeginInit();
            this.groupBoxDMX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnzahlKanal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartKanal)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxWert
            // 
            this.groupBoxWert.Controls.Add(this.numericUpDownMax);
            this.groupBoxWert.Controls.Add(this.labelMax);
            this.groupBoxWert.Controls.Add(this.numericUpDownMin);
            this.groupBoxWert.Controls.Add(this.labelMin);
            this.groupBoxWert.Location = new System.Drawing.Point(12, 12);
            this.groupBoxWert.Name = "groupBoxWert";
            this.groupBoxWert.Size = new System.Drawing.Size(209, 52);
            this.groupBoxWert.TabIndex = 2;
            this.groupBoxWert.TabStop = false;
            this.groupBoxWert.Text = "groupBoxWert";
            // 
            // numericUpDownMax
            // 
            this.numericUpDownMax.Location = new System.Drawing.Point(150, 19);
            this.numericUpDownMax.Name = "numericUpDownMax";
            this.numericUpDownMax.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownMax.TabIndex = 3;
            // 
            // labelMax
            // 
            this.labelMax.Location = new System.Drawing.Point(98, 21);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(46, 13);
            this.labelMax.TabIndex = 2;
            this.labelMax.Text = "labelMax";
            this.labelMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownMin
            // 
            this.numericUpDownMin.Location = new System.Drawing.Point(42, 19);
            this.numericUpDownMin.Name = "numericUpDownMin";
            this.numericUpDownMin.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownMin.TabIndex = 1;
            // 
            // labelMin
            // 
            this.labelMin.Location = new System.Drawing.Point(6, 21);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(30, 13);
            this.labelMin.TabIndex = 0;
            this.labelMin.Text = "labelMin";
            this.labelMin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBoxDimmen
            // 
            this.groupBoxDimmen.Controls.Add(this.numericUpDownAb);
            this.groupBoxDimmen.Controls.Add(this.labelAb);
            this.groupBoxDimmen.Controls.Add(this.numericUpDownAuf);
            this.groupBoxDimmen.Controls.Add(this.labelAuf);
            this.groupBoxDimmen.Location = new System.Drawing.Point(12, 70);
            this.groupBoxDimmen.Name = "groupBoxDimmen";
            this.groupBoxDimmen.Size = new System.Drawing.Size(209, 52);
            this.groupBoxDimmen.TabIndex = 3;
            this.groupBoxDimmen.TabStop = false;
            this.groupBoxDimmen.Text = "groupBoxDimmen";
            // 
            // numericUpDownAb
            // 
            this.numericUpDownAb.Location = new System.Drawing.Point(150, 19);
            this.numericUpDownAb.Name = "numericUpDownAb";
            this.numericUpDownAb.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownAb.TabIndex = 3;
            // 
            // labelAb
            // 
            this.labelAb.Location = new System.Drawing.Point(98, 21);
            this.labelAb.Name = "labelAb";
            this.labelAb.Size = new System.Drawing.Size(46, 13);
            this.labelAb.TabIndex = 2;
            this.labelAb.Text = "labelAb";
            this.labelAb.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownAuf
            // 
            this.numericUpDownAuf.Location = new System.Drawing.Point(42, 19);
            this.numericUpDownAuf.Name = "numericUpDownAuf";
            this.numericUpDownAuf.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownAuf.TabIndex = 1;
            // 
            // labelAuf
            // 
            this.labelAuf.Location = new System.Drawing.Point(6, 21);
            this.labelAuf.Name = "labelAuf";
            this.labelAuf.Size = new System.Drawing.Size(30, 13);
            this.labelAuf.TabIndex = 0;
            this.labelAuf.Text = "labelAuf";
            this.labelAuf.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(475, 94);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(393, 94);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxDMX
            // 
            this.groupBoxDMX.Controls.Add(this.numericUpDownAnzahlKanal);
            this.groupBoxDMX.Controls.Add(this.labelAnzahlKanal);
            this.groupBoxDMX.Controls.Add(this.numericUpDownStartKanal);
            this.groupBoxDMX.Controls.Add(this.labelStartKanal);
            this.groupBoxDMX.Controls.Add(this.labelName);
            this.groupBoxDMX.Controls.Add(this.textBoxName);
            this.groupBoxDMX.Location = new System.Drawing.Point(227, 12);
            this.groupBoxDMX.Name = "groupBoxDMX";
            this.groupBoxDMX.Size = new System.Drawing.Size(323, 72);
            this.groupBoxDMX.TabIndex = 4;
            this.groupBoxDMX.TabStop = false;
            this.groupBoxDMX.Text = "groupBoxDMX";
            // 
            // numericUpDownAnzahlKanal
            // 
            this.numericUpDownAnzahlKanal.Location = new System.Drawing.Point(253, 45);
            this.numericUpDownAnzahlKanal.Name = "numericUpDownAnzahlKanal";
            this.numericUpDownAnzahlKanal.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownAnzahlKanal.TabIndex = 5;
            this.numericUpDownAnzahlKanal.ValueChanged += new System.EventHandler(this.numericUpDownAnzahlKanal_ValueChanged);
            // 
            // labelAnzahlKanal
            // 
            this.labelAnzahlKanal.Location = new System.Drawing.Point(166, 47);
            this.labelAnzahlKanal.Name = "labelAnzahlKanal";
            this.labelAnzahlKanal.Size = new System.Drawing.Size(83, 13);
            this.labelAnzahlKanal.TabIndex = 4;
            this.labelAnzahlKanal.Text = "labelAnzahlKanal";
            this.labelAnzahlKanal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownStartKanal
            // 
            this.numericUpDownStartKanal.Location = new System.Drawing.Point(84, 45);
            this.numericUpDownStartKanal.Name = "numericUpDownStartKanal";
            this.numericUpDownStartKanal.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownStartKanal.TabIndex = 3;
            this.numericUpDownStartKanal.ValueChanged += new System.EventHandler(this.numericUpDownStartKanal_ValueChanged);
            // 
            // labelStartKanal
            // 
            this.labelStartKanal.Location = new System.Drawing.Point(5, 47);
            this.labelStartKanal.Name = "labelStartKanal";
            this.labelStartKanal.Size = new System.Drawing.Size(73, 13);
            this.labelStartKanal.TabIndex = 2;
            this.labelStartKanal.Text = "labelStartKanal";
            this.labelStartKanal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(6, 21);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(72, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "labelName";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Location = new System.Drawing.Point(84, 19);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(230, 20);
            this.textBoxName.TabIndex = 0;
            // 
            // FormEditDmxGruppenParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 129);
            this.Controls.Add(this.groupBoxDMX);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxDimmen);
            this.Controls.Add(this.groupBoxWert);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditDmxGruppenParameter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormEditDmxGruppenParameter";
            this.Load += new System.EventHandler(this.FormEditDmxGruppenParameter_Load);
            this.groupBoxWert.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).EndInit();
            this.groupBoxDimmen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAuf)).EndInit();
            this.groupBoxDMX.ResumeLayout(false);
            this.groupBoxDMX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnzahlKanal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartKanal)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxWert;
        private System.Windows.Forms.NumericUpDown numericUpDownMin;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.NumericUpDown numericUpDownMax;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.GroupBox groupBoxDimmen;
        private System.Windows.Forms.NumericUpDown numericUpDownAb;
        private System.Windows.Forms.Label labelAb;
        private System.Windows.Forms.NumericUpDown numericUpDownAuf;
        private System.Windows.Forms.Label labelAuf;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupBoxDMX;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.NumericUpDown numericUpDownStartKanal;
        private System.Windows.Forms.Label labelStartKanal;
        private System.Windows.Forms.NumericUpDown numericUpDownAnzahlKanal;
        private System.Windows.Forms.Label labelAnzahlKanal;
    }
}
