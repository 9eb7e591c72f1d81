/*
 * Event data that carries a single KNX main group.
 */
using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
  public class AddKNXMainGroup : EventArgs
  {
    public MainGroup MainGrp;
    public AddKNXMainGroup(MainGroup _MainGrp)
    {
      MainGrp = _MainGrp;
    }
  }
}
