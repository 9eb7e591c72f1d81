/*
 * Event arguments carrying a character buffer plus an informational debug text.
 */
using System;



namespace ALBEZO.DMXGate
{
	public class DMXGateDataDebug : EventArgs
	{
		public char[] Buffer;
		public string Info;
		public DMXGateDataDebug(char[] _Buffer, string _Info)
		{
			Buffer = _Buffer;
			Info = _Info;
		}
	}
}
