using System;

namespace DMXGateway2
{
	/// <summary>
	/// Fixed memory map of the device image; every area is given as inclusive start and end
	/// addresses.
	/// </summary>
	class DefineMemory
	{
		public DefineMemory()
		{
		}

		/// <summary>
		/// Every area is filled with this value before compiling, so bytes that are never written
		/// stay 0xFF.
		/// </summary>
		public static readonly byte MEMORY_INIT_VALUE = 0xFF;

		/// <summary>
		/// Busaddresstabelle
		/// </summary>
		public static readonly int ADDRESS_TABELLE_START                = 0x0000;
		/// <summary>
		/// Inclusive end: 0x0000 to 0x0FA1 is 4002 bytes.
		/// </summary>
		public static readonly int ADDRESS_TABELLE_ENDE                 = 0x0FA1;

		/// <summary>
		/// Verbindungstabelle
		/// </summary>
		public static readonly int VERBINDUNGS_TABELLE_START            = 0x0FA2;
		/// <summary>
		/// The link table directly follows the address table: 0x0FA2 to 0x2EE3 is 8002 bytes.
		/// </summary>
		public static readonly int VERBINDUNGS_TABELLE_ENDE             = 0x2EE3;

		/// <summary>
		/// Objecttabelle
		/// </summary>
		public static readonly int OBJECT_TABELLE_START                 = 0x2EE4;  //(VERBINDUNGS_TABELLE_ENDE+1);
		/// <summary>
		/// Shared by the KNX object table on a master and the DMX object table on a slave; 0x2EE4
		/// to 0x3EE5 is 4098 bytes.
		/// </summary>
		public static readonly int OBJECT_TABELLE_ENDE                  = 0x3EE5;  //(OBJECT_TABELLE_START+4097);

		/// <summary>
		/// Kanalgruppenparameter
		/// </summary>
		public static readonly int KANAL_GRUPPEN_PARAMETER_START        = 0x4000;
		/// <summary>
		/// 0x4000 to 0x4B1F is 2848 bytes; the gaps between areas are part of no area.
		/// </summary>
		public static readonly int KANAL_GRUPPEN_PARAMETER_ENDE	        = 0x4B1F;  //(KANAL_GRUPPEN_PARAMETER_START+2847);

		/// <summary>
		/// Kanalgruppenliste
		/// Byte 0 -> Profilnummer(-offset)
		/// Byte 1 -> DMXAdresse lo
		/// Byte 2 -> DMXAdresse hi
		/// Beispiel: 0x11/0x01/0x00
		/// </summary>
		public static readonly int KANAL_GRUPPEN_LISTE_START            = 0x4C00;
		/// <summary>
		/// Three bytes per entry as described above; the area holds 0x1698 bytes, 2712 entries.
		/// </summary>
		public static readonly int KANAL_GRUPPEN_LISTE_ENDE             = 0x6297;

		/// <summary>
		/// ab hier 88 Bytes
		/// </summary>
		public static readonly int DEVICE_PARAMETER_START               = 0x6298;
		/// <summary>
		/// 0x6298 to 0x62EF is 88 bytes, ending right where the last 16 bytes begin.
		/// </summary>
		public static readonly int DEVICE_PARAMETER_ENDE                = 0x62EF;  //(DEVICE_PARAMETER_START+87);

		/// <summary>
		/// ab hier die letzten 16 Bytes
		/// </summary>
		public static readonly int XPORT_PARAMETER_START                = 0x62F0;
		/// <summary>
		/// Ends at 0x62FF, the top of the image.
		/// </summary>
		public static readonly int XPORT_PARAMETER_ENDE                 = 0x62FF;  //(XPORT_PARAMETER_START+15);
	}
}
