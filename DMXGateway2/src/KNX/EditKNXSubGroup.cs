using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
  /// <summary>
  /// Baut die EventArgs für die Änderungen in Rechts->Links zusammen.
  /// </summary>
  public class EditKNXSubGroup : EventArgs
  {
    /// <summary>
    /// The old and new sub group, so handlers can match the old entry and replace it.
    /// </summary>
    public SubGroup alt;
    public SubGroup neu;
    public EditKNXSubGroup(SubGroup _alt, SubGroup _neu)
    {
      alt = _alt;
      neu = _neu;
    }
  }
}
