using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
  /// <summary>
  /// Baut die EventArgs für die Änderungen in Rechts->Links zusammen.
  /// </summary>
  public class EditKNXMainGroup : EventArgs
  {
    /// <summary>
    /// The old and new main group, so handlers can match the old entry and replace it.
    /// </summary>
    public MainGroup alt;
    public MainGroup neu;
    public EditKNXMainGroup(MainGroup _alt, MainGroup _neu)
    {
      alt = _alt;
      neu = _neu;
    }
  }
}
