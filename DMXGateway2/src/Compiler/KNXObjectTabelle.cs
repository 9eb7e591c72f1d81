/*
 * Builds and reads a binary table of KNX objects inside a memory area: a 2-byte object count, then
 * one 4-byte entry per object made of a type-and-flags byte and a 3-byte DMX address. Phase1 only
 * stores the list of object-to-address mappings, and Phase2 must follow it to number the objects
 * by list position and write the table. cntKNXObjects, getObjectType and DebugDisassemble read the
 * written bytes back by offset.
 */
using DMXGateway2.DMX;
using KNXBasics;
using System;
using System.Collections.Generic;

namespace DMXGateway2.Compiler
{
  public class KNXObjectTabelle : Speicherflaeche
  {
    /// <summary>
    /// Null until Phase1 sets it; the list order decides each object's number and the position of
    /// its entry.
    /// </summary>
    List<KNXObjectToDMXAddress> m_KNXObjectToDMXAddress;

    public KNXObjectTabelle(int _addrStart, int _addrEnde)
      : base("DMXObjectTabelle", _addrStart, _addrEnde)
    {
      m_KNXObjectToDMXAddress = null;
    }
    /// <summary>
    /// Anzahl der KNX-Objekte
    /// </summary>
    public int cntKNXObjects
    {
      get
      {
        int offset = 0;
        return GetWord(ref offset);
      }
    }

    public KNXObjectType getObjectType(int _knxObjNr)
    {
      // Numbers outside 0 up to MAX_KNX_OBJEKTE-1 give undefined instead of throwing.
      if (_knxObjNr >= Festwerte.MAX_KNX_OBJEKTE) return KNXObjectType.undefined;
      if (_knxObjNr < 0) return KNXObjectType.undefined;
      // Skips the 2-byte count, then 4 bytes per entry: object 3 starts at byte 2 + 3 * 4 = 14.
      int offset = 2 + (_knxObjNr * 4);
      byte b = GetByte(ref offset);
      // The top two bits hold the type, so 0x94 shifts to 2 and gives Wert.
      b >>= 6;
      switch (b)
      {
        case 0:
          return KNXObjectType.Schalter;
        case 1:
          return KNXObjectType.Dimmer;
        case 2:
          return KNXObjectType.Wert;
        case 3:
          return KNXObjectType.Master;
        default:
          return KNXObjectType.undefined;
      }
    }

    public void Phase1(List<KNXObjectToDMXAddress> _KNXObjectToDMXAddress)
    {
      m_KNXObjectToDMXAddress = _KNXObjectToDMXAddress;
    }

    public void Phase2()
    {
      if (m_KNXObjectToDMXAddress == null) throw new Exception("DMXObjectTabelle.Phase2(): m_KNXObjectToDMXAddress == null");
      int cnt = m_KNXObjectToDMXAddress.Count;
      // Numbers are assigned before writing, so each ObjectNr matches the entry index that
      // getObjectType uses.
      for (int i = 0; i < cnt; i++) m_KNXObjectToDMXAddress[i].knxObject.ObjectNr = i;
      AddAsWord(cnt);
      byte b;
      for (int i = 0; i < cnt; i++)
      {
        KNXObject knxObj = m_KNXObjectToDMXAddress[i].knxObject;
        // The type goes into bits 7-6 and the flags into bits 5-0; a Dimmer with Read and Write
        // gives 0x40 | 0x08 | 0x04 = 0x4C.
        b = 0;
        switch (knxObj.Type)
        {
          case KNXObjectType.Schalter: b = 0x00; break;
          case KNXObjectType.Dimmer: b |= 0x40; break;
          case KNXObjectType.Wert: b |= 0x80; break;
          case KNXObjectType.Master: b |= 0xc0; break;
        }
        if (knxObj.Flags.Update) b |= 0x20;
        if (knxObj.Flags.Communication) b |= 0x10;
        if (knxObj.Flags.Read) b |= 0x08;
        if (knxObj.Flags.Write) b |= 0x04;
        if (knxObj.Flags.Transmit) b |= 0x02;
        if (knxObj.Flags.ReadOnInit) b |= 0x01;
        // When the area is full the table cannot hold the number of objects given by the count, so
        // this throws.
        if (!AddAsByte(b) || !AddAs3Byte(m_KNXObjectToDMXAddress[i].dmxAddress))
          throw new Exception("KNXObjectTabelle.Phase2(): Speicherflaeche voll");
      }
    }

    public string DebugDisassemble()
    {
      string sOut = string.Empty;
      // Without at least the 2-byte count there is nothing to decode.
      if (this.cbData < 2) return "cbData < 2";
      int idx = 0;
      ushort ObjCount = GetWord(ref idx);
      sOut += string.Format("Anzahl der KNX-Objekte: {0}\r\n", ObjCount);
      for (int i = 0; i < ObjCount; i++)
      {
        byte b = GetByte(ref idx);
        int Kanal = Get3Byte(ref idx);
        sOut += string.Format("Idx-{0:000}: ", i);
        // Uppercase letters mark set flags, in the order Update, Communication, Read, Write,
        // Transmit, ReadOnInit; the byte 0x4C prints as ucRWti followed by 4Bit dimmen.
        sOut += ((b & 0x20) != 0 ? "U" : "u");
        sOut += ((b & 0x10) != 0 ? "C" : "c");
        sOut += ((b & 0x08) != 0 ? "R" : "r");
        sOut += ((b & 0x04) != 0 ? "W" : "w");
        sOut += ((b & 0x02) != 0 ? "T" : "t");
        sOut += ((b & 0x01) != 0 ? "I" : "i");
        sOut += string.Format(" - pKanal = 0x{0:X6} - ", Kanal);
        int t = ((b >> 6) & 0x03);
        switch (t)
        {
          case 0: sOut += "1Bit schalten"; break;
          case 1: sOut += "4Bit dimmen"; break;
          case 2: sOut += "8Bit Wert"; break;
          case 3: sOut += "8Bit Master"; break;
          default: sOut += "Typ=????"; break;
        }
        sOut += "\r\n";
      }
      return sOut;
    }
  }
}
