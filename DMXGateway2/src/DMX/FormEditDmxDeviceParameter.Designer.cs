using System;
using System.ComponentModel;
using System.Windows.Forms;

using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.DMX
{
    public partial class FormEditDmxDeviceParameter : Form
    {
        #region Variables
        private IContainer components;
        private Button buttonCancel;
        private Button buttonOk;
        private DMX2Sprache m_Sprache;
        private GroupBox groupBoxPhysAddr;
        private NumericUpDown numericUpDownDevice;
        private Label labelDevice;
        private NumericUpDown numericUpDownLine;
        private Label labelLine;
        private NumericUpDown numericUpDownArea;
        private Label labelArea;
        private GroupBox groupBoxXPort;
        private TextBox textBoxIPGway;
        private Label labelIPGway;
        private TextBox textBoxIPMask;
        private Label labelIPMask;
        private TextBox textBoxIPAddr;
        private Label labelIPAddr;
        private CheckBox checkBoxTelnet;
        private CheckBox checkBoxIPManual;
        private Label labelIPPort;
        private CheckBox checkBoxAutoIP;
        private CheckBox checkBoxDHCP;
        private GroupBox groupBoxXPortMode;
        private GroupBox groupBoxXPortAutoIP;
        private CheckBox checkBoxBootP;
        private TextBox textBoxIPName;
        private Label labelIPName;
        private NumericUpDown numericUpDownIPPort;
        private GroupBox groupBoxDMXtoKNX;
        private Label labelUpdateCounter;
        private NumericUpDown numericUpDownUpdateCounter;
        private GroupBox groupBoxMaster;
        private NumericUpDown numericUpDownCntTxChannel;
        private Label labelCntTxChannel;
        private NumericUpDown numericUpDownDelay;
        private Label labelDelay;
        private NumericUpDown numericUpDownStartByte;
        private Label labelStartByteHEX;
        private Label labelStartByte;
        private Label labelIPPortHEX;
        private DMX2DeviceParameter m_Parameter;
        private bool m_IsInterfaceIP;
        #endregion

        #region Dispose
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
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxPhysAddr = new System.Windows.Forms.GroupBox();
            this.numericUpDownDevice = new System.Windows.Forms.NumericUpDown();
            this.labelDevice = new System.Windows.Forms.Label();
            this.numericUpDownLine = new System.Windows.Forms.NumericUpDown();
            this.labelLine = new System.Windows.Forms.Label();
            this.numericUpDownArea = new System.Windows.Forms.NumericUpDown();
            this.labelArea = new System.Windows.Forms.Label();
            this.groupBoxXPort = new System.Windows.Forms.GroupBox();
            this.textBoxIPGway = new System.Windows.Forms.TextBox();
            this.labelIPGway = new System.Windows.Forms.Label();
            this.textBoxIPMask = new System.Windows.Forms.TextBox();
            this.labelIPMask = new System.Windows.Forms.Label();
            this.textBoxIPAddr = new System.Windows.Forms.TextBox();
            this.labelIPAddr = new System.Windows.Forms.Label();
            this.labelIPPort = new System.Windows.Forms.Label();
            this.checkBoxIPManual = new System.Windows.Forms.CheckBox();
            this.checkBoxTelnet = new System.Windows.Forms.CheckBox();
            this.checkBoxDHCP = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoIP = new System.Windows.Forms.CheckBox();
            this.groupBoxXPortMode = new System.Windows.Forms.GroupBox();
            this.numericUpDownIPPort = new System.Windows.Forms.NumericUpDown();
            this.labelIPPortHEX = new System.Windows.Forms.Label();
            this.textBoxIPName = new System.Windows.Forms.TextBox();
            this.labelIPName = new System.Windows.Forms.Label();
            this.groupBoxXPortAutoIP = new System.Windows.Forms.GroupBox();
            this.checkBoxBootP = new System.Windows.Forms.CheckBox();
            this.groupBoxDMXtoKNX = new System.Windows.Forms.GroupBox();
            this.numericUpDownUpdateCounter = new System.Windows.Forms.NumericUpDown();
            this.labelUpdateCounter = new System.Windows.Forms.Label();
            this.groupBoxMaster = new System.Windows.Forms.GroupBox();
            this.numericUpDownStartByte = new System.Windows.Forms.NumericUpDown();
            this.labelStartByteHEX = new System.Windows.Forms.Label();
            this.labelStartByte = new System.Windows.Forms.Label();
            this.numericUpDownCntTxChannel = new System.Windows.Forms.NumericUpDown();
            this.labelCntTxChannel = new System.Windows.Forms.Label();
            this.numericUpDownDelay = new System.Windows.Forms.NumericUpDown();
            this.labelDelay = new System.Windows.Forms.Label();
            this.groupBoxPhysAddr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownArea)).BeginInit();
            this.groupBoxXPort.SuspendLayout();
            this.groupBoxXPortMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPPort)).BeginInit();
            this.groupBoxXPortAutoIP.SuspendLayout();
            this.groupBoxDMXtoKNX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateCounter)).BeginInit();
            this.groupBoxMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartByte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCntTxChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(373, 249);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(291, 249);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxPhysAddr
            // 
            this.groupBoxPhysAddr.Controls.Add(this.numericUpDownDevice);
            this.groupBoxPhysAddr.Controls.Add(this.labelDevice);
            this.groupBoxPhysAddr.Controls.Add(this.numericUpDownLine);
            this.groupBoxPhysAddr.Controls.Add(this.labelLine);
            this.groupBoxPhysAddr.Controls.Add(this.numericUpDownArea);
            this.groupBoxPhysAddr.Controls.Add(this.labelArea);
            this.groupBoxPhysAddr.Location = new System.Drawing.Point(235, 12);
            this.groupBoxPhysAddr.Name = "groupBoxPhysAddr";
            this.groupBoxPhysAddr.Size = new System.Drawing.Size(215, 70);
            this.groupBoxPhysAddr.TabIndex = 2;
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
            // groupBoxXPort
            // 
            this.groupBoxXPort.Controls.Add(this.textBoxIPGway);
            this.groupBoxXPort.Controls.Add(this.labelIPGway);
            this.groupBoxXPort.Controls.Add(this.textBoxIPMask);
            this.groupBoxXPort.Controls.Add(this.labelIPMask);
            this.groupBoxXPort.Controls.Add(this.textBoxIPAddr);
            this.groupBoxXPort.Controls.Add(this.labelIPAddr);
            this.groupBoxXPort.Location = new System.Drawing.Point(12, 165);
            this.groupBoxXPort.Name = "groupBoxXPort";
            this.groupBoxXPort.Size = new System.Drawing.Size(215, 100);
            this.groupBoxXPort.TabIndex = 4;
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
            // labelIPPort
            // 
            this.labelIPPort.AutoSize = true;
            this.labelIPPort.Location = new System.Drawing.Point(13, 48);
            this.labelIPPort.Name = "labelIPPort";
            this.labelIPPort.Size = new System.Drawing.Size(58, 13);
            this.labelIPPort.TabIndex = 2;
            this.labelIPPort.Text = "labelIPPort";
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
            // checkBoxTelnet
            // 
            this.checkBoxTelnet.AutoSize = true;
            this.checkBoxTelnet.Location = new System.Drawing.Point(114, 19);
            this.checkBoxTelnet.Name = "checkBoxTelnet";
            this.checkBoxTelnet.Size = new System.Drawing.Size(104, 17);
            this.checkBoxTelnet.TabIndex = 1;
            this.checkBoxTelnet.Text = "checkBoxTelnet";
            this.checkBoxTelnet.UseVisualStyleBackColor = true;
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
            // groupBoxXPortMode
            // 
            this.groupBoxXPortMode.Controls.Add(this.numericUpDownIPPort);
            this.groupBoxXPortMode.Controls.Add(this.checkBoxTelnet);
            this.groupBoxXPortMode.Controls.Add(this.checkBoxIPManual);
            this.groupBoxXPortMode.Controls.Add(this.labelIPPortHEX);
            this.groupBoxXPortMode.Controls.Add(this.labelIPPort);
            this.groupBoxXPortMode.Controls.Add(this.textBoxIPName);
            this.groupBoxXPortMode.Controls.Add(this.labelIPName);
            this.groupBoxXPortMode.Location = new System.Drawing.Point(12, 12);
            this.groupBoxXPortMode.Name = "groupBoxXPortMode";
            this.groupBoxXPortMode.Size = new System.Drawing.Size(215, 99);
            this.groupBoxXPortMode.TabIndex = 3;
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
            // labelIPPortHEX
            // 
            this.labelIPPortHEX.AutoSize = true;
            this.labelIPPortHEX.Location = new System.Drawing.Point(166, 48);
            this.labelIPPortHEX.Name = "labelIPPortHEX";
            this.labelIPPortHEX.Size = new System.Drawing.Size(80, 13);
            this.labelIPPortHEX.TabIndex = 2;
            this.labelIPPortHEX.Text = "labelIPPortHEX";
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
            // groupBoxXPortAutoIP
            // 
            this.groupBoxXPortAutoIP.Controls.Add(this.checkBoxBootP);
            this.groupBoxXPortAutoIP.Controls.Add(this.checkBoxAutoIP);
            this.groupBoxXPortAutoIP.Controls.Add(this.checkBoxDHCP);
            this.groupBoxXPortAutoIP.Location = new System.Drawing.Point(12, 117);
            this.groupBoxXPortAutoIP.Name = "groupBoxXPortAutoIP";
            this.groupBoxXPortAutoIP.Size = new System.Drawing.Size(215, 42);
            this.groupBoxXPortAutoIP.TabIndex = 5;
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
            // groupBoxDMXtoKNX
            // 
            this.groupBoxDMXtoKNX.Controls.Add(this.numericUpDownUpdateCounter);
            this.groupBoxDMXtoKNX.Controls.Add(this.labelUpdateCounter);
            this.groupBoxDMXtoKNX.Location = new System.Drawing.Point(235, 88);
            this.groupBoxDMXtoKNX.Name = "groupBoxDMXtoKNX";
            this.groupBoxDMXtoKNX.Size = new System.Drawing.Size(215, 48);
            this.groupBoxDMXtoKNX.TabIndex = 6;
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
            // groupBoxMaster
            // 
            this.groupBoxMaster.Controls.Add(this.numericUpDownStartByte);
            this.groupBoxMaster.Controls.Add(this.labelStartByteHEX);
            this.groupBoxMaster.Controls.Add(this.labelStartByte);
            this.groupBoxMaster.Controls.Add(this.numericUpDownCntTxChannel);
            this.groupBoxMaster.Controls.Add(this.labelCntTxChannel);
            this.groupBoxMaster.Controls.Add(this.numericUpDownDelay);
            this.groupBoxMaster.Controls.Add(this.labelDelay);
            this.groupBoxMaster.Location = new System.Drawing.Point(235, 142);
            this.groupBoxMaster.Name = "groupBoxMaster";
            this.groupBoxMaster.Size = new System.Drawing.Size(215, 100);
            this.groupBoxMaster.TabIndex = 7;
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
            // FormEditDmxDeviceParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 284);
            this.Controls.Add(this.groupBoxMaster);
            this.Controls.Add(this.groupBoxDMXtoKNX);
            this.Controls.Add(this.groupBoxXPortAutoIP);
            this.Controls.Add(this.groupBoxXPortMode);
            this.Controls.Add(this.groupBoxXPort);
            this.Controls.Add(this.groupBoxPhysAddr);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditDmxDeviceParameter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormEditDmxDeviceParameter";
            this.Load += new System.EventHandler(this.FormEditDmxDeviceParameter_Load);
            this.groupBoxPhysAddr.ResumeLayout(false);
            this.groupBoxPhysAddr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownArea)).EndInit();
            this.groupBoxXPort.ResumeLayout(false);
            this.groupBoxXPort.PerformLayout();
            this.groupBoxXPortMode.ResumeLayout(false);
            this.groupBoxXPortMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIPPort)).EndInit();
            this.groupBoxXPortAutoIP.ResumeLayout(false);
            this.groupBoxXPortAutoIP.PerformLayout();
            this.groupBoxDMXtoKNX.ResumeLayout(false);
            this.groupBoxDMXtoKNX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateCounter)).EndInit();
            this.groupBoxMaster.ResumeLayout(false);
            this.groupBoxMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartByte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCntTxChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
