/*
 * Holds a major and a minor version byte and converts them to and from text made of two hex
 * numbers joined by a dot.
 */
using System;

namespace DMXGateway2.XPort
{
    public class XPortVersion
    {
        public byte Major = 0;
        public byte Minor = 0;

        public XPortVersion()
        {
            this.Major = 0;
            this.Minor = 0;
        }

        public XPortVersion(byte _Major, byte _Minor)
        {
            this.Major = _Major;
            this.Minor = _Minor;
        }

        public override string ToString()
        {
            // Major is written in hex without padding, minor as two hex digits. Major 1 and Minor
            // 5 give "1.05"; 0x1A and 0x0F give "1A.0F".
            return String.Format("{0:X}.{1:X2}", Major, Minor);
        }


        public static XPortVersion Parse(string sData)
        {
            XPortVersion version = new XPortVersion();
            // Any failure returns 0.00: a part count other than two, a null string, non-hex text
            // or a part above FF. Both parts are converted before either field is set, so a bad
            // minor also leaves the major at 0.
            try
            {
                string[] sVers = sData.Split('.');
                if (sVers.Length != 2)
                {
                    return version;
                }
                byte bMajor = Convert.ToByte(sVers[0], 16);
                byte bMinor = Convert.ToByte(sVers[1], 16);
                version.Major = bMajor;
                version.Minor = bMinor;
            }
            catch
            {
            }
            return version;
        }

    }
}
