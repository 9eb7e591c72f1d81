/*
 * Parses an XPort reply datagram into a MAC address, a version and a two-character ID. Fields not
 * read from the data keep the values set by Init().
 */
using System;
using System.Net;
using DMXGateway2.RS232;
using DMXGateway2.IP;

namespace DMXGateway2.XPort
{
    //############################################################################
    // xPort Antwortdatensatz
    // Antwort: 4 Header 2 Version 2 ID ... 6 Hardware Adresse (ab Byte 24)
    //————— Antwort Header 000000F7 —————

    public class XPortData
    {
        public IPAddress IPAddr;
        public MAC MAC;
        public XPortVersion Version;
        public string ID;
        public ushort OwnIPPort; /*!< eig. IP Port */

        public XPortData()
        {
            Init();
        }

        public XPortData(byte[] Data)
        {
            Init(Data);
        }

        private void Init()
        {
            IPAddr = new IPAddress(0);
            MAC = new MAC();
            Version = new XPortVersion();
            ID = "--";
            OwnIPPort = 0;
        }

        public bool Init(byte[] Data)
        {
            Init();

            // Only arrays of at least 30 bytes that start with 00 00 00 F7 are accepted; Init()
            // runs first, so a rejected array leaves the defaults.
            if (Data.Length < 30) return false;
            if (Data[0] != 0x00) return false;
            if (Data[1] != 0x00) return false;
            if (Data[2] != 0x00) return false;
            if (Data[3] != 0xf7) return false;

            byte[] MACData = new byte[6];
            // The MAC comes from bytes 24 to 29, the version from bytes 7 and 6 in that order, and
            // the ID from bytes 8 and 9 as characters.
            for (int i = 0; i < 6; ++i)
                MACData[i] = Data[i + 24];
            MAC.Data = MACData;

            Version = new XPortVersion(Data[7], Data[6]);

            ID = ((char)Data[8]).ToString() + ((char)Data[9]).ToString();

            return true;
        }

        public override String ToString()
        {
            return String.Format("IP={0} MAC={1}", IPAddr.ToString(), MAC.ToString());
        }

    }

}
