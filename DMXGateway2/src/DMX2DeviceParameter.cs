using KNXBasics;

namespace DMXGateway2
{
	/// <summary>
	/// Die Geräteparameter im Projekt; Gegenstück zu Compiler.DeviceParameter.
	/// </summary>
	public class DMX2DeviceParameter
	{
		/// <summary>
		/// <b>true</b> = das Gerät ist ein Master
		/// </summary>
		public bool        IsMaster;
		/// <summary>
		/// Das DMX-Startbyte [0..255]
		/// </summary>
		public int         StartByte;
		/// <summary>
		/// Die Anzahl der Sendekanäle [1..512]
		/// </summary>
		public int         AnzahlSendekanal;
		/// <summary>
		/// Die Verzögerung [1..1000]
		/// </summary>
		public int         Delay;
		/// <summary>
		/// Die physikalische Adresse des Geräts
		/// </summary>
		public KNXPhysAddr PhysAddr;
		/// <summary>
		/// Der Update-Zähler [1..500]
		/// </summary>
		public int         UpdateCounter;
		/// <summary>
		/// Die Einstellungen des XPort
		/// </summary>
		public XPortConfig XPort;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public DMX2DeviceParameter()
		{
			// Both objects must exist before Clear runs, because Clear resets them as well.
			PhysAddr = new KNXPhysAddr();
			XPort = new XPortConfig();
			Clear();
		}

		/// <summary>
		/// Setzt alle Parameter auf die Festwerte zurück; PhysAddr und XPort bleiben dieselben Objekte.
		/// </summary>
		public void Clear()
		{
			IsMaster = false;
			StartByte = Festwerte.StartByteDEFAULT;
			AnzahlSendekanal = Festwerte.AnzahlSendekanalDEFAULT;
			Delay = Festwerte.DelayDEFAULT;
			PhysAddr.Clear();
			UpdateCounter = Festwerte.UpdateCounterDEFAULT;
			XPort.Clear();
		}
	}
}
