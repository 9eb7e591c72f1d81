using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using KNXBasics;

namespace DMXGateway2
{
    /// <summary>
    /// Serielle Ports in der Registry suchen
    /// </summary>
    /// <internal>
    /// Problem: Unter Windows XP Pro werden bei Port COM1 und COM2 die Ports 
    /// im Geräte-Manager als "Serieller Anschluss (COM1)" oder "Standard-Modem über (COM1)" angezeigt. 
    /// Bei Anschluss eines RS232 Device am Port COM2 wird nur der erste Port mit "Serieller Anschluss (COM1)" unter   
    /// HKEY_LOCAL_MACHINE\HARDWARE\DEVICEMAP\SERIALCOMM
    /// in der Registry angezeigt.
    /// Dem zweiten Port (COM2) wird kein Bezeichnung zugewiesen.
    /// 
    /// Seit XSP wird der Key im Registry HKEY_LOCAL_MACHINE\HARDWARE\DEVICEMAP\SERIALCOMM\ ausgelesen
    /// </internal>
    public class CRS232Port
    {
        // Porttyp  (z.B. Serieller Anschluss (COM1) oder Standard-Modem über (COM2), 
        // informativ für die Liste, wie in der Registry weitergegeben
        private string m_sName;

        // z.B. COM1, interne Zuordnung des Ports
        private string m_sDevice;

        /// <summary>
        /// Portname
        /// </summary>
        public string Name
        {
            get { return this.m_sName; }
            set { this.m_sName = value; }
        }

        /// <summary>
        /// Devicename
        /// </summary>
        public string Device
        {
            get { return this.m_sDevice; }
            set { this.m_sDevice = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_sName"></param>
        /// <param name="_sDevice"></param>
        public CRS232Port(string _sName, string _sDevice)
        {
            this.m_sName = _sName;
            this.m_sDevice = _sDevice;
        }

        /// <summary>
        /// wird für die Anzeige der Liste verwendet. 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.m_sName;
        }
    }

    /// <summary>
    /// Hilfsklasse für RS232 Schnittstelle
    /// </summary>
    public class CHelperRS232
    {
        /// <summary>
        /// Liefert liste von RS 232 Ports
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<CRS232Port> PortListe()
        {
            // ergibt Liste der verfügbaren Ports
            Microsoft.Win32.RegistryKey key = null;
            key = Microsoft.Win32.Registry.LocalMachine;

            System.Collections.Generic.List<CRS232Port> portListe = new System.Collections.Generic.List<CRS232Port>();
                 
            // Key öffnen
            string keyName = @"HARDWARE\DEVICEMAP\SERIALCOMM";
            // The subkey is opened read-only; null means the key is missing and an empty list is
            // returned.
            key = key.OpenSubKey(keyName);
            if (key == null)
                return portListe;

            // Alle Werte(Values) des Schlüssels "SERIALCOMM" durchlaufen
            string sKey;
            string sValue;
            foreach (string val in key.GetValueNames())
            {
                sKey = val;
                // Each registry value name is an internal device path and its data is the port
                // name, such as COM1; the name is shown in the list.
                sValue = key.GetValue(val).ToString(); // Value des Schlüssels auslesen

                // The value data goes in as Name and the value name as Device, so the argument
                // order is the reverse of sKey/sValue.
                portListe.Add(new CRS232Port(sValue, sKey));
            }

            return portListe;
        }
    }

    /// <summary>
    /// Hilfsklasse für Cursor
    /// </summary>
    public class HelperCursor
    {
        /// <summary>
        /// Werkzeug High Performance - damit nicht nur Main-Form sondern ganze Applikation zu
        /// setzender Cursor benutzt (statt Wait-Cursor)
        /// </summary>
        /// <param name="_Form"></param>
        /// <param name="_Cursor"></param>
        public static void setMainCursor(Form _Form, Cursor _Cursor)
        {
            System.Drawing.Point currPoint = _Form.DesktopLocation;
            System.Drawing.Point currPosPoint = System.Windows.Forms.Cursor.Position;
            // The mouse is briefly moved to the form's desktop position before the cursor is
            // assigned, then put back, so the mouse does not visibly stay there.
            Cursor.Position = currPoint;
            _Form.Cursor = _Cursor; 
            Cursor.Position = currPosPoint; 
        }

    }

    /// <summary>
    /// Daten im Project File
    /// </summary>
	public class DMX2ProjektDaten
	{
        // Project File Name
        public string Projekt;

		// IP or COM
		public bool IsInterfaceIP;

		// Serial Setup
		public DMXGateway2.RS232.RS232Setup ComSetup;

		// IP Setup
		public DMXGateway2.IP.TCPSetup IPSetup;

		// Device Parameters
		public DMX2DeviceParameter DeviceParameter;

		// die Gruppenadressen
		public GroupAddrs GrpAddr;

        // die DMX Gruppen
        public List<DMXGateway2.DMX.DMXGruppe> DMXGruppen;

		// Konstruktor
		public DMX2ProjektDaten()
		{
			// Objekte erzeugen
			this.ComSetup = new DMXGateway2.RS232.RS232Setup();
			// All sub-objects are created before Clear runs, because Clear calls Clear on each of
			// them and a null member would throw.
			this.IPSetup = new DMXGateway2.IP.TCPSetup();
			this.DeviceParameter = new DMX2DeviceParameter();
			this.GrpAddr = new GroupAddrs();
            this.DMXGruppen = new List<DMXGateway2.DMX.DMXGruppe>();
			// Alles löschen
			this.Clear();
		}

        // Stringrepesentation
		public override string ToString()
		{
			// For an empty Projekt after Clear this returns an empty string.
			return System.IO.Path.GetFileNameWithoutExtension( this.Projekt );
		}

		// Alles löschen
		public void Clear()
		{
			// Projektname
			this.Projekt = string.Empty;

			// IP or COM
			this.IsInterfaceIP = false;

			// Serial Setup
			this.ComSetup.Clear();

			// IP Setup
			this.IPSetup.Clear();

			// Device Parameters
			this.DeviceParameter.Clear();

			// alle Gruppenadressen entfernen
			this.GrpAddr.Clear();

            // alle DMX-Gruppen entfernen
            this.DMXGruppen.Clear();
		}
	}
}
