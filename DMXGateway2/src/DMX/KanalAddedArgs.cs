/*
 * Event data for an added channel, with the group's list count, start channel and channel count
 * after the add.
 */
using System;

namespace DMXGateway2.DMX
{
  public class KanalAddedArgs : EventArgs
  {
    public DMXKanal Add;
    public int Count;
    public int Start;
    public int Size;
    public KanalAddedArgs(DMXKanal _Add, int _Count, int _Start, int _Size)
    {
      Add = _Add;
      Count = _Count;
      Start = _Start;
      Size = _Size;
    }
  }
}
