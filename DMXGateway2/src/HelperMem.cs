using System;
using System.Text;

namespace DMXGateway2
{
    /// <summary>
    /// Hex-Dumps von Speicherinhalten für das Log: je Zeile Adresse und 16 Bytes.
    /// </summary>
    public static class HelperMem
    {
        /// <summary>
        /// Alle Bytes ab Adresse 0.
        /// </summary>
        public static string Dump(byte[] _Data)
        {
            return Dump(_Data, null, 0);
        }

        /// <summary>
        /// Bytes ab Adresse _dwAddrStart; ist _Patch gegeben, stehen ungesetzte Bytes als "--".
        /// </summary>
        public static string Dump(byte[] _Data, bool[] _Patch, UInt32 _dwAddrStart)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _Data.Length; i += 16)
            {
                sb.AppendFormat("{0:X8}:", _dwAddrStart + (UInt32)i);
                for (int j = i; (j < i + 16) && (j < _Data.Length); j++)
                {
                    if ((_Patch == null) || _Patch[j])
                        sb.AppendFormat(" {0:X2}", _Data[j]);
                    else
                        sb.Append(" --");
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
