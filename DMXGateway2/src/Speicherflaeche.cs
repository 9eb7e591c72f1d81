namespace DMXGateway2 {
    using System;

    /// <summary>
    /// Allgemeiner Speicher: RAM, ROM
    /// </summary>
    public class Speicherflaeche {

        /// <summary>
        /// A block of memory covering the absolute addresses AddrStart..AddrEnde inclusive.
        /// Memory[0] corresponds to AddrStart.
        /// </summary>
        private string m_Name;
        private int m_addrStart;
        private int m_addrEnde;
        private byte[] m_Memory;
        private int m_cbData;
        private bool m_IsBigEndian;

        public string Name {
            get {
                return m_Name;
            }
        }

        /// <summary>
        /// The setter moves AddrStart without resizing Memory, so Size and Memory.Length can then
        /// differ.
        /// </summary>
        public int AddrStart {
            get {
                return m_addrStart;
            }
            set {
                m_addrStart = value;
            }
        }

        public int AddrEnde {
            get {
                return m_addrEnde;
            }
        }

        /// <summary>
        /// Inclusive range: 0x100..0x1FF gives 256.
        /// </summary>
        public int Size {
            get {
                return m_addrEnde - m_addrStart + 1;
            }
        }

        public byte[] Memory {
            get {
                return m_Memory;
            }
        }

        /// <summary>
        /// Die Anzahl der gültigen Daten in Byte. Der gültige Speicherbereich
        /// reicht von 0 bis (cbData - 1).
        /// 
        /// Dient dazu, die hexadezimale Anzeige der Ziel-Daten auf denjenigen
        /// Anteil des gesamten Ziel-Speicherbereichs einzugrenzen, in dem 
        /// tatsächlich auch schon Daten vorhanden sind.
        /// </summary>
        public int cbData {
            get {
                return m_cbData;
            }
            set {
                m_cbData = value;
            }
        }

        /// <summary>
        /// Definiert die Behandlung von Word- und 3-Byte-Zugriffen bzw der 
        /// Sortierung der Datenablage. 
        /// 
        /// Wenn IsBigEndian == true iss, werden die HighBytes vor den LowBytes
        /// gespeichert bzw ausgelesen.
        /// </summary>
        public bool IsBigEndian {
            get {
                return m_IsBigEndian;
            }
            set {
                m_IsBigEndian = value;
            }
        }
        public Speicherflaeche(string _Name, int _addrStart, int _addrEnde) {
            m_Name = _Name;
            // Reversed bounds are swapped, so AddrStart never exceeds AddrEnde. Equal bounds take
            // the else branch and give one byte.
            if (_addrStart < _addrEnde) {
                m_addrStart = _addrStart;
                m_addrEnde = _addrEnde;
            } else {
                m_addrStart = _addrEnde;
                m_addrEnde = _addrStart;
            }
            m_IsBigEndian = false;
            //
            m_Memory = new byte[1 + m_addrEnde - m_addrStart];
        }

        public override string ToString() {
            string sReturn = string.Format("Addr: 0x{0:X4}..0x{1:X4} = 0x{2:X4} = {2}", m_addrStart, m_addrEnde, m_Memory.Length);
            string sData = string.Format("Data: 0x{0:X4} = {0}", m_cbData);
            string sName = string.Format("{0} - {1} - Name: {2}", sReturn, sData, m_Name);
            if (m_cbData > 0) {
                // The dump covers only the first cbData bytes, labelled from AddrStart.
                string sDump = Hex.Dump(ref m_Memory, m_cbData, (UInt16)m_addrStart);
                sName += string.Format("\r\n{0}", sDump);
            }
            return sName;
        }

        public void Fill(byte _Init) {
            for (int i = 0; i < m_Memory.Length; i++) m_Memory[i] = _Init;
        }

        /// <summary>
        /// Fügt genau 1 Byte in den Speicher ein, erhöht cbData um 1
        /// </summary>
        /// <param name="_Data">1 Byte</param>
        /// <returns>false wenn der Bereich überschritten ist und der Vorgang somit scheitert</returns> 
        public Boolean AddAsByte(int _Data) {
            // Writes are sequential at cbData. Once Memory is full, the byte is refused and false
            // is returned.
            if (m_cbData >= m_Memory.Length) return false;
            m_Memory[m_cbData++] = (byte)(_Data & 0xFF);
            return true;
        }

        /// <summary>
        /// Fügt genau 2 Byte in den Speicher ein, erhöht umd cbData um 2
        /// </summary>
        /// <param name="_Data">2 Byte</param>
        /// <returns>false wenn der Bereich überschritten ist und der Vorgang somit scheitert</returns>
        public Boolean AddAsWord(int _Data) {
            // With IsBigEndian false, 0x1234 is written as 0x34, 0x12; with it true, as 0x12,
            // 0x34. If the first byte fits and the second does not, the first byte stays written.
            Byte bHighByte = (byte)((_Data >> 8) & 0xFF);
            Byte bLowByte  = (byte)((_Data   )   & 0xFF);
            //
            if (m_IsBigEndian) {
                if (!AddAsByte(bHighByte)) return false;
                if (!AddAsByte(bLowByte) ) return false;
            } else {
                if (!AddAsByte(bLowByte) ) return false;
                if (!AddAsByte(bHighByte)) return false;
            }
            return true;
        }
        /// <summary>
        /// Fügt genau 3 Byte in den Speicher ein, erhöht umd cbData um 3
        /// </summary>
        /// <param name="_Data">3 Byte</param>
        /// <returns>false wenn der Bereich überschritten ist und der Vorgang somit scheitert</returns>
        public Boolean AddAs3Byte(int _Data) {
            Byte bByte2 = (byte)((_Data >> 16) & 0xFF);
            Byte bByte1 = (byte)((_Data >>  8) & 0xFF);
            Byte bByte0 = (byte)((_Data   )    & 0xFF);
            //
            if (m_IsBigEndian) {
                if (!AddAsByte(bByte2)) return false;
                if (!AddAsByte(bByte1)) return false;
                if (!AddAsByte(bByte0)) return false;
            } else {
                // With IsBigEndian false, 0x123456 is written as 0x56, 0x34, 0x12. A partial write
                // is not rolled back.
                if (!AddAsByte(bByte0)) return false;
                if (!AddAsByte(bByte1)) return false;
                if (!AddAsByte(bByte2)) return false;
            }
            return true;
        }

        /// <summary>
        /// Offset is relative to Memory[0], not an absolute address. It advances by one on success.
        /// </summary>
        public byte GetByte(ref int Offset) {
            if (Offset <  0) throw new Exception("GetByte(): Offset < 0");
            if (Offset >= m_Memory.Length) throw new Exception("Offset >= m_Memory.Length");
            return m_Memory[Offset++];
        }
        /// <summary>
        /// Abhängig von der Einstellung der Bytereihenfolge (IsBigEndian)
        /// </summary>
        /// <param name="Offset"></param>
        /// <returns></returns>
        public UInt16 GetWord(ref int Offset) {
            Byte bHighByte = 0;
            Byte bLowByte  = 0;
            if (m_IsBigEndian) {
                bHighByte = GetByte(ref Offset);
                bLowByte  = GetByte(ref Offset);
            } else {
                // Mirrors AddAsWord: with IsBigEndian false the first byte is the low byte, so
                // 0x34, 0x12 reads back as 0x1234.
                bLowByte  = GetByte(ref Offset);
                bHighByte = GetByte(ref Offset);
            }
            UInt16 Value = bHighByte;
            Value <<= 8;
            Value += bLowByte;
            return Value;
        }
        /// <summary>
        /// Abhängig von der Einstellung der Bytereihenfolge (IsBigEndian)
        /// </summary>
        /// <param name="Offset"></param>
        /// <returns></returns>
        public int Get3Byte(ref int Offset) {
            Byte bByte2 = 0;
            Byte bByte1 = 0;
            Byte bByte0 = 0;
            if (m_IsBigEndian) {
                bByte2 = GetByte(ref Offset);
                bByte1 = GetByte(ref Offset);
                bByte0 = GetByte(ref Offset);
            } else {
                bByte0 = GetByte(ref Offset);
                bByte1 = GetByte(ref Offset);
                bByte2 = GetByte(ref Offset);
            }
            // Assembled as byte2:byte1:byte0, so the result is always in 0..0xFFFFFF.
            int iValue = bByte2;
            iValue <<= 8;
            iValue += bByte1;
            iValue <<= 8;
            iValue += bByte0;
            return iValue;
        }
    }
}
