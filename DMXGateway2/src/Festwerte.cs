namespace DMXGateway2
{
  /// <summary>
  /// Zentrale Sammelstelle für alle Standard-Werte die im Programm benötigt werden
  /// </summary>
  public static class Festwerte
  {
    #region Gemeinsame Werte
    /// <summary>
    /// Copyright-Vermerk
    /// </summary>
    public static readonly string COPY_RIGHT = "© 2012 Musterfirma";
    /// <summary>
    /// max. Anzahl DMX-Kanäle
    /// </summary>
    public static readonly int MAX_DMX_CHANNEL = 512;
    /// <summary>
    /// The name is spelled DEAULT and is referenced under that name.
    /// </summary>
    public static readonly int DEAULT_DMX_CHANNEL = 512;
    /// <summary>
    /// max. Anzahl der Verbindungen
    /// </summary>
    public static readonly int MAX_VERBINDUNGEN = 2000;
    /// <summary>
    /// max. Anzahl der KNX-Objekte im Gateway
    /// </summary>
    public static readonly int MAX_KNX_OBJEKTE = 1024;

    /// <summary>
    /// Default bei jeder Änderung einer Kanaleigenschaft wird das 
    /// Update Flag bzw. werden die Flags von mehr als dem Update Flag gesetzt
    /// UpdateCounterMin = 1;
    /// </summary>
    public static readonly int UpdateCounterMIN = 1;
    /// <summary>
    /// Default bei jeder Änderung einer Kanaleigenschaft wird das 
    /// Update Flag bzw. werden die Flags von mehr als dem Update Flag gesetzt
    /// UpdateCounterMAX = 500;
    /// </summary>
    public static readonly int UpdateCounterMAX = 500;
    /// <summary>
    /// Default bei jeder Änderung einer Kanaleigenschaft wird das 
    /// Update Flag bzw. werden die Flags von mehr als dem Update Flag gesetzt
    /// UpdateCounterDefault = 1;
    /// </summary>
    public static readonly int UpdateCounterDEFAULT = 1;
    /// <summary>
    /// UpdateDelayMin = 1;
    /// wird das Update-Flag gesetzt, wird nicht gleich upgedated, 
    /// sondern im Interrupt-Event folgende Schritte durchgeführt
    /// - Richtung ermitteln
    /// - bis 100 oder 0 warten (120 oder -20 Ausnahmen)
    /// - Delaycounterwert prüfen, sofern 0 -> Done 
    /// - 1ms von DelayCount abziehen
    /// </summary>
    public static readonly int DelayMIN = 1;
    /// <summary>
    /// wird das Update-Flag gesetzt, wird nicht gleich upgedated, 
    /// sondern im Interrupt-Event folgende Schritte durchgeführt
    /// - Richtung ermitteln
    /// - bis 100 oder 0 warten (120 oder -20 Ausnahmen)
    /// - Delaycounterwert prüfen, sofern 0 -> Done 
    /// - 1ms von DelayCount abziehen
    /// UpdateDelayMax = 1000;
    /// </summary>
    public static readonly int DelayMAX = 1000;
    /// <summary>
    /// wird das Update-Flag gesetzt, wird nicht gleich upgedated, 
    /// sondern im Interrupt-Event folgende Schritte durchgeführt
    /// - Richtung ermitteln
    /// - bis 100 oder 0 warten (120 oder -20 Ausnahmen)
    /// - Delaycounterwert prüfen, sofern 0 -> Done 
    /// - 1ms von DelayCount abziehen
    /// UpdateDelayDefault = 5;
    /// </summary>
    public static readonly int DelayDEFAULT = 5;
    /// <summary>
    /// AnzahlSendekanalMIN = 1;
    /// </summary>
    public static readonly int AnzahlSendekanalMIN = 1;
    /// <summary>
    /// AnzahlSendekanalMAX = MAX_DMX_CHANNEL;
    /// </summary>
    public static readonly int AnzahlSendekanalMAX = MAX_DMX_CHANNEL;
    /// <summary>
    /// AnzahlSendekanalDefault = DEAULT_DMX_CHANNEL;
    /// </summary>
    public static readonly int AnzahlSendekanalDEFAULT = DEAULT_DMX_CHANNEL;
    /// <summary>
    /// minimaler Startwert des DMX-Bandes und ersten Kanals
    /// </summary>
    public static readonly int StartByteMIN = 0;
    /// <summary>
    /// maximaler Startwert des DMX-Bandes und ersten Kanals
    /// </summary>
    public static readonly int StartByteMAX = 255;
    /// <summary>
    /// Default Startwert des DMX-Bandes und ersten Kanals
    /// </summary>
    public static readonly int StartByteDEFAULT = 0;
    #endregion
  }
}
