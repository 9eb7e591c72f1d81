/*
 * Event data that carries a single KNX middle group.
 */
using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
  public class AddKNXMiddleGroup : EventArgs
  {
    public MiddleGroup MiddleGrp;
    public AddKNXMiddleGroup(MiddleGroup _MiddleGrp)
    {
      MiddleGrp = _MiddleGrp;
    }
  }
}
