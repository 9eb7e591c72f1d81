/*
 * Collects channel-group parameters as consecutive four-byte records (minimum, maximum, dim-up
 * speed, dim-down speed) in a memory area whose bounds go to the base class. It can also dump the
 * records back as readable text for debugging.
 */
namespace DMXGateway2.Compiler
{
  using System;
  using DMXGateway2.DMX;

  public class KanalGruppenParameter : Speicherflaeche
  {
    public KanalGruppenParameter(int _addrStart, int _addrEnde)
      : base("KanalGruppenParameter", _addrStart, _addrEnde)
    {

    }

    /// <summary>
    /// Returns the absolute address of the record just added: the byte count before writing plus
    /// AddrStart. For example, AddrStart 0x0200 with 8 bytes already stored gives 0x0208.
    /// </summary>
    public int AddData(DMXKanalParameter _Paramter)
    {
      int iIndex = cbData;

      AddAsByte(_Paramter.MinWert);
      AddAsByte(_Paramter.MaxWert);
      AddAsByte(_Paramter.DimGeschwAuf);
      AddAsByte(_Paramter.DimGeschwAb);

      int iAddress = iIndex + this.AddrStart;

      return iAddress;
    }
    public void Phase2()
    {

    }
    public string DebugDisassemble()
    {
      string s = string.Empty;

      if (cbData < 4)
        return "cbData < 4";

      int iIndex = 0;
      // Integer division drops a trailing partial record.
      int iCntBloecke = cbData / 4;

      s += String.Format("Anzahl der Kanalgruppenparameter-Blöcke: {0}\r\n", iCntBloecke);

      for (int iBlock = 0; iBlock < iCntBloecke; iBlock++)
      {
        int iAddr = AddrStart + iIndex;
        byte bMin = GetByte(ref iIndex);
        byte bMax = GetByte(ref iIndex);
        byte bAuf = GetByte(ref iIndex);
        byte bAb = GetByte(ref iIndex);

        s += String.Format("Idx-{0:000}: ", iBlock);
        s += String.Format("Adresse = 0x{0:X4} - ", iAddr);
        s += String.Format("Min={0} Max={1} Auf={2} Ab={3}\r\n", bMin, bMax, bAuf, bAb);
      }

      return s;
    }
  }
}
