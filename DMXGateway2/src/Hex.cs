using System;

namespace DMXGateway2
{
    /// <summary>
    /// Steuerzeichen und Hex-Umwandlungen des Gateway-Protokolls (RxBuffer, TxBuffer, Anzeigen).
    /// </summary>
    public static class Hex
    {
        public const char STX = ASCII.STX;
        public const char ACK = ASCII.ACK;
        public const char NAK = ASCII.NAK;
        public const char CR = ASCII.CR;

        /// <summary>
        /// Zeichen als lesbarer Text: ACK, NAK, sonst hexadezimal, z.B. "0x18".
        /// </summary>
        public static string CharToString(char _cData)
        {
            switch (_cData)
            {
                case ACK:
                    return "ACK";
                case NAK:
                    return "NAK";
            }
            return string.Format("0x{0:X2}", (int)_cData);
        }

        /// <summary>
        /// Zwei Hex-Ziffern als Byte, z.B. "8A" -> 0x8A. Wirft bei einem Zeichen, das keine
        /// Hex-Ziffer ist.
        /// </summary>
        public static byte HexToByte(string _sHex)
        {
            return Convert.ToByte(_sHex, 16);
        }

        /// <summary>
        /// Hex-Dump der ersten _cbData Bytes, beschriftet ab Adresse _wAddrStart.
        /// </summary>
        public static string Dump(ref byte[] _Data, int _cbData, UInt16 _wAddrStart)
        {
            byte[] data = new byte[_cbData];
            Array.Copy(_Data, data, _cbData);
            return HelperMem.Dump(data, null, _wAddrStart);
        }
    }
}
