/*
 * Edits the physical bus address held by a device parameter through a small fixed dialog. The
 * constructor stores the language object and the parameter before the controls are built. On Load
 * the texts are translated and the stored address is split into three up-down values. OK merges
 * those values back and writes the result into the same parameter object, so the caller reads the
 * outcome from the DialogResult and from the parameter it passed in. Cancel closes through its own
 * button DialogResult and leaves the parameter untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using KNXBasics;

namespace DMXGateway2
{
    /// <summary>
    /// Dialog that edits the physical bus address of m_Parameter in place as three parts: area,
    /// line and device.
    /// </summary>
    public class FormEditParameterKNX : System.Windows.Forms.Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxPhysAddr;
        private System.Windows.Forms.NumericUpDown numericUpDownDevice;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.NumericUpDown numericUpDownLine;
        private System.Windows.Forms.Label labelLine;
        private System.Windows.Forms.NumericUpDown numericUpDownArea;
        private System.Windows.Forms.Label labelArea;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
		private DMX2Sprache			m_Sprache;
		/// <summary>
		/// The caller's object, not a copy. Its PhysAddr is read on Load and written on OK.
		/// </summary>
		private DMX2DeviceParameter m_Parameter;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components field is only ever null in this class, so the check just keeps this
			// from throwing.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxPhysAddr = new System.Windows.Forms.GroupBox();
			this.numericUpDownDevice = new System.Windows.Forms.NumericUpDown();
			this.labelDevice = new System.Windows.Forms.Label();
			this.numericUpDownLine = new System.Windows.Forms.NumericUpDown();
			this.labelLine = new System.Windows.Forms.Label();
			this.numericUpDownArea = new System.Windows.Forms.NumericUpDown();
			this.labelArea = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.groupBoxPhysAddr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArea)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxPhysAddr
			// 
			this.groupBoxPhysAddr.Controls.Add(this.numericUpDownDevice);
			this.groupBoxPhysAddr.Controls.Add(this.labelDevice);
			this.groupBoxPhysAddr.Controls.Add(this.numericUpDownLine);
			this.groupBoxPhysAddr.Controls.Add(this.labelLine);
			this.groupBoxPhysAddr.Controls.Add(this.numericUpDownArea);
			this.groupBoxPhysAddr.Controls.Add(this.labelArea);
			this.groupBoxPhysAddr.Location = new System.Drawing.Point(12, 12);
			this.groupBoxPhysAddr.Name = "groupBoxPhysAddr";
			this.groupBoxPhysAddr.Size = new System.Drawing.Size(215, 70);
			this.groupBoxPhysAddr.TabIndex = 5;
			this.groupBoxPhysAddr.TabStop = false;
			this.groupBoxPhysAddr.Text = "groupBoxPhysAddr";
			// 
			// numericUpDownDevice
			// 
			this.numericUpDownDevice.Location = new System.Drawing.Point(142, 38);
			this.numericUpDownDevice.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numericUpDownDevice.Name = "numericUpDownDevice";
			this.numericUpDownDevice.Size = new System.Drawing.Size(57, 20);
			this.numericUpDownDevice.TabIndex = 5;
			// 
			// labelDevice
			// 
			this.labelDevice.AutoSize = true;
			this.labelDevice.Location = new System.Drawing.Point(139, 22);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(63, 13);
			this.labelDevice.TabIndex = 4;
			this.labelDevice.Text = "labelDevice";
			// 
			// numericUpDownLine
			// 
			this.numericUpDownLine.Location = new System.Drawing.Point(79, 38);
			this.numericUpDownLine.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numericUpDownLine.Name = "numericUpDownLine";
			this.numericUpDownLine.Size = new System.Drawing.Size(57, 20);
			this.numericUpDownLine.TabIndex = 3;
			// 
			// labelLine
			// 
			this.labelLine.AutoSize = true;
			this.labelLine.Location = new System.Drawing.Point(76, 22);
			this.labelLine.Name = "labelLine";
			this.labelLine.Size = new System.Drawing.Size(49, 13);
			this.labelLine.TabIndex = 2;
			this.labelLine.Text = "labelLine";
			// 
			// numericUpDownArea
			// 
			this.numericUpDownArea.Location = new System.Drawing.Point(16, 38);
			this.numericUpDownArea.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numericUpDownArea.Name = "numericUpDownArea";
			this.numericUpDownArea.Size = new System.Drawing.Size(57, 20);
			this.numericUpDownArea.TabIndex = 1;
			// 
			// labelArea
			// 
			this.labelArea.AutoSize = true;
			this.labelArea.Location = new System.Drawing.Point(13, 22);
			this.labelArea.Name = "labelArea";
			this.labelArea.Size = new System.Drawing.Size(51, 13);
			this.labelArea.TabIndex = 0;
			this.labelArea.Text = "labelArea";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(150, 90);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.buttonOk.Location = new System.Drawing.Point(68, 90);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 3;
			this.buttonOk.Text = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// FormEditParameterKNX
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(237, 125);
			this.Controls.Add(this.groupBoxPhysAddr);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditParameterKNX";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormEditParameterKNX";
			this.Load += new System.EventHandler(this.FormEditParameterKNX_Load);
			this.groupBoxPhysAddr.ResumeLayout(false);
			this.groupBoxPhysAddr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArea)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Replacing the parameter after Load does not refresh the controls. OK writes to whichever
		/// object is set at that moment.
		/// </summary>
		public DMX2DeviceParameter Parameter
		{
			get
			{
				return this.m_Parameter;
			}
			set
			{
				this.m_Parameter = value;
			}
		}
		public FormEditParameterKNX( DMX2Sprache _Sprache, DMX2DeviceParameter _Parameter)
		{
			this.m_Sprache = _Sprache;
			this.m_Parameter = _Parameter;
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		private void FormEditParameterKNX_Load(object sender, System.EventArgs e)
		{
			Translate();
			CopyParameterToForm();
		}
		private void Translate()
		{
			this.Text = this.m_Sprache.TranslateText(this.Name, "Caption");
			// Every private field is handed to TranslateObject, so a control added later is
			// translated without extra code. This runs from Load because the fields are null until
			// InitializeComponent has run.
			System.Reflection.FieldInfo[] mbrInfo = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
			foreach (System.Reflection.FieldInfo fieldInfo in mbrInfo)
			{
				this.m_Sprache.TranslateObject(this, fieldInfo.GetValue(this));
			}
		}
		private void CopyParameterToForm()
		{
			int Area = 0;
			int Line = 0;
			int Device = 0;
			// Each part must fit its control's range (0 to 15, 0 to 15, 0 to 255), or setting
			// Value throws ArgumentOutOfRangeException.
			KNXPhysAddr.Split(this.m_Parameter.PhysAddr.Value, out Area, out Line, out Device);
			this.numericUpDownArea.Value = Area;
			this.numericUpDownLine.Value = Line;
			this.numericUpDownDevice.Value = Device;
		}
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			bool bchanged = false;
			ushort nPhysAddr = 0;
			// The up-down limits keep each part in range before Merge packs the three parts into
			// one ushort.
			int Area = Convert.ToInt32(this.numericUpDownArea.Value);
			int Line = Convert.ToInt32(this.numericUpDownLine.Value);
			int Device = Convert.ToInt32(this.numericUpDownDevice.Value);
			KNXPhysAddr.Merge(out nPhysAddr, Area, Line, Device);
			// Only a different packed value is written, so OK on an unchanged address never
			// modifies the parameter.
			if (this.m_Parameter.PhysAddr.Value != nPhysAddr)
			{
				// The shared parameter object is changed directly. The caller sees the new address
				// without copying it back.
				this.m_Parameter.PhysAddr.Value = nPhysAddr;
				bchanged = true;
			}
			if (bchanged == true)
			{
				// buttonOk has no DialogResult of its own. Setting it here is what closes the
				// dialog.
				this.DialogResult = DialogResult.OK;
				return;
			}
			// Abort means OK was pressed but nothing changed, so the caller can tell this apart
			// from Cancel.
			this.DialogResult = DialogResult.Abort;
		}
	}
}
