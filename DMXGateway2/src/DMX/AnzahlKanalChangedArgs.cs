/*
 * Event data with the group's channel list count, start channel and channel count.
 */
using System;

namespace DMXGateway2.DMX
{
  public class AnzahlKanalChangedArgs : EventArgs
  {
    public int Count;
    public int Start;
    public int Size;
    public AnzahlKanalChangedArgs(int _Count, int _Start, int _Size)
    {
      Count = _Count;
      Start = _Start;
      Size = _Size;
    }
  }
}
