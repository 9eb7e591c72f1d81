using System;

namespace ALBEZO.DMXGate
{
  /// <summary>
  /// Eventklasse für DMXGateData.Info
  /// </summary>
  public class DMXGateDataInfo : EventArgs
  {
    /// <summary>
    /// Ende marks the end of an operation; Info carries a plain status message.
    /// </summary>
    public enum InfoCode { Info, Ende }
    /// <summary>
    /// Art der Statusmeldung.
    /// </summary>
    public InfoCode Code;
    /// <summary>
    /// Zusatzinformationen.
    /// </summary>
    public string Info;
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_Info">Eine Mitteilung als String.</param>
    public DMXGateDataInfo(string _Info)
    {
      // A text-only message is always of type Info.
      Code = InfoCode.Info;
      Info = _Info;
    }
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_Code"></param>
    public DMXGateDataInfo(InfoCode _Code)
    {
      Code = _Code;
      Info = string.Empty;
    }
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_Code">Art der Mitteilung.</param>
    /// <param name="_Info">Eine Mitteilung als String.</param>
    public DMXGateDataInfo(InfoCode _Code, string _Info)
    {
      Code = _Code;
      Info = _Info;
    }
  }

}
