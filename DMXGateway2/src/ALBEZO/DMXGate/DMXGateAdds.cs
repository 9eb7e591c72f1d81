using System;

namespace ALBEZO.DMXGate
{
	/// <summary>
	/// Dies ist ein Event-Datenobjekt, das ein DMXGateDataProject enthält.
	/// </summary>
	public class DMXGateDataProjectData : EventArgs
	{
		/// <summary>
		/// Die Referenz auf das <b>DMXGateDataProject</b>-Datenobjekt.
		/// </summary>
		public DMXGateDataProject Data;

		/// <summary>
		/// Dies ist ein Event-Datenobjekt, das ein DMXGateDataProject enthält.
		/// Der Konstruktor muss die Referenz auf das übergebene DMXGateDataProject 
		/// übernehmen.
		/// </summary>
		/// <param name="_Data">Das <b>DMXGateDataProject</b>-Eventdatenobjekt.</param>
		public DMXGateDataProjectData(DMXGateDataProject _Data)
		{
			// Keeps the reference, not a copy, so handlers see and change the same project object
			// as the sender.
			Data = _Data;
		}
	}

	/// <summary>
	/// Stellt ein Projektdatenobjekt.
	/// </summary>
	public class DMXGateDataProject
	{
		/// <summary>
		/// Projektname
		/// </summary>
		public string ProjektName = string.Empty;

		// -------------------------------------------
		// Sonstige Einstellungen

		/// <summary>
		/// Die Startadresse des jeweiligen Kanals [0..]
		/// </summary>
		public int StartKanal;
		/// <summary>
		/// Die Anzahl der Kanäle im Kanal.
		/// </summary>
		public int AnzahlKanaele;

		/// <summary>
		/// Ist dieser Kanal ein Master?
		/// <b>true</b> bedeutet, Ja, es ist ein Master
		/// <b>false</b> bedeutet, Nein, es ist keine Master
		/// </summary>
		public bool IsMaster;


		/// <summary>
		/// Die nächste zu vergebene Hauptnummer für die Gruppenadresse [0..31]
		/// </summary>
		public ushort NextMainGroup;
		
		/// <summary>
		/// Die nächste zu vergebene Hauptuntergruppennummer für die Gruppenadresse [0..7]
		/// </summary>
		public ushort NextMiddleGroup;
		
		/// <summary>
		/// Die nächste zu vergebene Untergruppennummer für die Gruppenadresse [0..255]
		/// </summary>
		public ushort NextSubGroup;
	}

	/// <summary>
	/// Dies ist ein Event-Datenobjekt, das ein DMXGateDataGroup enthält.
	/// </summary>
	public class DMXGateDataGroupData : EventArgs
	{
		/// <summary>
		/// Die Referenz auf das <b>DMXGateDataGroup</b>-Datenobjekt.
		/// </summary>
		public DMXGateDataGroup Data;

		/// <summary>
		/// Dies ist ein Event-Datenobjekt, das ein DMXGateDataGroup enthält.
		/// </summary>
		/// <param name="_Data">Das <b>DMXGateDataGroup</b>-Eventdatenobjekt.</param>
		public DMXGateDataGroupData(DMXGateDataGroup _Data)
		{
			Data = _Data;
		}
	}

	/// <summary>
	/// Stellt ein Gruppendatenobjekt.
	/// </summary>
	public class DMXGateDataGroup
	{
		/// <summary>
		/// Die Gruppenadresse; 0xFFFF = keine Gruppenadresse
		/// </summary>
		public UInt16 KNXGrpAddr;
		/// <summary>
		/// Der KNX-Typ
		/// </summary>
		public UInt16 KNXTyp;
		/// <summary>
		/// Der DMX-Kanal
		/// </summary>
		public int DMXKanal;
		/// <summary>
		/// Beim Init lesen?
		/// </summary>
		public bool ReadOnInit;
		/// <summary>
		/// Name
		/// </summary>
		public string Name = string.Empty;
	}
}
