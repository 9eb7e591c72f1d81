/*
 * Builds request frames for a device firmware, sends them over either a serial port or a TCP/IP
 * port, and reads the replies during a flash update. Each command fills TxBinBuffer with a
 * function byte and big-endian arguments. SendTxBuffer then encodes the request as uppercase hex
 * with a trailing complement checksum and CR LF. Receive polls for up to 2.5 seconds, then either
 * decodes a hex reply into RxBinBuffer and checks its checksum, or turns a single control byte
 * into a one-byte buffer. All commands share these buffers and counters, so a command's reply must
 * be read before the next request is sent.
 */
using System;
using System.Text;

using DMXGateway2.IP;

namespace DMXGateway2
{
    /// <summary>
    /// Each constructor sets exactly one of m_serialPort and m_TcpIpPort, and every send and read
    /// path tests both for null.
    /// </summary>
    class ProtokollFirmware
    {
        const int MAX_RxBuffer = 1024;
        const int MAX_TxBuffer = 1024;

        /// <summary>
        /// This STX is only used when receiving; SendTxBuffer writes Hex.STX as the frame start
        /// instead.
        /// </summary>
        const byte STX = 0x02;
        const byte ACK = 0x06;
        const byte LF = 0x0A;
        const byte CR = 0x0D;
        const byte NAK = 0x15;
        const byte REP = 0x18;
        const byte NOP = 0x1B;

        System.IO.Ports.SerialPort m_serialPort;
        DMXGateway2.IP.TcpIpPort m_TcpIpPort;

        /// <summary>
        /// Holds the raw hex characters of the current reply, collected after STX; LF, CR, STX and
        /// control bytes never reach it.
        /// </summary>
        byte[] RxBuffer = new byte[MAX_RxBuffer];
        /// <summary>
        /// Reallocated by RxAuswertung to the exact decoded length, so ChecksummeOk can treat the
        /// last element as the checksum; control-character replies get a fresh one-byte buffer.
        /// </summary>
        byte[] RxBinBuffer = new byte[MAX_RxBuffer];    /* Binärdaten: halbe Bytes in HEXAscii sind kürzer */
        /// <summary>
        /// Holds the binary request before hex encoding, and cbTxBin is its fill count. A request
        /// longer than 1024 bytes makes AddByteTxBuffer throw IndexOutOfRangeException.
        /// </summary>
        byte[] TxBinBuffer = new byte[MAX_TxBuffer];

        /// <summary>
        /// cbRx counts hex characters in RxBuffer, while cbRxBin counts decoded bytes including the
        /// trailing checksum byte.
        /// </summary>
        int cbRx;
        int cbRxBin;
        int cbTxBin;

        /// <summary>
        /// The serial port is only stored and no event is hooked, so replies are read by polling in
        /// Receive.
        /// </summary>
        public ProtokollFirmware(ref System.IO.Ports.SerialPort _serialPort)
        {
            m_serialPort = _serialPort;
            m_TcpIpPort = null;
        }
        public ProtokollFirmware(ref DMXGateway2.IP.TcpIpPort _TcpIpPort)
        {
            m_serialPort = null;
            m_TcpIpPort = _TcpIpPort;
            // Replies are still read by polling in Receive; the handler subscribed here has an
            // empty body.
            m_TcpIpPort.DataReceived += new EventHandler<EventArgs>(m_TcpIpPort_DataReceived);
        }

        /// <summary>
        /// Adds the request bytes with byte wraparound (mod 256) and returns 255 minus the sum. For
        /// example, bytes 0x01 and 0x02 sum to 3, giving 252 = 0xFC.
        /// </summary>
        byte GetTxChecksumme()
        {
            byte bChecksumme = 0;

            for (int i = 0; i < cbTxBin; i++)
                bChecksumme += TxBinBuffer[i];

            bChecksumme = (byte)(255 - bChecksumme);
            return bChecksumme;
        }

        void SendTxBuffer()
        {
            /* Binärdaten in halbe Bytes in HEX-Ascii umwandeln */
            string HexString = "";
            // Each byte becomes two uppercase hex digits, so 0x0A becomes "0A" and the payload
            // doubles in length.
            for (int i = 0; i < cbTxBin; i++)
                HexString += String.Format("{0:X2}", TxBinBuffer[i]);

            string StringTx = "";
            StringTx += Hex.STX;
            StringTx += HexString;
            // The checksum is computed over the binary bytes, not over the hex characters, and is
            // sent as two hex digits just before CR LF.
            StringTx += String.Format("{0:X2}", GetTxChecksumme());
            StringTx += '\r';
            StringTx += '\n';

            if (m_serialPort != null)
            {
                // If the write cannot finish within 1000 ms, SerialPort.Write throws
                // TimeoutException.
                m_serialPort.WriteTimeout = 1000;
                m_serialPort.Write(StringTx);
            }
            if (m_TcpIpPort != null)
            {
                m_TcpIpPort.Write(StringTx);
            }
        }

        void m_TcpIpPort_DataReceived(object sender, EventArgs e)
        {

        }

        /* TxBuffer -------------------------------------------------------------------------------------------- */

        void AddByteTxBuffer(byte _Byte)
        {
            /*! \fn                 void AddByteTxBuffer(byte _Byte)
             *  \brief              Buffer: Byte hinzufügen
             */
            TxBinBuffer[cbTxBin++] = _Byte;
        }

        /// <summary>
        /// Only the low 16 bits are sent, high byte first: 0x1234 adds 0x12 and then 0x34.
        /// </summary>
        void AddWordTxBuffer(int _Word)
        {
            /*! \fn                 void AddWordTxBuffer(int _Word)
             *  \brief              Buffer: Byte hinzufügen
             */
            byte bValue;

            bValue = (byte)((_Word >> 8) & 0xFF);
            AddByteTxBuffer(bValue);

            bValue = (byte)(_Word & 0xFF);
            AddByteTxBuffer(bValue);
        }

        /// <summary>
        /// Splits the value into two big-endian words, so 0x12345678 adds the bytes 12 34 56 78 in
        /// that order.
        /// </summary>
        void AddDWordTxBuffer(UInt32 _DWord)
        {
            /*! \fn                 void AddDWordTxBuffer(UInt32 _DWord)
             *  \brief              Buffer: Byte hinzufügen
             */
            int wValue;

            wValue = (int)((_DWord >> 16) & 0xFFFF);
            AddWordTxBuffer(wValue);

            wValue = (int)(_DWord & 0xFFFF);
            AddWordTxBuffer(wValue);
        }

        /// <summary>
        /// Must run before any Add call for a new request, because it rewinds cbTxBin so the
        /// function byte lands at index 0.
        /// </summary>
        void InitTxBuffer(byte _Funktion)
        {
            /*! \fn                 void InitTxBuffer(byte _Funktion)
             *  \brief              Buffer: Init mit Funktion
             */
            cbTxBin = 0;
            AddByteTxBuffer(_Funktion);
        }

        /* TX -------------------------------------------------------------------------------------------------- */
        void TxQuittung(char _chrQuittung)
        {
            /*! \fn                 void TxQuittung(char _chrQuittung)
             *  \brief              TX: Quittung
             */
            byte[] NoOkBuffer = new byte[1];

            NoOkBuffer[0] = (byte)_chrQuittung;

            if (m_serialPort != null)
                m_serialPort.Write(NoOkBuffer, 0, 1);
            if (m_TcpIpPort != null)
                m_TcpIpPort.Write(NoOkBuffer);
        }

        /* RX -------------------------------------------------------------------------------------------------- */
        bool ChecksummeOk(byte[] _BinBuffer)
        {
            // Takes the last element as the received checksum. A buffer of fewer than two bytes
            // has no payload and is rejected.
            int wOffsetMax = _BinBuffer.Length - 1;
            byte bChecksumme = 0;

            if (wOffsetMax < 1)
                return false;

            byte bChecksummeEmpfangen = _BinBuffer[wOffsetMax];

            for (int i = 0; i < wOffsetMax; i++)
                bChecksumme +=  _BinBuffer[i];

            // The check passes when the payload sum plus the checksum equals 255 mod 256, matching
            // GetTxChecksumme.
            bChecksumme = (byte)(255 - bChecksumme);
            return (bChecksumme == bChecksummeEmpfangen);
        }

        void Hex2BinError(byte _bData)
        {
            throw new System.Exception(String.Format("Hex2Byte: falscher Charakter 0x{0:X2}", _bData));
        }

        /// <summary>
        /// Accepts only '0' to '9' and uppercase 'A' to 'F'; lowercase letters are above 'F' and
        /// throw. For example, 'C' gives 0x43 - 0x41 + 10 = 12.
        /// </summary>
        byte Hex2Bin(byte _bData)
        {
            byte DataReturn = 0;

            if (_bData < '0') Hex2BinError(_bData);
            if (_bData > 'F') Hex2BinError(_bData);
            if ((_bData > '9') && (_bData < 'A')) Hex2BinError(_bData);

            if (_bData <= '9')
                DataReturn = (byte)(_bData - '0');
            else
                DataReturn = (byte)(_bData - 'A' + 10);

            return DataReturn;
        }

        bool RxAuswertung()
        {
            // Every byte is sent as two characters, so an odd count cannot be decoded; NAK is
            // answered and the collected characters are dropped.
            if ((cbRx & 1) == 1)                        /* ungerade Zeichenanzahl nicht zulässig */
            {
                cbRx = 0;
                TxQuittung((char)NAK);
                return false;
            }

            // For example, "01FE" gives cbRx 4 and cbRxBin 2, which decodes to {0x01, 0xFE}; the
            // checksum matches because 255 - 1 = 0xFE.
            cbRxBin = cbRx / 2;
            /* Daten von Hex-String zu Binärdaten */
            try
            {
                RxBinBuffer = new byte[cbRxBin];        /* Puffer passend zu Empfangsdaten */
                for (int i = 0; i < cbRxBin; i++)
                {
                    byte hi;
                    byte lo;
                    byte hibin;
                    byte lobin;
                    byte bValue;

                    hi = RxBuffer[(i * 2)];
                    lo = RxBuffer[(i * 2) + 1];

                    hibin = Hex2Bin(hi);
                    lobin = Hex2Bin(lo);

                    bValue = (byte)((hibin << 4) + lobin);
                    RxBinBuffer[i] = bValue;
                }
            }
            catch
            {
                // Any exception from Hex2Bin during decoding is turned into a NAK reply and a
                // false result.
                cbRx = 0;
                TxQuittung((char)NAK);
                return false;
            }

            /* Prüfsumme des Hex-Strings prüfen */
            if (!ChecksummeOk(RxBinBuffer))
            {
                // A checksum mismatch is also answered with NAK and resets the character count.
                cbRx = 0;
                TxQuittung((char)NAK);

                return false;
            }

            // On success cbRx is left as it is; the next STX clears it before the next frame
            // collects characters.
            return true;
        }

        /// <summary>
        /// When the buffer is full, the count wraps to 0, so earlier characters are overwritten and
        /// collection continues from the start.
        /// </summary>
        void AddRxBuffer(byte bRx)
        {
            if (cbRx >= RxBuffer.Length)                /* Buffer voll? ==> Fehler */
            {
                cbRx = 0;
            }

            RxBuffer[cbRx] = bRx;                        /* Buffer aufbauen */
            cbRx++;
        }

        bool Receive()
        {
            int BytesToRead;
            byte bRx;

            // The 2500 ms deadline is based on Environment.TickCount, and the loop polls the port
            // again without sleeping until data or the deadline arrives.
            int msTimeOut = Environment.TickCount + 2500;

            while (msTimeOut > Environment.TickCount)
            {
                BytesToRead = 0;
                if (m_serialPort != null)
                    BytesToRead = m_serialPort.BytesToRead;
                // If both ports were set, the TCP count would win; the constructors only ever set
                // one.
                if (m_TcpIpPort != null)
                    BytesToRead = m_TcpIpPort.BytesToRead;
                for (int i = 0; i < BytesToRead; i++)
                {
                    bRx = 0;
                    if (m_serialPort != null)
                        bRx = (byte)m_serialPort.ReadByte();
                    if (m_TcpIpPort != null)
                        bRx = (byte)m_TcpIpPort.ReadByte();

                    switch (bRx)
                    {
                        // LF is skipped wherever it appears, so only CR marks the end of a frame.
                        case LF:                                                /* Zeilenvorschub, steht immer an zweiter Stelle  */
                            continue;

                        case CR:                                                /* Zeilenumbruch */
                            // CR ends the frame and returns at once; any bytes already counted but
                            // not yet read stay in the port for the next Receive.
                            return RxAuswertung();

                        // STX always restarts collection, so noise before it is discarded.
                        case STX:                                               /* Startcharakter */
                            cbRx = 0;                                           /* unbedingter Wiederaufsetzpunkt */
                            continue;

                        // A control byte reply is returned as a one-byte RxBinBuffer without
                        // checksum, and any partly collected hex characters are dropped.
                        case ACK:
                        case NAK:
                        case REP:
                        case NOP:
                            cbRx = 0;
                            cbRxBin = 1;
                            RxBinBuffer = new byte[] { bRx };
                            return true;

                        default:
                            // Every other byte is stored, including characters that are not hex
                            // digits; RxAuswertung rejects those later through Hex2Bin.
                            AddRxBuffer(bRx);                                       /* im sonstigen Fall ==> Daten im Buffer ablegen */
                            break;
                    }
                }
            }

            // On timeout cbRx is not reset, so a later Receive keeps appending to the same
            // characters until an STX arrives.
            return false;
        }

        /// <summary>
        /// Post-increments Offset, so callers pass one Offset through successive reads. Reading
        /// past the buffer throws IndexOutOfRangeException.
        /// </summary>
        byte GetByteFromRxBinBuffer(ref int Offset)
        {
            return RxBinBuffer[Offset++];
        }

        /// <summary>
        /// Rebuilds the value high byte first, mirroring AddWordTxBuffer: bytes 0x12 0x34 give
        /// 0x1234.
        /// </summary>
        UInt16 GetWordFromRxBinBuffer(ref int Offset)
        {
            UInt16 wValue = 0;

            wValue += GetByteFromRxBinBuffer(ref Offset);
            wValue <<= 8;
            wValue += GetByteFromRxBinBuffer(ref Offset);

            return wValue;
        }

        /// <summary>
        /// Reads four bytes big-endian, mirroring AddDWordTxBuffer.
        /// </summary>
        UInt32 GetDWordFromRxBinBuffer(ref int Offset)
        {
            UInt32 wValue = 0;

            wValue += GetByteFromRxBinBuffer(ref Offset);
            wValue <<= 8;
            wValue += GetByteFromRxBinBuffer(ref Offset);
            wValue <<= 8;
            wValue += GetByteFromRxBinBuffer(ref Offset);
            wValue <<= 8;
            wValue += GetByteFromRxBinBuffer(ref Offset);

            return wValue;
        }

        /* Shell-Kommandos ------------------------------------------------------------------------------------- */
        internal bool GwRestart()
        {
            // The restart request carries only the function byte, and the only accepted reply is a
            // single ACK byte.
            InitTxBuffer(StartbyteUpdateAktiv.StartInProgramm__StartUpdateAktiv_ReStart);
            SendTxBuffer();
            if (!Receive())
                return false;
            if (cbRxBin != 1)
                return false;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != ACK)           /* immer Die Quittigung */
                return false;

            return true;
        }

        public GwPageSize GetGwPageSize()
        {
            InitTxBuffer(StartbyteUpdateAktiv.GetPageSize);
            SendTxBuffer();
            if (!Receive())
                return null;
            // The expected 6 bytes are the response function byte, a 4-byte page size and the
            // checksum byte.
            if (cbRxBin != (sizeof(byte) + sizeof(UInt32) + sizeof(byte)))
                return null;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != StartbyteUpdateAktiv.GetPageSizeResponse)           /* immer Die Quittigung */
                return null;

            GwPageSize response = new GwPageSize();

            // Offset is 1 here, so bytes 1 to 4 become the page size; the checksum at index 5 was
            // already checked in RxAuswertung.
            response.PageSize = GetDWordFromRxBinBuffer(ref Offset);
            return response;
        }

        public GwErasedValue GetGwErasedValue()
        {
            InitTxBuffer(StartbyteUpdateAktiv.GetErasedValue);
            SendTxBuffer();
            if (!Receive())
                return null;
            // The expected 3 bytes are the response function byte, the erased value and the
            // checksum byte.
            if (cbRxBin != (sizeof(byte) + sizeof(byte) + sizeof(byte)))
                return null;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != StartbyteUpdateAktiv.GetErasedValueResponse)           /* immer Die Quittigung */
                return null;

            GwErasedValue response = new GwErasedValue();

            response.ErasedValue = GetByteFromRxBinBuffer(ref Offset);
            return response;
        }

        public bool GwFlashPageErase(UInt32 dwAddr)
        {
            InitTxBuffer(StartbyteUpdateAktiv.EraseFlashMemory);
            // The page address follows the function byte as four big-endian bytes.
            AddDWordTxBuffer(dwAddr);
            SendTxBuffer();
            if (!Receive())
                return false;
            if (cbRxBin != 1)
                return false;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != ACK)           /* immer Die Quittigung */
                return false;

            return true;
        }

        public bool GwFlashPageWrite(UInt32 dwAddr)
        {
            InitTxBuffer(StartbyteUpdateAktiv.WriteFlashMemory);
            // The write request has the same layout as the erase request: the function byte
            // followed by a 4-byte address.
            AddDWordTxBuffer(dwAddr);
            SendTxBuffer();
            if (!Receive())
                return false;
            if (cbRxBin != 1)
                return false;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != ACK)           /* immer Die Quittigung */
                return false;

            return true;
        }

        public bool GwDownloadFwStart()
        {
            InitTxBuffer(StartbyteUpdateAktiv.DownloadFirmwareStart);
            SendTxBuffer();
            if (!Receive())
                return false;
            if (cbRxBin != 1)
                return false;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != ACK)           /* immer Die Quittigung */
                return false;

            return true;
        }

        public GwChecksumme GwDownloadFwEnd()
        {
            InitTxBuffer(StartbyteUpdateAktiv.DownloadFirmwareEnd);
            SendTxBuffer();
            if (!Receive())
                return null;
            // The expected 4 bytes are the response function byte, a 2-byte checksum read
            // big-endian and the frame checksum byte.
            if (cbRxBin != (sizeof(byte) + sizeof(UInt16) + sizeof(byte)))
                return null;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != StartbyteUpdateAktiv.DownloadFirmwareEndResponse)           /* immer Die Quittigung */
                return null;

            GwChecksumme response = new GwChecksumme();

            response.Checksumme = GetWordFromRxBinBuffer(ref Offset);
            return response;
        }

        /// <summary>
        /// The request is the function byte, the 4-byte address and then the data bytes. With the
        /// 1024-byte TxBinBuffer, Data can hold at most 1019 bytes.
        /// </summary>
        public bool GwDownloadFwData(UInt32 dwAddr, byte[] Data)
        {
            InitTxBuffer(StartbyteUpdateAktiv.DownloadFirmwareData);

            AddDWordTxBuffer(dwAddr);
            foreach (byte Element in Data)
                AddByteTxBuffer(Element);

            SendTxBuffer();
            if (!Receive())
                return false;
            if (cbRxBin != 1)
                return false;

            int Offset = 0;
            if (RxBinBuffer[Offset++] != ACK)           /* immer Die Quittigung */
                return false;

            return true;
        }
    }
}
