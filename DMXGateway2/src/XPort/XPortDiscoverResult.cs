/*
 * Event arguments that report a discovery run: the list of XPortData entries found, whether the
 * run succeeded, and a message text.
 */
using System;
using System.Collections.Generic;


namespace DMXGateway2.XPort
{
    //----------------------------------------------------------
    public class XPortDiscoverResult : EventArgs
    {
        public List<XPortData> Liste;

        public bool IsOk;
        public string Message;

        public XPortDiscoverResult(List<XPortData> _Liste, bool _fOk, string _sMessage) {
            this.Liste = _Liste;
            this.IsOk = _fOk;
            this.Message = _sMessage;
        }
    }
}
