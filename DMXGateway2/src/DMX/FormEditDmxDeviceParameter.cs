/*
 * Edits one DMX2DeviceParameter in a modal dialog. On Load, Translate sets the captions and
 * CopyParameterToForm copies the parameter's physical address, XPort network settings and timing
 * values into the controls. While the dialog is open, the Leave handlers put back the stored value
 * when an IP entry is invalid, and the checkbox handlers keep manual and automatic addressing
 * consistent. buttonOk_Click writes each value that differs back into the object held in
 * m_Parameter. It sets DialogResult to OK if anything changed and to Abort if nothing did.
 */
using System;
using System.Windows.Forms;
using System.Net;

using DMXGateway2.ALBEZO.Sprache;
using KNXBasics;

namespace DMXGateway2.DMX
{
    public partial class FormEditDmxDeviceParameter : Form
    {
        #region Properties
        /// <summary>
        /// Whatever object this holds when Load and OK run is the one shown and written to, so
        /// replacing it after the constructor changes which object is edited.
        /// </summary>
        public DMX2DeviceParameter Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The arguments are stored before InitializeComponent. m_IsInterfaceIP later decides
        /// whether the three network groups can be enabled at all.
        /// </summary>
        public FormEditDmxDeviceParameter(DMX2Sprache _Sprache,
                                          DMX2DeviceParameter _Parameter,
                                          bool _IsInterfaceIP)
        {
            // Member übernehmen
            m_Sprache = _Sprache;
            m_Parameter = _Parameter;
            m_IsInterfaceIP = _IsInterfaceIP;

            // Designer-Code ausführen  
            InitializeComponent();

            // The Telnet box is still loaded and compared in buttonOk_Click. Because it is hidden,
            // its value goes back exactly as it was loaded.
            this.checkBoxTelnet.Visible = false;
        }
        #endregion

        #region FormEditDmxDeviceParameter_Load
        private void FormEditDmxDeviceParameter_Load(object sender, EventArgs e)
        {
            // The hex labels are filled by CopyParameterToForm after Translate, so any text
            // Translate gives them is replaced by the computed values.
            Translate();
            CopyParameterToForm();
        }
        #endregion

        #region Translate
        private void Translate()
        {
            // The caption is looked up with the form's Name and the key "Caption".
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            System.Reflection.FieldInfo[] fieldsCallFrom;
            // Without FlattenHierarchy this returns the non-public fields declared on the runtime
            // type. That includes every control field but also m_Sprache, m_Parameter,
            // m_IsInterfaceIP and components. Each value is handed to TranslateObject.
            fieldsCallFrom = this.GetType().GetFields(
                             System.Reflection.BindingFlags.NonPublic |
                             System.Reflection.BindingFlags.Instance |
                             System.Reflection.BindingFlags.Static);
            foreach (System.Reflection.FieldInfo someFieldInfo in fieldsCallFrom)
            {
                m_Sprache.TranslateObject(this, someFieldInfo.GetValue(this));
            }
        }
        #endregion

        #region ShowStartByteHexValue
        private void ShowStartByteHexValue()
        {
            int iStartByte = Convert.ToInt32(numericUpDownStartByte.Value);
            // Two hex digits at least, e.g. 170 gives "0xAA".
            labelStartByteHEX.Text = String.Format("0x{0:X2}", iStartByte);
        }
        #endregion

        #region ShowIPPortHexValue
        private void ShowIPPortHexValue()
        {
            int iIPPort = Convert.ToInt32(numericUpDownIPPort.Value);
            // Four hex digits, e.g. port 10001 gives "0x2711".
            labelIPPortHEX.Text = String.Format("0x{0:X4}", iIPPort);
        }
        #endregion

        #region EnableForIpAutomatic
        private void EnableForIpAutomatic()
        {
            // For an IP interface exactly one of the two groups is enabled: manual checked enables
            // the address fields and disables the automatic flags, unchecked does the reverse.
            // Otherwise both stay disabled.
            if (m_IsInterfaceIP)
            {
                groupBoxXPortAutoIP.Enabled = !checkBoxIPManual.Checked;
                groupBoxXPort.Enabled = !groupBoxXPortAutoIP.Enabled;
            }
            else
            {
                groupBoxXPortAutoIP.Enabled = false;
                groupBoxXPort.Enabled = false;
            }
        }
        #endregion

        #region IsFlagsOkForAutomatic
        /// <summary>
        /// True as soon as at least one of the three automatic modes is checked.
        /// </summary>
        private bool IsFlagsOkForAutomatic()
        {
            bool ret = false;
            if (checkBoxDHCP.Checked)
            {
                ret = true;
            }
            if (checkBoxAutoIP.Checked)
            {
                ret = true;
            }
            if (checkBoxBootP.Checked)
            {
                ret = true;
            }
            return ret;
        }
        #endregion

        #region CopyParameterToForm
        private void CopyParameterToForm()
        {
            // Physikalische Adressen
            int iArea, iLine, iDevice;
            // The 16-bit address is split into area, line and device, which the designer limits to
            // 0–15, 0–15 and 0–255. A stored part outside these limits makes the Value assignment
            // throw.
            KNXPhysAddr.Split(m_Parameter.PhysAddr.Value, out iArea, out iLine, out iDevice);
            numericUpDownArea.Value = iArea;
            numericUpDownLine.Value = iLine;
            numericUpDownDevice.Value = iDevice;

            // Ip-Port
            numericUpDownIPPort.Minimum = 0;
            // The range is widened before Value is set, because a NumericUpDown throws when Value
            // lies outside Minimum..Maximum. The default range of 0..100 would reject e.g. 10001.
            numericUpDownIPPort.Maximum = 65535;
            numericUpDownIPPort.Value = m_Parameter.XPort.PortDaten;
            // Setting Value raises ValueChanged only when the value differs. A stored port of 0
            // fires no event, so the label is updated explicitly.
            ShowIPPortHexValue();

            // Name im XPort
            textBoxIPName.MaxLength = XPortConfig.MaxLengthNameDHCP;
            textBoxIPName.Text = m_Parameter.XPort.NameDHCP;

            // Flags im XPort
            checkBoxTelnet.Checked = m_Parameter.XPort.TelnetEnabled;
            textBoxIPAddr.Text = m_Parameter.XPort.IPAddr;
            textBoxIPMask.Text = m_Parameter.XPort.NetMask;
            textBoxIPGway.Text = m_Parameter.XPort.Gateway;
            // Each of these assignments raises CheckedChanged when it changes the box, so the
            // consistency handlers already run during loading. The automatic flags are set before
            // the manual flag.
            checkBoxDHCP.Checked = m_Parameter.XPort.DHCP;
            checkBoxAutoIP.Checked = m_Parameter.XPort.AutoIP;
            checkBoxBootP.Checked = m_Parameter.XPort.BootP;
            checkBoxIPManual.Checked = m_Parameter.XPort.IPFix;
            // Called explicitly because no event fires when IPManual keeps its unchecked default.
            EnableForIpAutomatic();
            // For a non-IP interface this disables the mode group too, in addition to the two
            // groups EnableForIpAutomatic has already disabled.
            groupBoxXPortMode.Enabled = m_IsInterfaceIP;

            // UpdateCounter
            numericUpDownUpdateCounter.Maximum = Festwerte.UpdateCounterMAX;
            numericUpDownUpdateCounter.Minimum = Festwerte.UpdateCounterMIN;
            // Maximum and Minimum come first for the same range reason as the port.
            numericUpDownUpdateCounter.Value = m_Parameter.UpdateCounter;

            // Delay
            numericUpDownDelay.Maximum = Festwerte.DelayMAX;
            numericUpDownDelay.Minimum = Festwerte.DelayMIN;
            numericUpDownDelay.Value = m_Parameter.Delay;

            // Anzahl Sendekanäle
            numericUpDownCntTxChannel.Maximum = Festwerte.AnzahlSendekanalMAX;
            numericUpDownCntTxChannel.Minimum = Festwerte.AnzahlSendekanalMIN;
            numericUpDownCntTxChannel.Value = m_Parameter.AnzahlSendekanal;

            // Start Befehl 
            numericUpDownStartByte.Maximum = Festwerte.StartByteMAX;
            numericUpDownStartByte.Minimum = Festwerte.StartByteMIN;
            numericUpDownStartByte.Value = m_Parameter.StartByte;
            // Explicit call for the case where the value equals the control's current value and no
            // ValueChanged fires.
            ShowStartByteHexValue();
        }
        #endregion

        #region numericUpDownStartByte_ValueChanged
        private void numericUpDownStartByte_ValueChanged(object sender, EventArgs e)
        {
            ShowStartByteHexValue();
        }
        #endregion

        #region numericUpDownIPPort_ValueChanged
        private void numericUpDownIPPort_ValueChanged(object sender, EventArgs e)
        {
            ShowIPPortHexValue();
        }
        #endregion

        #region checkBoxIPManual_CheckedChanged
        private void checkBoxIPManual_CheckedChanged(object sender, EventArgs e)
        {
            // Leaving manual mode with no automatic flag set checks DHCP, so at least one mode
            // stays selected. DHCP's own handler then sees a flag set and does nothing.
            EnableForIpAutomatic();
            if (!checkBoxIPManual.Checked && !IsFlagsOkForAutomatic())
            {
                checkBoxDHCP.Checked = true;
            }
        }
        #endregion

        #region checkBoxDHCP_CheckedChanged
        private void checkBoxDHCP_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the last automatic flag switches back to manual. Setting IPManual raises
            // its handler, which already calls EnableForIpAutomatic. The explicit call also covers
            // the case where IPManual was already checked and no event fires.
            if (!IsFlagsOkForAutomatic())
            {
                checkBoxIPManual.Checked = true;
                EnableForIpAutomatic();
            }
        }
        #endregion

        #region checkBoxAutoIP_CheckedChanged
        private void checkBoxAutoIP_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsFlagsOkForAutomatic())
            {
                checkBoxIPManual.Checked = true;
                EnableForIpAutomatic();
            }
        }
        #endregion

        #region checkBoxBootP_CheckedChanged
        private void checkBoxBootP_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsFlagsOkForAutomatic())
            {
                checkBoxIPManual.Checked = true;
                EnableForIpAutomatic();
            }
        }
        #endregion

        #region textBoxIPAddr_Leave
        private void textBoxIPAddr_Leave(object sender, EventArgs e)
        {
            bool isOk = true;

            // Aus der Eingabe eine neue IpAddr bestimmen
            // Bei Parse-Fehler false setzen
            try
            {
                IPAddress ipAddr = IPAddress.Parse(textBoxIPAddr.Text);
                if (ipAddr.Equals(IPAddress.Any))
                {
                    isOk = false;
                }
                if (ipAddr.Equals(IPAddress.Broadcast))
                {
                    isOk = false;
                }
            }
            catch
            {
                isOk = false;
            }

            // Wenn die Eingabe fehlerhaft ist, dann die alte IpAddr wiederherstellen
            if (!isOk)
            {
                textBoxIPAddr.Text = m_Parameter.XPort.IPAddr;
            }
        }
        #endregion

        #region textBoxIPMask_Leave
        private void textBoxIPMask_Leave(object sender, EventArgs e)
        {
            bool isOk = true;
            try
            {
                // Eingabe in NetMask umwandeln
                IPAddress ipAddrMask = IPAddress.Parse(textBoxIPMask.Text);

                // An den Ranges prüfen
                if (ipAddrMask.Equals(IPAddress.Any))
                {
                    // The throws only route control to the catch, which clears isOk.
                    throw (new Exception("IPAddr == IPAddress.Any"));
                }
                if (ipAddrMask.Equals(IPAddress.Broadcast))
                {
                    throw (new Exception("IPAddr == IPAddress.Broadcast"));
                }

                // IPAddr zergliedern
                byte[] dataAddrMask = ipAddrMask.GetAddressBytes();
                // IPv6 input yields 16 bytes and is rejected here.
                if (dataAddrMask.Length != 4)
                {
                    throw (new Exception("Data.Length != 4"));
                }
                int maskDec = dataAddrMask[0]; maskDec <<= 8;
                maskDec += dataAddrMask[1]; maskDec <<= 8;
                maskDec += dataAddrMask[2]; maskDec <<= 8;
                maskDec += dataAddrMask[3];

                // Führende 1-Bits 0 - 31 suchen
                int bitIndex, bitNum = 1;
                for (bitIndex = 0; bitIndex < 32; ++bitIndex)
                {
                    if ((maskDec & bitNum) != 0)
                    {
                        break;
                    }
                    bitNum <<= 1;
                }

                // Abschließende 0-Bits ab hier suchen.
                // Das muss bis Bit Nr. 31 gut gehen.
                for (; bitIndex < 32; ++bitIndex)
                {
                    if ((maskDec & bitNum) == 0)
                    {
                        throw (new Exception("Masken-Fehler"));
                    }
                    bitNum <<= 1;
                }
            }
            catch
            {
                isOk = false;
            }

            // Wenn die Eingabe fehlerhaft ist, dann die alte IpAddr wiederherstellen
            if (!isOk)
            {
                textBoxIPMask.Text = m_Parameter.XPort.NetMask;
            }
        }
        #endregion

        #region textBoxIPGway_Leave
        private void textBoxIPGway_Leave(object sender, EventArgs e)
        {
            bool isOk = true;

            // Aus der Eingabe eine neue IpAddr bestimmen
            // Bei Parse-Fehler false setzen
            try
            {
                IPAddress ipAddr = IPAddress.Parse(textBoxIPGway.Text);
                if (ipAddr.Equals(IPAddress.Broadcast))
                {
                    isOk = false;
                }
            }
            catch
            {
                isOk = false;
            }

            // Wenn die Eingabe fehlerhaft ist, dann die alte IpAddr wiederherstellen
            if (!isOk)
            {
                textBoxIPGway.Text = m_Parameter.XPort.Gateway;
            }
        }
        #endregion

        #region buttonOk_Click
        /// <summary>
        /// buttonOk has no designer DialogResult, so the assignment at the end is what closes the
        /// modal dialog. Each value is written only when it differs from the stored one.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Bisher nichts verändert
            bool isChanged = false;

            // XPort-Modus wurde verändert ?
            if (m_Parameter.XPort.AutoIP != checkBoxAutoIP.Checked)
            {
                m_Parameter.XPort.AutoIP = checkBoxAutoIP.Checked;
                isChanged = true;
            }
            if (m_Parameter.XPort.BootP != checkBoxBootP.Checked)
            {
                m_Parameter.XPort.BootP = checkBoxBootP.Checked;
                isChanged = true;
            }
            if (m_Parameter.XPort.DHCP != checkBoxDHCP.Checked)
            {
                m_Parameter.XPort.DHCP = checkBoxDHCP.Checked;
                isChanged = true;
            }
            if (m_Parameter.XPort.IPFix != checkBoxIPManual.Checked)
            {
                m_Parameter.XPort.IPFix = checkBoxIPManual.Checked;
                isChanged = true;
            }
            if (m_Parameter.XPort.TelnetEnabled != checkBoxTelnet.Checked)
            {
                m_Parameter.XPort.TelnetEnabled = checkBoxTelnet.Checked;
                isChanged = true;
            }
            if (m_Parameter.XPort.NameDHCP != textBoxIPName.Text)
            {
                m_Parameter.XPort.NameDHCP = textBoxIPName.Text;
                isChanged = true;
            }
            // The conversion cannot overflow because CopyParameterToForm limited the control to
            // 0..65535.
            UInt16 uiPort = Convert.ToUInt16(numericUpDownIPPort.Value);
            if (m_Parameter.XPort.PortDaten != uiPort)
            {
                m_Parameter.XPort.PortDaten = uiPort;
                isChanged = true;
            }
            if (m_Parameter.XPort.IPAddr != textBoxIPAddr.Text)
            {
                m_Parameter.XPort.IPAddr = textBoxIPAddr.Text;
                isChanged = true;
            }
            if (m_Parameter.XPort.NetMask != textBoxIPMask.Text)
            {
                m_Parameter.XPort.NetMask = textBoxIPMask.Text;
                isChanged = true;
            }
            if (m_Parameter.XPort.Gateway != textBoxIPGway.Text)
            {
                m_Parameter.XPort.Gateway = textBoxIPGway.Text;
                isChanged = true;
            }

            // Physikalische Adrese
            UInt16 physAddr;
            int iArea = Convert.ToInt32(numericUpDownArea.Value);
            int iLine = Convert.ToInt32(numericUpDownLine.Value);
            int iDevice = Convert.ToInt32(numericUpDownDevice.Value);
            // The three parts are merged back into one 16-bit address, which is compared with the
            // stored value.
            KNXPhysAddr.Merge(out physAddr, iArea, iLine, iDevice);
            if (m_Parameter.PhysAddr.Value != physAddr)
            {
                m_Parameter.PhysAddr.Value = physAddr;
                isChanged = true;
            }

            // UpdateCounter
            int iUpdateCounter = Convert.ToInt32(numericUpDownUpdateCounter.Value);
            if (m_Parameter.UpdateCounter != iUpdateCounter)
            {
                m_Parameter.UpdateCounter = iUpdateCounter;
                isChanged = true;
            }

            // Delay
            int iDelay = Convert.ToInt32(numericUpDownDelay.Value);
            if (m_Parameter.Delay != iDelay)
            {
                m_Parameter.Delay = iDelay;
                isChanged = true;
            }

            // Anzahl Sendekanäle
            int iCntTxChannel = Convert.ToInt32(numericUpDownCntTxChannel.Value);
            if (m_Parameter.AnzahlSendekanal != iCntTxChannel)
            {
                m_Parameter.AnzahlSendekanal = iCntTxChannel;
                isChanged = true;
            }

            // Start Befehl
            int iStartByte = Convert.ToInt32(numericUpDownStartByte.Value);
            if (m_Parameter.StartByte != iStartByte)
            {
                m_Parameter.StartByte = iStartByte;
                isChanged = true;
            }

            // Abort rather than Cancel lets the caller tell "confirmed without changes" apart from
            // the Cancel button, whose designer DialogResult is Cancel.
            if (isChanged)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Abort;
            }
        }
        #endregion
    }
}
