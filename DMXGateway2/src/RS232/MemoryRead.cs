/*
 * Holds the payload of a memory-read reply. The constructor copies cbRx bytes from a
 * GatewayDatensatz through GetByte, which advances iIdx from 0. ToString shows them as
 * space-prefixed hex, e.g. bytes 1 and 171 as " 0x01 0xAB".
 */
using System;


namespace DMXGateway2.RS232
{
    /// <summary>
    /// Memory Read Datensatz
    /// -Inhalt anzeige des dynamischen Byte-Array der MemRead Anforderung
    /// </summary>
    public class MemoryRead
    {
        public byte[] Data;

        public MemoryRead(GatewayDatensatz _gwd)
        {
            Data = new byte[_gwd.cbRx];
            int iIdx = 0;
            for (int i = 0; i < Data.Length; i ++)
            {
                Data[i] = _gwd.GetByte(ref iIdx);
            }
        }

        public override string ToString()
        {
            string s = string.Empty;
            for (int i = 0; i < Data.Length; i ++)
            {
                s += string.Format(" 0x{0:X2}", Data[i]);
            }
            return s;
        }
    }
}
