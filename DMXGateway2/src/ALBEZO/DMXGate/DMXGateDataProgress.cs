/*
 * Event arguments reporting progress as a current value against a maximum, both 64-bit.
 */
namespace ALBEZO.DMXGate
{
  using System;
  public class DMXGateDataProgress : EventArgs
  {
    public long Maximum;
    public long Value;

    public DMXGateDataProgress(long _Maximum, long _Value)
    {
      Maximum = _Maximum;
      Value = _Value;
    }
  }
}
