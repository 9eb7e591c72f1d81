namespace ALBEZO.DMXGate
{
  static public class DMXGateDefines
  {
    #region fester Parameter
    public const int MAXPATH = 80;
    public const int MAX_LENGRPNAME = 33;		// Gruppen-Langname
    #endregion

    #region Laenge den Structs in .dev-Datei / in einem Rechner ------------

    // genutzte Elementarjaenge																-> Pruefprogramm
    public const int sizeof_char = 1;
    /// <summary>
    /// Sizes are those of the 16-bit file layout, not of .NET types.
    /// </summary>
    public const int sizeof_int = 2;
    public const int sizeof_WORD = 2;				// Wird einheitl. geführt !
    public const int sizeof_ADR = 2;
    public const int sizeof_HGLOBAL = 2;					// HGLOBAL wird hier ggf. direkt genutzt
    public const int sizeof_BOOL = 2;
    public const int sizeof_GRP_STATE = 1;

    // sizeof DATA_HEADER 47 Bytes (Struktur + Kennung)
    public const int sizeof_DATA_HEADER = 47;

    // sizeof PROJ_DATA
    public const int sizeof_PROJ_DATA = 96; 	// direkt nach DATA_HEADER

    // sizeof DATA_BLOCK (einzelner Block) ohne evt. genutzte Daten im Block
    public const int sizeof_DATA_BLOCK = 2;

    // sizeof GRUPPE
    public const int sizeof_GRUPPE = 48;		// einschl. Dummy-Bytes
    #endregion

    // DATA_BLOCK
    // Datenblock-Ende
    public const ushort DATA_GRUPPE = 0x0001;
    public const ushort DATA_ENDE = 0xFFFF;


    // Gateway Limits Begrenzungen für das Gateway  -----------------------------
    public const byte byVERSION_MAJOR = 0;
    public const byte byVERSION_MINOR = 100;
    /// <summary>
    /// Major in the high byte, minor in the low byte: 0 * 256 + 100 = 100.
    /// </summary>
    public const ushort wVERSION = byVERSION_MAJOR * 256 + byVERSION_MINOR;

    // Daten-Kennung im File
    public const string sDATA_KENNUG =
          "* Contoso: EibGate.EXE © (ab.cd)(ef.gh) 1996 *";
  }
}
