/*
 * Event data that carries a single KNX sub group.
 */
using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
  public class AddKNXSubGroup : EventArgs
  {
    public SubGroup SubGrp;
    public AddKNXSubGroup(SubGroup _SubGrp)
    {
      SubGrp = _SubGrp;
    }
  }
}
