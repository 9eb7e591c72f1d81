namespace DMXGateway2.RS232 {
  using System;

  /// <summary>
  /// Hilfsklasse zum übermitteln der RS232-Packete vom Gateway.
  /// </summary>
  public class GatewayDatensatz {
    /// <summary>
    /// Die Funktionsnummer.
    /// </summary>
    public byte Funktion;

    /// <summary>
    /// Die Anzahl der empfangenen Bytes.
    /// </summary>
    public int cbRx;

    /// <summary>
    /// Die empfangene Nutzdaten.
    /// </summary>
    public byte[] Rx;

    /// <summary>
    /// Constructor.
    /// </summary>
    public GatewayDatensatz(ref byte[] _RxBuffer, int _cbRxBuffer) {
      // Byte 0 is the function number; the payload follows it and the last byte is dropped, so
      // cbRx = length - 2, e.g. 10 bytes give 8 payload bytes. A length below 2 makes the array
      // size negative and throws.
      this.Funktion = _RxBuffer[0];
      this.cbRx = _cbRxBuffer - 2;
      this.Rx = new byte[this.cbRx];
      for (int i = 1; i <= this.cbRx; ++i) {
        this.Rx[i - 1] = _RxBuffer[i];
      }
    }

    /// <summary>
    /// Holt ein Byte von Rx.
    /// </summary>
    public byte GetByte(ref int _nOffset) {
      // Reading past the payload throws instead of returning a default, so callers must not ask
      // for more than cbRx bytes.
      if (_nOffset >= this.cbRx) {
        throw new Exception("Rx enhält nicht genug Daten!");
      }

      return this.Rx[_nOffset++];
    }

    /// <summary>
    /// Wandelt den Rx in ein Word um.
    /// </summary>
    public UInt16 GetWord(ref int _nOffset) {
      // Words are read high byte first, e.g. 0x12, 0x34 give 0x1234.
      ushort iErg = this.GetByte(ref _nOffset);
      iErg <<= 8;
      iErg += this.GetByte(ref _nOffset);
      return iErg;
    }

    /// <summary>
    /// Wandelt ein Byte in Hex um.
    /// </summary>
    public string GetByteHex(ref int _nOffset) {
      byte b = this.GetByte(ref _nOffset);
      string sOut = string.Format("{0:X2}", b);
      return sOut;
    }

    /// <summary>
    /// Den Groupaddr in Text umwabdeln.
    /// </summary>
    public string GetGrpAddr(ref int _nOffset) {
      ushort iW = this.GetWord(ref _nOffset);
      // Splits the word into main/middle/sub group: 4 bits at 11, 3 bits at 8, low 8 bits; e.g.
      // 0x0A05 gives 1/2/5.
      int iH = (iW >> 11) & 0x0F;
      int iM = (iW >> 8) & 0x07;
      int iU = (iW >> 0) & 0xFF;

      string sA = string.Format("{0}/{1}/{2}", iH, iM, iU);
      return sA;
    }

    /// <summary>
    /// Die gesammelten Daten zur Ausgabe.
    /// </summary>
    public string GetGrpAddrAuswertung() {
      string sOut = "";

      int iOffs = 0;
      sOut = this.GetGrpAddr(ref iOffs);
      // The first two payload bytes are the group address; every remaining byte is appended as
      // hex.
      for (int i = 0; i < this.cbRx - 2; ++i) {
        sOut += " " + this.GetByteHex(ref iOffs);
      }

      return sOut;
    }
  }
}
