/*
 * Edits the network settings held in a device parameter's XPort block: data port, DHCP name,
 * address, mask, gateway, the three automatic-address flags and the fixed-address flag. The
 * constructor stores its inputs and sets the interface checkbox, then Load translates the captions
 * and copies the parameter values into the controls. The checkbox handlers keep either fixed
 * addressing or at least one automatic method selected, and enable only the matching group. Leave
 * handlers put invalid address text back to the stored value. OK writes each differing value into
 * the parameter object and reports through DialogResult whether anything changed.
 */
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2
{
    /***** ASCII-Zeichen ohne Sondertasten *****/
    class ASCII
    {
        public const char NUL = '\x00';
        public const char SOH = '\x01';
        public const char STX = '\x02';
        public const char ETX = '\x03';
        public const char EOT = '\x04';
        public const char ENQ = '\x05';
        public const char LF = '\x0A';
        public const char CR = '\x0D';
        public const char ACK = '\x06';
        public const char NAK = '\x15';
        public const char CAN = '\x18';
        public const char ESC = '\x1B';
    }


    public partial class FormEditParameterIP : Form
    {
        DMX2Sprache m_Sprache;
        DMX2DeviceParameter m_Parameter;
        /// <summary>
        /// Interface state at construction. The IsInterfaceIP property reads the checkbox instead,
        /// so buttonOk_Click compares the two to detect a change.
        /// </summary>
        bool m_IsInterfaceIP;


        public DMX2DeviceParameter Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }

        /// <summary>
        /// Setting Checked to a new value fires checkBoxInterfaceIP_CheckedChanged, which calls
        /// this setter again with the same value. That second assignment changes nothing and raises
        /// no event, so the recursion stops after one level.
        /// </summary>
        public bool IsInterfaceIP
        {
            get { return checkBoxInterfaceIP.Checked; }
            set 
            { 
                checkBoxInterfaceIP.Checked = value;
                groupBoxXPortMode.Enabled = checkBoxInterfaceIP.Checked;
                EnableForIpAutomatic();
            }
        }



        /// <summary>
        /// InitializeComponent must run before the IsInterfaceIP setter because the setter uses the
        /// controls. The Telnet box is hidden, but its value is still loaded and written back on
        /// OK.
        /// </summary>
        public FormEditParameterIP(DMX2Sprache _Sprache, DMX2DeviceParameter _Parameter, bool _IsInterfaceIP)
        {
            m_Sprache = _Sprache;
            m_Parameter = _Parameter;
            m_IsInterfaceIP = _IsInterfaceIP;
            InitializeComponent();
            IsInterfaceIP = _IsInterfaceIP;
            this.checkBoxTelnet.Visible = false;
        }


        private void FormEditParameterIP_Load(object sender, EventArgs e)
        {
            Translate();
            CopyParameterToForm();
        }

        /// <summary>
        /// Uses the form's Name with the key "Caption" for the title. It then hands the value of
        /// every private instance or static field to TranslateObject, including the designer
        /// controls.
        /// </summary>
        private void Translate()
        {
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            FieldInfo[] fields = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static);

            foreach (FieldInfo info in fields)
            {
                m_Sprache.TranslateObject(this, info.GetValue(this));
            }
        }


        /// <summary>
        /// X4 pads to four hex digits, so 80 shows as "0x0050", 8080 as "0x1F90" and 65535 as
        /// "0xFFFF".
        /// </summary>
        private void ShowIPPortHexValue()
        {
            int value = Convert.ToInt32(this.numericUpDownIPPort.Value);
            labelIPPortHEX.Text = String.Format("0x{0:X4}", value);
        }

        /// <summary>
        /// With the interface enabled, a checked manual box disables the automatic group and
        /// enables the address group, and an unchecked one does the reverse. With the interface
        /// disabled, both groups are disabled.
        /// </summary>
        private void EnableForIpAutomatic()
        {
            if (checkBoxInterfaceIP.Checked == true)
            {
                groupBoxXPortAutoIP.Enabled = !this.checkBoxIPManual.Checked;
                groupBoxXPort.Enabled = !groupBoxXPortAutoIP.Enabled;
            }
            else
            {
                groupBoxXPortAutoIP.Enabled = false;
                groupBoxXPort.Enabled = false;
            }
        }

        private bool IsFlagsOkForAutomatic()
        {
            bool IsOk = false;
            if (this.checkBoxDHCP.Checked) IsOk = true;
            if (this.checkBoxAutoIP.Checked) IsOk = true;
            if (this.checkBoxBootP.Checked) IsOk = true;
            return IsOk;
        }


        private void CopyParameterToForm()
        {
            // Minimum and Maximum must be set before Value. NumericUpDown rejects a Value outside
            // its range, and its default Maximum is 100. The explicit hex refresh covers a Value
            // that stays unchanged and so fires no ValueChanged.
            this.numericUpDownIPPort.Minimum = 0;
            this.numericUpDownIPPort.Maximum = 65535;
            this.numericUpDownIPPort.Value = m_Parameter.XPort.PortDaten;
            ShowIPPortHexValue();

            textBoxIPName.MaxLength = XPortConfig.MaxLengthNameDHCP;
            textBoxIPName.Text = m_Parameter.XPort.NameDHCP;

            // The order of these assignments matters because each changed Checked value fires
            // handlers that may tick other boxes. For example, Telnet shares the manual box's
            // handler, so loading it as true while all flags are still unchecked ticks DHCP before
            // the flags are loaded.
            checkBoxTelnet.Checked= m_Parameter.XPort.TelnetEnabled;
            
            textBoxIPAddr.Text = m_Parameter.XPort.IPAddr;
            textBoxIPMask.Text = m_Parameter.XPort.NetMask;
            textBoxIPGway.Text = m_Parameter.XPort.Gateway;

            checkBoxDHCP.Checked = m_Parameter.XPort.DHCP;
            checkBoxAutoIP.Checked = m_Parameter.XPort.AutoIP;
            checkBoxBootP.Checked = m_Parameter.XPort.BootP;

            checkBoxIPManual.Checked = m_Parameter.XPort.IPFix;
            EnableForIpAutomatic();

            this.groupBoxXPortMode.Enabled = this.checkBoxInterfaceIP.Checked;
        }


        /// <summary>
        /// Routes through the property setter so both groups follow the new state.
        /// </summary>
        private void checkBoxInterfaceIP_CheckedChanged(object sender, EventArgs e)
        {
            IsInterfaceIP = checkBoxInterfaceIP.Checked;
        }

        private void numericUpDownIPPort_ValueChanged(object sender, EventArgs e)
        {
            ShowIPPortHexValue();
        }

        /// <summary>
        /// Shared by the manual and Telnet boxes. When manual is off and no automatic method is
        /// ticked, DHCP is checked so that automatic mode always has a method.
        /// </summary>
        private void checkBoxIPManual_CheckedChanged(object sender, EventArgs e)
        {
            EnableForIpAutomatic();

            if ((!checkBoxIPManual.Checked) && (!IsFlagsOkForAutomatic()))
            {
                checkBoxDHCP.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking the last automatic method switches to manual. The explicit enable call covers
        /// the case where manual was already checked and no event fired.
        /// </summary>
        private void checkBoxDHCP_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsFlagsOkForAutomatic())
            {
                checkBoxIPManual.Checked = true;
                EnableForIpAutomatic();
            }
        }

        private void checkBoxAutoIP_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsFlagsOkForAutomatic())
            {
                checkBoxIPManual.Checked = true;
                EnableForIpAutomatic();
            }
        }

        private void checkBoxBootP_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsFlagsOkForAutomatic())
            {
                checkBoxIPManual.Checked = true;
                EnableForIpAutomatic();
            }
        }


        private void textBoxIPAddr_Leave(object sender, EventArgs e)
        {
            bool IsOk = true;
            try
            {
                IPAddress Addr = IPAddress.Parse(textBoxIPAddr.Text);
                if (Addr.Equals(IPAddress.Any)) IsOk = false;
                if (Addr.Equals(IPAddress.Broadcast)) IsOk = false;
            }
            catch
            {
                IsOk = false;
            }

            if (!IsOk)
            {
                textBoxIPAddr.Text = m_Parameter.XPort.IPAddr;
            }
        }

        private void textBoxIPMask_Leave(object sender, EventArgs e)
        {
            bool IsOk = true;
            try
            {
                IPAddress Addr = IPAddress.Parse(textBoxIPMask.Text);
                if (Addr.Equals(IPAddress.Any)) throw new Exception("IPAddr == IPAddress.Any");
                if (Addr.Equals(IPAddress.Broadcast)) throw new Exception("IPAddr == IPAddress.Broadcast");

                // The mask must be four bytes, which excludes IPv6 text accepted by Parse.
                byte[] Data = Addr.GetAddressBytes();
                if (Data.Length != 4) throw new Exception("Data.Length != 4");

                int Value = Data[0];
                Value <<= 8;
                Value += Data[1];
                Value <<= 8;
                Value += Data[2];
                Value <<= 8;
                Value += Data[3];

                int i, m = 1;
                for (i = 0; i < 32; i++)
                {
                    if ((Value & m) != 0) break;
                    m <<= 1;
                }
                while(i < 32)
                {
                    if ((Value & m) == 0) throw new Exception("Masken-Fehler");
                    m <<= 1;
                    i++;
                }


            }
            catch
            {
                IsOk = false;
            }

            if (!IsOk)
            {
                textBoxIPMask.Text = m_Parameter.XPort.NetMask;
            }
        }

        private void textBoxIPGway_Leave(object sender, EventArgs e)
        {
            bool IsOk = true;
            try
            {
                IPAddress Addr = IPAddress.Parse(textBoxIPGway.Text);
                if (Addr.Equals(IPAddress.Broadcast)) IsOk = false;
            }
            catch
            {
                IsOk = false;
            }

            if (!IsOk)
            {
                textBoxIPGway.Text = m_Parameter.XPort.Gateway;
            }
        }

        /// <summary>
        /// Each differing value is written straight into the passed parameter object. The interface
        /// state is not stored in the parameter; it only counts as a change, and the caller reads
        /// it through IsInterfaceIP.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool IsChanged = false;

            if (m_IsInterfaceIP != this.IsInterfaceIP)
            {
                IsChanged = true;
            }

            // Parameter xPort für IP-Zugriff in Object kopieren
            if (m_Parameter.XPort.AutoIP != checkBoxAutoIP.Checked)
            {
                m_Parameter.XPort.AutoIP = checkBoxAutoIP.Checked;
                IsChanged = true;
            }

            if (m_Parameter.XPort.BootP != checkBoxBootP.Checked)
            {
                m_Parameter.XPort.BootP = checkBoxBootP.Checked;
                IsChanged = true;
            }

            if (m_Parameter.XPort.DHCP != checkBoxDHCP.Checked)
            {
                m_Parameter.XPort.DHCP = checkBoxDHCP.Checked;
                IsChanged = true;
            }

            if (m_Parameter.XPort.IPFix != checkBoxIPManual.Checked)
            {
                m_Parameter.XPort.IPFix = checkBoxIPManual.Checked;
                IsChanged = true;
            }

            if (m_Parameter.XPort.TelnetEnabled != checkBoxTelnet.Checked)
            {
                m_Parameter.XPort.TelnetEnabled = checkBoxTelnet.Checked;
                IsChanged = true;
            }

            if (m_Parameter.XPort.NameDHCP != textBoxIPName.Text)
            {
                m_Parameter.XPort.NameDHCP = textBoxIPName.Text;
                IsChanged = true;
            }


            // Parameter xPort für IP-Daten in Object kopieren
            UInt16 Port = Convert.ToUInt16(numericUpDownIPPort.Value);
            // Fits UInt16 because the numeric control is limited to 0 to 65535.
            if (m_Parameter.XPort.PortDaten != Port)
            {
                m_Parameter.XPort.PortDaten = Port;
                IsChanged = true;
            }

            if (m_Parameter.XPort.IPAddr != textBoxIPAddr.Text)
            {
                m_Parameter.XPort.IPAddr = textBoxIPAddr.Text;
                IsChanged = true;
            }

            if (m_Parameter.XPort.NetMask != textBoxIPMask.Text)
            {
                m_Parameter.XPort.NetMask = textBoxIPMask.Text;
                IsChanged = true;
            }

            if (m_Parameter.XPort.Gateway != textBoxIPGway.Text)
            {
                m_Parameter.XPort.Gateway = textBoxIPGway.Text;
                IsChanged = true;
            }

            // OK means something changed and Abort means nothing did. Setting DialogResult closes
            // the form when it is shown with ShowDialog.
            if (IsChanged)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Abort;
            }
        }

    }
}
