using System;
using System.IO;
using System.Windows.Forms;

namespace DMXGateway2
{
    /// <summary>
    /// Byte image over the inclusive range AddrStart..AddrEnd with a parallel patch flag per byte.
    /// A set flag marks a byte that was loaded or written, and only patched bytes are exported by
    /// ToIntelHex.
    /// </summary>
    public class HexMemory
    {
        const string CRLF = "\r\n";
        /// <summary>
        /// Upper limit of data bytes in one exported data record; ToIntelHex splits longer patched
        /// runs at this length.
        /// </summary>
        const int const_MaxDataPerLine = 16;

        /// <summary>
        /// Name of the memory, only for debugging
        /// </summary>
        public string Name = "";
        /// <summary>
        /// Offset, normaly 0
        /// </summary>
        public UInt32 Offset;
        /// <summary>
        /// Init value for the memory
        /// </summary>
        public byte InitValue = 0xFF;

        /// <summary>
        /// Lower valid address
        /// </summary>
        private UInt32 m_dwAddrStart;
        /// <summary>
        /// Setting a bound does not resize the buffers; call Init afterwards, which clears all
        /// content.
        /// </summary>
        public UInt32 AddrStart
        {
            get
            {
                return m_dwAddrStart;
            }
            set
            {
                m_dwAddrStart = value;
            }
        }
        /// <summary>
        /// Upper valid address
        /// </summary>
        private UInt32 m_dwAddrEnd;
        public UInt32 AddrEnd
        {
            get
            {
                return m_dwAddrEnd;
            }
            set
            {
                m_dwAddrEnd = value;
            }
        }
        /// <summary>
        /// Buffer size = Upper-Lower valid address+1
        /// </summary>
        public UInt32 BufferSize
        {
            get
            {
                // Inclusive range: AddrStart 0x1000 and AddrEnd 0x10FF give 0x100 bytes. With both
                // bounds at 0, as after construction, this is 1.
                return (this.AddrEnd - this.AddrStart + 1);
            }
        }
        /// <summary>
        /// Size of used byte
        /// </summary>
        public UInt32 cbData
        {
            get
            {
                UInt32 cb=0;
                // Counts patched bytes by scanning the whole buffer on every call.
                for (UInt32 i = 0; i < this.BufferSize;i++)
                {
                    if (this.m_Patch[i])
                    {
                        cb++;
                    }
                }
                return cb;
            }
        }


        private byte[] m_Data;
        private bool[] m_Patch;

        /// <summary>
        /// Return a string with all content
        /// </summary>
        public string Dump
        {
            get
            {
                return HelperMem.Dump(m_Data, m_Patch, m_dwAddrStart);
            }
        }

        public HexMemory()
        {
            // Both bounds are still 0 here, so this allocates a one-byte buffer; LoadFromStream
            // widens the bounds and allocates again.
            Init();
        }

        /// <summary>
        /// Returns a string with all patched sections
        /// </summary>
        /// <returns></returns>
        public string DebugInfo()
        {
            // Walks the patch flags and reports each contiguous patched run as an inclusive
            // address range, one per line.
            bool fProg = false;
            UInt32 dwStart = 0;
            UInt32 dwEnde = 0;
            string s = "";

            for (UInt32 i = 0; i < this.BufferSize; i++)
            {
                if (fProg != this.m_Patch[i])
                {
                    if (fProg)
                    {
                        fProg = false;
                        dwEnde = m_dwAddrStart + i - 1;
                        s += String.Format("0x{0:X6}...0x{1:X6}\r\n", dwStart, dwEnde);
                        dwStart = 0;
                        dwEnde = 0;
                    }
                    else
                    {
                        fProg = true;
                        dwStart = m_dwAddrStart + i;
                    }
                }
            }
            // A run still open after the last byte ends at the top of the buffer.
            if (fProg)
            {
                dwEnde = m_dwAddrStart + this.BufferSize - 1;
                s += String.Format("0x{0:X6}...0x{1:X6}\r\n", dwStart, dwEnde);
            }

            return s;
        }

        /// <summary>
        /// Runs over the memory and set all bytes to Value = 0xFF
        /// </summary>
        public void Init()
        {
            // Discards all data and patch flags. Bounds and InitValue take effect only through
            // this call.
            UInt32 dwSize = this.BufferSize;
            m_Data = new byte[dwSize];
            m_Patch = new bool[dwSize];
            for (UInt32 dwIdx = 0; dwIdx < dwSize; dwIdx++)
            {
                m_Data[dwIdx] = this.InitValue;
                m_Patch[dwIdx] = false;
            }
        }

        /// <summary>
        /// Accepts upper and lower case digits; any other character throws, and the callers' catch
        /// turns that into a message box.
        /// </summary>
        byte HexToBin(char _c)
        {
            switch (_c)
            {
                case '0': return 0;
                case '1': return 1;
                case '2': return 2;
                case '3': return 3;
                case '4': return 4;
                case '5': return 5;
                case '6': return 6;
                case '7': return 7;
                case '8': return 8;
                case '9': return 9;
                case 'A':
                case 'a':
                    return 10;
                case 'B':
                case 'b':
                    return 11;
                case 'C':
                case 'c':
                    return 12;
                case 'D':
                case 'd':
                    return 13;
                case 'E':
                case 'e':
                    return 14;
                case 'F':
                case 'f':
                    return 15;
                default:
                    throw new Exception("not a Hex-Character!");
            }
        }

        /// <summary>
        /// Check if the address is valid and the memory is loaded
        /// </summary>
        /// <param name="_dwAddr">Address</param>
        /// <returns>true if the address is valid, else false</returns>
        public bool IsValid(UInt32 _dwAddr)
        {
            // Returns false both outside the bounds and for unpatched bytes inside them.
            if (_dwAddr < m_dwAddrStart)
            {
                return false;
            }
            if (_dwAddr > m_dwAddrEnd)
            {
                return false;
            }
            UInt32 dwIdx = _dwAddr - m_dwAddrStart;
            return m_Patch[dwIdx];
        }

        /// <summary>
        /// run over memorry, and clear all values with init value
        /// </summary>
        public void NoPatchForInitValue()
        {
            // Bytes equal to InitValue are treated as unwritten and so drop out of ToIntelHex;
            // their data is kept.
            for (int pos = 0; pos < m_Data.Length; pos++)
            {
                if (m_Data[pos] == this.InitValue)
                {
                    m_Patch[pos] = false;
                }
            }
        }

        /// <summary>
        /// Get Start and end Address of the Hex file
        /// </summary>
        /// <param name="_sDatei"></param>
        /// <param name="_dwStart">Start Address</param>
        /// <param name="_dwEnd">End address</param>
        /// <returns>true if the file could be read, else failed</returns>
        public bool GetLimits(string _sDatei, out UInt32 _dwStart, out UInt32 _dwEnd)
        {
            StreamReader sm = new StreamReader(_sDatei);
            return GetLimits(sm.BaseStream, out _dwStart, out _dwEnd);
        }

        /// <summary>
        /// Get Start and end Address of the Hex out of the given stream
        /// </summary>
        /// <param name="_sm">Stream with Hexfile</param>
        /// <param name="_dwStart">Start address</param>
        /// <param name="_dwEnd">End address</param>
        /// <returns>true if the stream could be read, else failed</returns>
        public bool GetLimits(Stream _sm, out UInt32 _dwStart, out UInt32 _dwEnd)
        {
            // First pass: finds the lowest and highest data address. Start begins at MaxValue and
            // end at 0, so the first data record sets both, and a file without data records leaves
            // start > end and returns false. Records of 16 bytes at 0x0100 and 4 bytes at 0x0200
            // give 0x0100..0x0203.
            bool f = false;
            _dwStart = UInt32.MaxValue;
            _dwEnd = 0;
            byte[] Data = null;
            UInt32 dwAddr = 0;
            UInt32 dwOffset = 0;
            UInt32 dwAddrEOF = 0;
            bool fEnde = false;
            string sZeile = "";

            // The reader is not disposed, because that would close the caller's stream, which
            // LoadFromStream seeks back and reads again.
            StreamReader sDatei = new StreamReader(_sm);
            try
            {
                // Reading stops at the end-of-file record; lines after it are ignored.
                while (!sDatei.EndOfStream && !fEnde)
                {
                    sZeile = sDatei.ReadLine();
                    Data = null;
                    // Lines of three characters or fewer, and lines starting with anything but ':'
                    // or 'S', carry no data.
                    if (sZeile.Length > 3)
                    {
                        switch (sZeile[0])
                        {
                            case ':':
                                ReadLineIntel(sZeile, out Data, out dwAddr, ref dwOffset, out fEnde);
                                break;
                            case 'S':
                                ReadLineMotorola(sZeile, out Data, out dwAddr, ref dwOffset, out fEnde);
                                break;
                        }
                    }
                    if (Data != null)
                    {
                        if (_dwStart > dwAddr)
                        {
                            _dwStart = dwAddr;
                        }
                        // Inclusive last address: 16 bytes at 0x0100 end at 0x010F.
                        dwAddrEOF = dwAddr + (uint)Data.Length - 1;
                        if (_dwEnd < dwAddrEOF)
                        {
                            _dwEnd = dwAddrEOF;
                        }
                    }
                }

                f = (_dwStart <= _dwEnd);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                f = false;
            }
            return f;

        }

        /// <summary>
        /// Read one Line of a Motorola S19 File to memory
        /// </summary>
        /// <param name="sZeile"></param>
        /// <param name="_Data">Pointer auf 1. Datenbyte</param>
        /// <param name="_dwAddr">Adress of the Data</param>
        /// <param name="_dwOffset">Offset of the next sector</param>
        /// <param name="_fEnde">end of file reached</param>
        /// <returns>true if the line could be read, else failed</returns>
        public bool ReadLineMotorola(string sZeile, out byte[] _Data, out UInt32 _dwAddr, ref UInt32 _dwOffset, out bool _fEnde)
        {
            // S0 is skipped, S9 ends the file, and every other record type throws into a message
            // box, so this never yields data.
            _Data = null;
            _dwAddr = 0;
            _dwOffset = 0;
            _fEnde = false;
            bool f = false;

            try
            {
                if (sZeile.Length < 12)
                {
                    return false;
                }
                if (sZeile[0] != 'S')
                {
                    return false;
                }

                switch (sZeile[1])
                {
                    case '0':
                        break;
                    case '1':
                        throw new System.Exception("ReadLineMotorola(): S1-Record not implemented!");
                    case '2':
                        throw new System.Exception("ReadLineMotorola(): S2-Record not implemented!");
                    case '9':
                        _fEnde = true;
                        break;
                    default:
                        throw new System.Exception("ReadLineMotorola(): unknown S-Record '" + sZeile + "'!");
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                f = false;
            }
            return f;
        }

        /// <summary>
        /// Read a IntelHex line to memory
        /// </summary>
        /// <param name="sZeile"></param>
        /// <param name="_Data">Pointer zu Dateninhalt der Zeile</param>
        /// <param name="_dwAddr">Adress of the data</param>
        /// <param name="_dwOffset">Offset of the next sector</param>
        /// <param name="_fEnde">end of file reached</param>
        /// <returns>true if all goes right, else failed</returns>
        public bool ReadLineIntel(string sZeile, out byte[] _Data, out UInt32 _dwAddr, ref UInt32 _dwOffset, out bool _fEnde)
        {
            _Data = null;
            _dwAddr = 0;
            _fEnde = false;
            bool f = false;

            try
            {
                // A record is ':' then length, 16-bit address, type, data and checksum, each byte
                // as two hex digits.
                int cChar = sZeile.Length;
                // Schau mal nach, ob die Zeile lang genug ist
                if (cChar < 13)
                    return false;
                if (sZeile[0] != ':')
                    return false;
                // Bei ungeraden Anz. Zeichen stimmt was nicht!
                if ((cChar & 1) == 0)
                    return false;

                // Anzahl der Bytes in der Zeile (korrigieren um ':')
                int cbZeile = (cChar - 1) / 2;
                byte[] BinZeile = new byte[cbZeile];
                byte bChk = 0;
                // String in Bytes umrechnen:
                int j = 1;
                for (int i = 0; i < cbZeile; i++)
                {
                    byte hi, lo;
                    hi = HexToBin(sZeile[j++]);
                    lo = HexToBin(sZeile[j++]);
                    BinZeile[i] = (byte)((hi << 4) + lo);
                    // The sum wraps modulo 256. The checksum byte is the two's complement of the
                    // other bytes, so a valid record sums to 0.
                    bChk += BinZeile[i];
                }
                // Hier sollte alles aufgehen!
                if (bChk != 0)
                {
                    throw new System.Exception("Wrong checksum in IntelHex record!");
                }
                // Get LengthField from the record
                byte cbData = BinZeile[0];
                // Get Offset from the record
                UInt16 wAddr = (UInt16)((BinZeile[1] << 8) + BinZeile[2]);
                // Get Type from record
                byte bType = BinZeile[3];

                switch (bType)
                {
                    case 0:
                        // Computes the start address of the data in this record
                        _dwAddr = _dwOffset + wAddr;
                        // Copy data to Result
                        _Data = new byte[cbData];
                        for (int i = 0; i < cbData; i++)
                        {
                            _Data[i] = BinZeile[i + 4];
                        }
                        break;
                    case 1:
                        // end of file
                        _fEnde = true;
                        break;
                    case 2:
                        // Extended segment addresse record
                        _dwOffset = (UInt32)((BinZeile[4] << 8) + BinZeile[5]);
                        _dwOffset = _dwOffset << 4;
                        break;
                    case 3:
                    // Start-address records carry no memory data.
                    case 5:
                        break;
                    case 4:
                        // Upper 16 address bits: 0x0001 gives 0x10000.
                        _dwOffset = (UInt32)((BinZeile[4] << 8) + BinZeile[5]);
                        _dwOffset = _dwOffset << 16;
                        break;
                    default:
                        throw new System.Exception("Unkown IntelHex record type");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                f = false;
            }
            return f;
        }

        /// <summary>
        /// Import IntelHex or Motorola S in memory
        /// </summary>
        /// <param name="_sDatei"></param>
        /// <returns>true if all goes right, else failed</returns>
        public bool LoadFromFile(string _sDatei)
        {
            // The file is closed in finally, also when loading fails.
            bool f = false;
            StreamReader sDatei = null;

            try
            {
                sDatei = new StreamReader(_sDatei);
                f = LoadFromStream(sDatei.BaseStream);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                f = false;
            }
            finally
            {
                if (sDatei != null)
                {
                    sDatei.Close();
                }
            }

            return f;
        }

        public bool LoadFromString(string _sHex)
        {
            // A MemoryStream can seek, which LoadFromStream needs for its second pass.
            MemoryStream sm = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(_sHex));
            return LoadFromStream(sm);
        }

        /// <summary>
        /// Import IntelHex or Motorola S in memory
        /// </summary>
        /// <param name="_sm">Stream containing IntelHex or Motorola S</param>
        /// <returns>true if all goes right, else failed</returns>
        private bool LoadFromStream(Stream _sm)
        {
            // Two passes: GetLimits finds the file's range, the bounds are widened (never shrunk)
            // to cover it, and the data is copied in a second read.
            bool f = false;
            byte[] Data = null;
            UInt32 dwAddr = 0;
            UInt32 dwOffset = 0;
            bool fEnde = false;
            string sZeile = "";

            try
            {
                UInt32 dwStart = 0;
                UInt32 dwEnde = 0;
                f = GetLimits(_sm, out dwStart, out dwEnde);
                if (f == false)
                {
                    return f;
                }
                if (dwStart < m_dwAddrStart)
                {
                    m_dwAddrStart = dwStart;
                }
                if (dwEnde > m_dwAddrEnd)
                {
                    m_dwAddrEnd = dwEnde;
                }
                // Init clears all earlier content, even inside the old range; it must follow the
                // bound changes so the buffers get the new size.
                Init();
                // A new reader after the seek avoids characters the first reader had already
                // buffered.
                _sm.Seek(0, SeekOrigin.Begin);
                StreamReader sDatei = new StreamReader(_sm);
                while (!sDatei.EndOfStream && !fEnde)
                {
                    Data = null;
                    sZeile = sDatei.ReadLine();
                    if (sZeile.Length > 3)
                    {
                        switch (sZeile[0])
                        {
                            case ':':
                                ReadLineIntel(sZeile, out Data, out dwAddr, ref dwOffset, out fEnde);
                                break;
                            case 'S':
                                ReadLineMotorola(sZeile, out Data, out dwAddr, ref dwOffset, out fEnde);
                                break;
                        }
                    }
                    // Schreiben der gelesenen Daten
                    if (Data != null)
                    {
                        // The index is relative to the possibly lowered AddrStart. Where records
                        // overlap, the later one wins.
                        int idx = (int)(dwAddr - m_dwAddrStart);
                        for (int i = 0; i < Data.Length; i++)
                        {
                            this.m_Data[idx] = Data[i];
                            this.m_Patch[idx] = true;
                            idx++;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                f = false;
            }
            return f;

        }

        /// <summary>
        /// put one byte on the given address in the memory, address valid between start and end
        /// </summary>
        /// <param name="_Addr">Address</param>
        /// <param name="_bData">Databyte to add</param>
        public void putByte(UInt32 _Addr, byte _bData)
        {
            // Throws outside the bounds. Sets the patch flag, so the byte is exported.
            string text = "";
            if (_Addr < m_dwAddrStart)
            {
                text = String.Format("putData(): Addr=0x{0:X6} < m_dwAddrStart=0x{1:X6}", _Addr, m_dwAddrStart);
                throw new Exception(text);
            }
            if (_Addr > m_dwAddrEnd)
            {
                text = String.Format("putData(): Addr=0x{0:X6} > m_dwAddrEnde=0x{1:X6}", _Addr, m_dwAddrEnd);
                throw new Exception(text);
            }
            UInt32 dwIdx = _Addr - m_dwAddrStart;
            m_Data[dwIdx] = _bData;
            m_Patch[dwIdx] = true;
        }
        /// <summary>
        /// put one byte at a specific position (like an array) 
        /// </summary>
        /// <param name="_idx">Index/Offset in memory</param>
        /// <param name="_bData">Databyte to add</param>
        public void putByteDate(UInt32 _idx, byte _bData)
        {
            // Index-based and leaves the patch flag as it is, so the byte is exported only if it
            // was already patched.
            string text = "";
            if (_idx > BufferSize)
            {
                text = String.Format("Index = {0} > BufferSize = {1}", _idx, BufferSize);
                throw new Exception(text);
            }
            m_Data[_idx] = _bData;
        }

        /// <summary>
        /// Shared by getByte and getPatch; both messages name getByte.
        /// </summary>
        private void CheckAddr(UInt32 _Addr)
        {
            string text = "";
            if (_Addr < m_dwAddrStart)
            {
                text = String.Format("getByte(): Addr=0x{0:X6} < m_dwAddrStart=0x{1:X6}", _Addr, m_dwAddrStart);
                throw new Exception(text);
            }
            if (_Addr > m_dwAddrEnd)
            {
                text = String.Format("getByte(): Addr=0x{0:X6} > m_dwAddrEnde=0x{1:X6}", _Addr, m_dwAddrEnd);
                throw new Exception(text);
            }
        }
        private void CheckOffset(UInt32 _Offset)
        {
            string text = "";
            if (_Offset > BufferSize)
            {
                text = String.Format("Index = {0} > BufferSize = {1}", _Offset, BufferSize);
                throw new Exception(text);
            }
        }
        /// <summary>
        /// Get one byte from a specific address in the memory
        /// </summary>
        /// <param name="_Addr">Address</param>
        /// <returns>Byte from address</returns>
        public byte getByte(UInt32 _Addr)
        {
            // Throws for unpatched bytes. Test with getPatch or IsValid first to avoid the
            // exception.
            string text = "";
            CheckAddr(_Addr);
            UInt32 dwIdx = _Addr - m_dwAddrStart;
            if (m_Patch[dwIdx] == false)
            {
                text = String.Format("getByte(): Addr=0x{0:X6} no date stored", _Addr);
                throw new Exception(text);
            }
            return m_Data[dwIdx];
        }
        /// <summary>
        /// Get the patchinfo from an address
        /// </summary>
        /// <param name="_Addr">Address</param>
        /// <returns>true if the address contains a value, else no value found on this address</returns>
        public bool getPatch(UInt32 _Addr)
        {
            CheckAddr(_Addr);
            UInt32 dwIdx = _Addr - m_dwAddrStart;
            return m_Patch[dwIdx];

        }
        /// <summary>
        /// Get byte from an index position in memory. In difference to getByte() the index is an offset from the start-Address
        /// </summary>
        /// <param name="_idx">Index</param>
        /// <returns>Databyte</returns>
        public byte getByteData(UInt32 _idx)
        {
            // Returns data whatever the patch flag says, so unpatched bytes give the fill from
            // Init or a putByteDate value.
            CheckOffset(_idx);
            return m_Data[_idx];
        }
        /// <summary>
        /// Get the patchinfo for an index position in memory. In difference to getPatch() the index is an offset from the start-Address
        /// </summary>
        /// <param name="_idx">Index</param>
        /// <returns>true if the index includes a value, else no value found for this index</returns>
        public bool getPatchData(UInt32 _idx)
        {
            CheckOffset(_idx);
            return m_Patch[_idx];
        }

        /// <summary>
        /// Creates a Data-Line for the IntelHex output
        /// </summary>
        /// <param name="_wAddr">Adress-Offset to the start of the sector</param>
        /// <param name="_bType">Type of the Record</param>
        /// <param name="_Data">Data for the Record</param>
        /// <returns>The IntelHex String</returns>
        public string BuildIntelHexZeile(UInt16 _wAddr, byte _bType, byte[] _Data)
        {
            // Subtracting every byte from 0 gives the two's-complement checksum. Length 2, address
            // 0, type 4 and data 00 01 sum to 7, giving F9: ":020000040001F9".
            string sRet = String.Format(":{0:X2}{1:X4}{2:X2}", _Data.Length, _wAddr, _bType);
            byte bChk = 0;
            bChk -= (byte)_Data.Length;
            bChk -= (byte)(_wAddr >> 8);
            bChk -= (byte)(_wAddr & 0xFF);
            bChk -= _bType;
            for (int cb = 0; cb < _Data.Length; cb++)
            {
                bChk -= _Data[cb];
                sRet += String.Format("{0:X2}", _Data[cb]);
            }
            sRet += String.Format("{0:X2}", bChk);
            return sRet;
        }

        /// <summary>
        /// Creates a Data-Line for the IntelHex output
        /// </summary>
        /// <param name="dwAddrStart">Start Address</param>
        /// <param name="dwAddrEnde">End Address</param>
        /// <param name="dwOffset"></param>
        /// <returns></returns>
        private string BuildIntelHexZeile(UInt32 dwAddrStart, UInt32 dwAddrEnde, ref UInt32 dwOffset)
        {
            // Writes a type 4 record only when the run's upper 16 address bits differ from the
            // last one written. The ref offset carries this across calls, so each 64K region gets
            // it once.
            string sRet = "";
            byte[] Data;
            UInt16 wAddr;
            // if not 64k Sector aligned, I burn a Extended Linear Record.
            if (dwOffset != (dwAddrStart & 0xFFFF0000))
            {
                dwOffset = dwAddrStart & 0xFFFF0000;
                wAddr = 0;
                Data = new byte[2];
                Data[0] = (byte)((dwOffset >> 24) & 0xFF);
                Data[1] = (byte)((dwOffset >> 16) & 0xFF);
                sRet += BuildIntelHexZeile(wAddr, 0x04, Data) + CRLF;
            }
            int dataSize = (int)(dwAddrEnde - dwAddrStart + 1);
            Data = new byte[dataSize];
            uint idx = dwAddrStart - m_dwAddrStart;
            for (int i = 0; i < dataSize; i++)
            {
                Data[i] = m_Data[idx];
                idx++;
            }
            // The low 16 bits: start 0x12345 with offset 0x10000 gives 0x2345.
            wAddr = (UInt16)(dwAddrStart - dwOffset);
            sRet += BuildIntelHexZeile(wAddr, 0, Data) + CRLF;
            return sRet;
        }
        /// <summary>
        /// Get the memory in IntelHex format
        /// </summary>
        /// <returns>String with the hole memory dump in IntelHex format</returns>
        public string ToIntelHex()
        {
            // Patched runs are split into records of at most 16 bytes. wOffset starts at 0, so
            // addresses below 0x10000 get no type 4 record.
            int cbData = 0;
            string sRet = "";
            UInt32 wOffset = 0;
            bool fInRecord = false;
            UInt32 dwAddrStart = 0;
            UInt32 dwAddrEnde = 0;

            for (UInt32 i = 0; i < this.BufferSize; i++)
            {
                if (fInRecord != this.m_Patch[i])
                {
                    if (fInRecord)
                    {
                        fInRecord = false;
                        dwAddrEnde = m_dwAddrStart + i - 1;
                        sRet += BuildIntelHexZeile(dwAddrStart, dwAddrEnde, ref wOffset);
                        cbData = 0;
                    }
                    else
                    {
                        fInRecord = true;
                        dwAddrStart = m_dwAddrStart + i;
                        cbData = 0;
                    }
                }
                if (fInRecord)
                {
                    cbData++;
                    // After a full record fInRecord is cleared, so a following patched byte starts
                    // a new record on the next pass.
                    if (cbData >= const_MaxDataPerLine)
                    {
                        dwAddrEnde = m_dwAddrStart + i;
                        sRet += BuildIntelHexZeile(dwAddrStart, dwAddrEnde, ref wOffset);
                        fInRecord = false;
                    }
                }
            }
            if (fInRecord)
            {
                dwAddrEnde = m_dwAddrStart + this.BufferSize - 1;
                sRet += BuildIntelHexZeile(dwAddrStart, dwAddrEnde, ref wOffset);
            }
            // Fixed end-of-file record: length 0, address 0, type 1, checksum FF.
            sRet += ":00000001FF";
            sRet += CRLF;

            return sRet;
        }
    }
}
