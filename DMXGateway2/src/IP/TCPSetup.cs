/*
 * Holds one IP endpoint setting with fixed defaults that Clear restores, formats it as address and
 * port, and copies it field by field.
 */
using System;
using ProfileInfo;

namespace DMXGateway2.IP
{
public class TCPSetup {
	public int IPPort;
	public string IPAddr;
	public string IPInterface;
	public bool DirectedBroadcast;

	public TCPSetup() {
         Clear();
	}
	/// <summary>
	/// The constructor calls this, so a new instance starts with these defaults.
	/// </summary>
	public void Clear() {
		IPPort = 10001;
		IPAddr = "192.168.0.87";
		IPInterface = "192.168.0.1";
		DirectedBroadcast = true;
	}
	
	public override string ToString() {
		return String.Format("{0}:{1}",IPAddr, IPPort);
	}
	/// <summary>
	/// Overwrites every field of the target; strings are shared, not duplicated.
	/// </summary>
	public void CopyTo(TCPSetup _TCPSetup) {
		_TCPSetup.IPPort = IPPort;
		_TCPSetup.IPAddr = IPAddr;
		_TCPSetup.IPInterface = IPInterface;
		_TCPSetup.DirectedBroadcast = DirectedBroadcast;
	}
	/// <summary>
	/// The constructor's defaults are replaced, because CopyTo overwrites all four fields.
	/// </summary>
	public TCPSetup Clone() {
		TCPSetup rs = new TCPSetup();
		CopyTo(rs);
		return rs;
	}
}
}
