/*
 * Carries no data; raised when a configuration reply is not OK.
 */
using System;

namespace DMXGateway2.XPort
{
    internal class XPortTransferError : EventArgs
    {
        public XPortTransferError()
        {
        }
    }
}
