/*
 * Event data naming which XPort record was read; XPortRecordReadWrite raises it after storing the
 * reply in that record's object.
 */
using System;

namespace DMXGateway2.XPort
{
    internal class XPortRecordReceived : EventArgs
    {
        // Ankommende Records

        public XPortRecord Record;

        /// <summary>
        /// Konstructor
        /// </summary>
        /// <param name="_XPortRecord"></param>
        public XPortRecordReceived(XPortRecord _XPortRecord)
        {
            Record = _XPortRecord;
        }

    }
}
