/*
 * Base for fixed-size byte records: holds Data and its expected length m_cbData and reads or
 * writes typed values at byte offsets, covering bit flags, ASCII fields, hex strings,
 * little-endian words, IPv4 addresses and masks kept as a host-bit count. Data is not allocated
 * here, so a subclass must create it first.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace DMXGateway2.XPort
{
    public class XPortRecordBase
    {
        public enum BitMaske
        {
            Bit0 = 1,
            Bit1 = 2,
            Bit2 = 4,
            Bit3 = 8,
            Bit4 = 0x10,
            Bit5 = 0x20,
            Bit6 = 0x40,
            Bit7 = 0x80,
        }

        public int m_cbData;
        public byte[] Data;

        public int cbData { get { return m_cbData; } }

        /// <summary>
        /// Takes only a frame of exactly cbData plus 4 bytes, e.g. 124 for 120, and copies what
        /// follows its first four bytes; a mismatch leaves Data untouched.
        /// </summary>
        public bool Received(byte[] _Data)
        {
            if (_Data.Length != cbData + 4)
                return false;
            for (int i = 0; i < cbData; i++)
                Data[i] = _Data[i + 4];
            return true;
        }

        /// <summary>
        /// True only if every mask bit is set; errors give false.
        /// </summary>
        public bool GetBoolean(BitMaske _bitMaske, int _Offset)
        {
            try
            {
                return ((this.Data[_Offset] & (int)_bitMaske) == ((int)_bitMaske));
            }
            catch
            {
                return false;
            }
        }

        public void SetBoolean(BitMaske _bitMaske, int _Offset, bool _Value)
        {
            if (_Value)
                this.Data[_Offset] = (byte)(this.Data[_Offset] | (int)_bitMaske);
            else
                this.Data[_Offset] = (byte)(this.Data[_Offset] & ~((int)_bitMaske));
        }

        /// <summary>
        /// The last byte is kept for the terminator, so sizes below 2 give an empty string.
        /// </summary>
        public string GetASCIIZ(int _Offset, int _Size)
        {
            int cbText = _Size - 1;
            if (cbText < 1)
                return "";
            return GetASCII(_Offset, cbText);
        }

        /// <summary>
        /// Any failure, such as reading past Data, yields an empty string.
        /// </summary>
        public string GetASCII(int _Offset, int _Size)
        {
            try
            {
                byte[] bytes = new byte[_Size];

                for (int i = 0; i < _Size; i++)
                    bytes[i] = Data[_Offset + i];
                return System.Text.Encoding.ASCII.GetString(bytes);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Writes _Size - 1 padded characters, then a zero in the last byte.
        /// </summary>
        public void SetASCIIZ(int _Offset, int _Size, string _sValue)
        {
            int cbText = _Size - 1;
            if (cbText < 1)
                return;
            SetASCII(_Offset, cbText, _sValue);
            Data[_Offset + cbText] = 0;
        }


        /// <summary>
        /// Truncates or zero-pads to _Size bytes; exceptions are swallowed, leaving earlier bytes
        /// written.
        /// </summary>
        public void SetASCII(int _Offset, int _Size, string _sValue)
        {
            try
            {
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(_sValue);
                for (int i = 0; i < _Size; i++)
                {
                    if (i < bytes.Length)
                        Data[_Offset + i] = bytes[i];
                    else
                        Data[_Offset + i] = 0x00;
                }
            }
            catch { }
        }

        /// <summary>
        /// E.g. 0x0A, 0xFF gives 0AFF.
        /// </summary>
        public string GetHexadezimal(int _Offset, int _Size)
        {
            string sDummy = "";
            for (int i = 0; i < _Size; i++)
                sDummy += string.Format("{0:X2}", Data[_Offset + i]);
            return sDummy;
        }

        /// <summary>
        /// Rejects odd lengths and more than two digits per byte, zero-fills the field, then parses
        /// pairs from its start: with _Size 3, 0AFF gives 0A FF 00. A bad digit returns false with
        /// the field already cleared.
        /// </summary>
        public bool SetHexadezimal(int _Offset, int _Size, string _Value)
        {
            if (_Value.Length > (_Size * 2))
                return false;
            if ((_Value.Length & 0x01) == 0x01)
                return false;
            int cbData = _Value.Length / 2;
            try
            {
                for (int i = 0; i < _Size; i++)
                    Data[_Offset + i] = 0;
                for (int i = 0; i < cbData; i++)
                {
                    Data[_Offset + i] = Convert.ToByte(_Value.Substring(i + i, 2), 16);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Little-endian: 0x10, 0x27 at _Offset reads as 0x2710, i.e. 10000.
        /// </summary>
        public UInt16 GetWORD(int _Offset)
        {
            int iDummy = Data[_Offset + 1];
            iDummy <<= 8;
            iDummy += Data[_Offset];
            return (UInt16)iDummy;
        }

        /// <summary>
        /// Writes the low byte first, matching GetWORD.
        /// </summary>
        public void SetWORD(int _Offset, UInt16 _WORD)
        {
            byte b0 = (byte)(_WORD >> 8 & 0xff);
            byte b1 = (byte)(_WORD & 0xff);
            Data[_Offset] = b1;
            Data[_Offset+1] = b0;
        }

        public IPAddress GetIPAddress(int _Offset)
        {
            byte[] ipb = new byte[4];
            for (int i = 0; i < 4; i++)
                ipb[i] = Data[_Offset + i];
            IPAddress ip = new IPAddress(ipb);
            return ip;
        }

        /// <summary>
        /// Copies the first four address bytes; a null address yields false.
        /// </summary>
        public bool SetIPAddress(int _Offset, IPAddress _Value)
        {
            try
            {
                byte[] x = _Value.GetAddressBytes();
                for (int i = 0; i < 4; i++)
                    Data[_Offset + i] = x[i];
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Shifts all ones left by the stored host-bit count: 8 gives 255.255.255.0.
        /// </summary>
        public IPAddress GetIPMask(int _Offset)
        {
            byte Maske = Data[_Offset];
            UInt32 iMask = UInt32.MaxValue;
            iMask <<= Maske;
            byte[] x = new byte[4];
            x[0] = (byte)(iMask >> 24);
            x[1] = (byte)(iMask >> 16);
            x[2] = (byte)(iMask >> 8);
            x[3] = (byte)(iMask >> 0);
            IPAddress ip = new IPAddress(x);
            return ip;
        }

        public void SetIPMask(int _Offset, IPAddress _Value)
        {
            byte Maske = 0;
            byte[] x = _Value.GetAddressBytes();
            bool Gefunden = false;
            for (int iByte = 3; iByte >= 0; iByte--)
            {
                byte iBitCount = 0x01;
                for (int iBit = 0; iBit < 8; iBit++)
                {
                    if ((x[iByte] & iBitCount) == 0)
                        Maske++;
                    else
                    {
                        Gefunden = true;
                        break;
                    }
                    if (Gefunden)
                        break;
                    iBitCount <<= 1;
                }
            }
            Data[_Offset] = Maske;
        }
    }
}
