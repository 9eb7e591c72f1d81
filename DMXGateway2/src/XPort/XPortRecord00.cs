/*
 * Gives typed access to a 120-byte configuration record in the inherited Data array, reading and
 * writing each setting at a fixed offset through the base helpers. Bytes 0 to 3 double as a mode
 * switch: when all are zero except the low three bits of byte 2, the address counts as not manual
 * and those bits act as inverted enable flags for DHCP, AutoIP and BootP. Constructors set the
 * record size before SetDefault builds the zeroed array.
 */
using System;
using System.Text;
using System.Net;


namespace DMXGateway2.XPort
{
    public class XPortRecord00 : XPortRecordBase
    {
        public const int RecordSize = 120;
        public enum FlowControl
        {
            NoFlowControl = 0,
            XonXoffBothDirections = 1,
            RtsCtsHandShake = 2,
            XonXoffToHost = 5
        };

		/// <summary>
		/// Bits of byte 2; a set bit disables the method.
		/// </summary>
		public const XPortRecordBase.BitMaske bitBootP = XPortRecordBase.BitMaske.Bit2;
		public const XPortRecordBase.BitMaske bitDHCP = XPortRecordBase.BitMaske.Bit1;
		public const XPortRecordBase.BitMaske bitAutoIP = XPortRecordBase.BitMaske.Bit0;

		public const int offsetIPAddr = 0x00;
		public const int offsetIPMask = 0x06;
		public const int offsetTcpKeepalive = 0x07;
		public const int offsetIPGateway = 0x0C;
		public const int offsetLineSpeed = 0x11;
		public const int offsetFlowControl = 0x12;
		public const int offsetOwnIPPort = 0x14;	
		public const int offsetDHCPName = 0x70;
		public const int defaultLineSpeed = 0x09;
        public const int defaultTcpKeepalive = 45;
		public const int constSizeOfDHCPName = 0x08;

		/// <summary>
		/// Any write first zeroes the address via MakeManuell, then clears the bit to enable or
		/// sets it to disable.
		/// </summary>
		public bool DHCP
		{
			get
			{
				if (IPManuell)
					return false;
				if (GetBoolean(bitDHCP, 0x02))
					return false;
				return true;
			}
			set
			{
				MakeManuell();
				SetBoolean(bitDHCP, 0x02, !value);
			}
		}

		public bool AutoIP
		{
			get
			{
				if (IPManuell)
					return false;
				if (GetBoolean(bitAutoIP, 0x02))
					return false;
				return true;
			}
			set
			{
				MakeManuell();
				SetBoolean(bitAutoIP, 0x02, !value);
			}
		}

		public bool BootP
		{
			get
			{
				if (IPManuell)
					return false;
				if (GetBoolean(bitBootP, 0x02))
					return false;
				return true;
			}
			set
			{
				MakeManuell();
				SetBoolean(bitBootP, 0x02, !value);
			}
		}

		public bool IPManuell
		{
			get
			{
				if (this.Data[0] != 0)
					return true;
				if (this.Data[1] != 0)
					return true;
				if ((this.Data[2] & 0xf8) != 0)
					return true;
				if (this.Data[3] != 0)
					return true;
                return false;
			}
		}


        /// <summary>
        /// Writes all four bytes, so the flag bits in byte 2 follow the address.
        /// </summary>
        public System.Net.IPAddress IPAddr
        {
            get
            {
                return GetIPAddress(offsetIPAddr);
            }
            set
            {
                SetIPAddress(offsetIPAddr, value);
            }
        }

        /// <summary>
        /// One byte holding a host-bit count, see GetIPMask.
        /// </summary>
        public System.Net.IPAddress IPMask
        {
            get
            {
                return GetIPMask(offsetIPMask);
            }
            set
            {
                SetIPMask(offsetIPMask, value);
            }
        }

        public UInt16 OwnIPPort
        {
            get
            {
                return GetWORD(offsetOwnIPPort);
            }
            set
            {
                SetWORD(offsetOwnIPPort, value);
            }
        }

        public System.Net.IPAddress IPGateway
        {
            get
            {
                return GetIPAddress(offsetIPGateway);
            }
            set
            {
                SetIPAddress(offsetIPGateway, value);
            }
        }

		/// <summary>
		/// Valid range is 1 to 65; other values are stored as 0xFF and read back as -1.
		/// </summary>
		public int TcpKeepalive
        {
            get
            {
				int i = Data[offsetTcpKeepalive];
				if (i < 0x01)
					return -1;
				if (i > 0x41)
					return -1;
				return i;
            }
            set
            {
				if (value < 0x01)
				{
					Data[offsetTcpKeepalive] = 0xff;
					return;
				}
                if (value > 65)
				{
					Data[offsetTcpKeepalive] = 0xff;
					return;
				}
				Data[offsetTcpKeepalive] = (byte)value;

            }
        }

		/// <summary>
		/// Values outside 0 to 12 become defaultLineSpeed on write, and a stored byte above 12
		/// reads as it too.
		/// </summary>
		public int LineSpeed
		{
			get
			{
				int i = Data[offsetLineSpeed];
				if (i < 0)
					return defaultLineSpeed;
				if (i > 12)
					return defaultLineSpeed;
				return i;
			}
			set
			{
				if (value < 0)
				{
					Data[offsetLineSpeed] = (byte)defaultLineSpeed;
					return;
				}
				if (value > 12)
				{
					Data[offsetLineSpeed] = (byte)defaultLineSpeed;
					return;
				}
				Data[offsetLineSpeed] = (byte)value;
			}
		}

		/// <summary>
		/// The getter returns all eight bytes, padding zeros as NUL characters; the setter
		/// truncates or zero-pads.
		/// </summary>
		public string DHCPName
		{
			get
			{
				byte[] bytes = new byte[constSizeOfDHCPName];
				for (int i = 0; i < bytes.Length; i++)
					bytes[i] = Data[offsetDHCPName + i];
				string sName = System.Text.Encoding.ASCII.GetString(bytes);
				return sName;
			}
            set
            {
			    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(value);
				for (int i = 0; i < constSizeOfDHCPName; i++)
				{
					if (i < bytes.Length)
						Data[offsetDHCPName + i] = bytes[i];
					else
						Data[offsetDHCPName + i] = 0x00;
				}
			}
		}

		private void MakeManuell()
		{
			Data[0x00] = 0x00;
			Data[0x01] = 0x00;
			Data[0x02] &= 7;
			Data[0x03] = 0x00;
		}

		/// <summary>
		/// MAC bytes 3 to 5 as six uppercase hex digits, e.g. 0x12, 0xAB, 0x05 gives 12AB05.
		/// </summary>
		public static string DHCPNameFromMAC(DMXGateway2.IP.MAC _mac)
		{
			return string.Format("{0:X2}{1:X2}{2:X2}", _mac.Data[3], _mac.Data[4], _mac.Data[5]);
		}

		public void SetDefault(DMXGateway2.IP.MAC _mac)
		{
			// Needs m_cbData already set; the zeroed array makes all three address flags read as
			// enabled.
			this.Data = new byte[cbData];
            this.TcpKeepalive = defaultTcpKeepalive;
            this.LineSpeed = defaultLineSpeed;
			this.DHCPName = DHCPNameFromMAC(_mac);
		}

        public XPortRecord00()
        {
            m_cbData = RecordSize;
			SetDefault(new DMXGateway2.IP.MAC());
        }

		public XPortRecord00(DMXGateway2.IP.MAC _mac)
		{
			m_cbData = RecordSize;
			SetDefault(_mac);
		}
    }
}
