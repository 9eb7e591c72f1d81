/*
 * Holds a port's network settings together with their defaults; the constructor calls Clear to
 * reset every field, and the NameDHCP setter limits the name's length.
 */
using System;

namespace DMXGateway2
{
	/// <summary>
	/// Zusammenfassung für Configuration.
	/// </summary>
	public class XPortConfig
	{
		public static readonly int		MaxLengthNameDHCP = 15; 
		public static readonly UInt16	DefaultIpDatenPort = 10001; 

		public static readonly string	DefaultNameDHCP = "DMXGateway2";
		public static readonly string	DefaultIpAddr = "192.168.178.2";
		public static readonly string	DefaultIpMask = "255.255.255.0";
		public static readonly string	DefaultGateway = "0.0.0.0";

		public bool   DHCP;
		public bool   AutoIP;
		public bool   BootP;
		public bool   IPFix;
		public string IPAddr;
		public string NetMask;
		public string Gateway;
		public bool   TelnetEnabled;

		private string m_NameDHCP;
		public string NameDHCP
		{
			get {return m_NameDHCP;}
			set 
			{
				// Longer names are cut, so a 20-character value keeps only its first 15
				// characters; a null value throws when Length is read.
				if (value.Length > MaxLengthNameDHCP)
				{
					m_NameDHCP = value.Substring(0, MaxLengthNameDHCP);
				}
				else
				{
					m_NameDHCP = value;
				}
			}
		}
		public UInt16 PortDaten;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public XPortConfig()
		{
			Clear();
		}

		public void Clear()
		{
			DHCP = true;
			AutoIP = true;
			BootP = true;
			// IPFix is true only when DHCP, AutoIP and BootP are all off, so right after Clear it
			// is false.
			IPFix = !(DHCP | AutoIP | BootP);
			IPAddr = DefaultIpAddr;
			NetMask = DefaultIpMask;
			Gateway = DefaultGateway;
			NameDHCP = DefaultNameDHCP;
			TelnetEnabled = false;
			PortDaten = DefaultIpDatenPort;
		}
	}
}
