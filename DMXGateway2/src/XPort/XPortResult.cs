using System;

namespace DMXGateway2.XPort
{
    //----------------------------------------------------------
    public class XPortResult : EventArgs
    {
        /// <summary>
        /// Die ganze Antwort des XPorts samt 4-Byte-Header; null, wenn keine Antwort kam.
        /// </summary>
        public byte[] Data;

        /// <summary>
        /// false: keine Antwort (Timeout) oder Fehler beim Senden.
        /// </summary>
        public bool IsOk;

        public XPortResult(byte[] _Data, bool _fOk)
        {
            this.Data = _Data;
            this.IsOk = _fOk;
        }
    }
}
