/*
 * Holds a 126-byte record whose bytes 102 to 109 carry an ASCII DHCP name. The constructor sets
 * m_cbData to the record size before it allocates Data through cbData. DHCPName reads and writes
 * that fixed 8-byte window of Data directly.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace DMXGateway2.XPort
{
    public class XPortRecord03 : XPortRecordBase
    {
        const int RecordSize = 126;

        //////////////////////////////////////////////////////////
        public const int offsetDHCPName = 102;
        public const int constSizeOfDHCPName = 8;
        //////////////////////////////////////////////////////////

        /// <summary>
        /// Get/Set Device-Name for DHCP, only for debugging.<br/>
        /// Default: empty<br/>
        /// </summary>
        public string DHCPName
        {
            get
            {
                // Array, um die Ascii-Zeichen herauszufischen.
                // Muss mit null-Zeichen enden
                byte[] acTmp = new byte[constSizeOfDHCPName];
                int i;
                for (i = 0; i < acTmp.Length; i++)
                {
                    acTmp[i] = Data[XPortRecord03.offsetDHCPName + i];
                }
                // All 8 bytes are decoded, so zero padding comes back as null characters. For
                // example, "ABC" reads back as ABC followed by five '\0'.
                string sRetVal = System.Text.Encoding.ASCII.GetString(acTmp);
                return sRetVal;
            }
            set
            {
                /// Encode the string-value to a byte array with ASCII-charactires
                byte[] abTmp = System.Text.Encoding.ASCII.GetBytes(value);
                for (int cTmp = 0; cTmp < XPortRecord03.constSizeOfDHCPName; cTmp++)
                {
                    // Names longer than 8 bytes are cut at 8. Shorter names are padded with zeros,
                    // so no characters from an earlier, longer name remain.
                    if (cTmp < abTmp.Length)
                    {
                        Data[XPort.XPortRecord03.offsetDHCPName + cTmp] =
                        abTmp[cTmp];
                    }
                    else
                    {
                        Data[XPort.XPortRecord03.offsetDHCPName + cTmp] = 0;
                    }
                }
            }
        }

        public XPortRecord03()
        {
            m_cbData = RecordSize;
            Data = new byte[cbData];
        }
    }
}
