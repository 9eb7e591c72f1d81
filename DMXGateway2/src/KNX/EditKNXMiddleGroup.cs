using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
  /// <summary>
  /// Baut die EventArgs für die Änderungen in Rechts->Links zusammen.
  /// </summary>
  public class EditKNXMiddleGroup : EventArgs
  {
    /// <summary>
    /// The old and new middle group, so handlers can match the old entry and replace it.
    /// </summary>
    public MiddleGroup alt;
    public MiddleGroup neu;
    public EditKNXMiddleGroup(MiddleGroup _alt, MiddleGroup _neu)
    {
      alt = _alt;
      neu = _neu;
    }
  }
}
