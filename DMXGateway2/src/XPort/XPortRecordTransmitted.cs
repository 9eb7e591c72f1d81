/*
 * Event data naming the record whose write was answered, also Record00 when a 0xFB reply carries
 * 0x01 in its second byte.
 */
using System;

namespace DMXGateway2.XPort
{
    internal class XPortRecordTransmitted : EventArgs
    {
        // Ausgehende Records.

        public XPortRecord Record;

        /// <summary>
        /// Konstructor
        /// </summary>
        /// <param name="_XPortRecord"></param>
        public XPortRecordTransmitted(XPortRecord _XPortRecord)
        {
            Record = _XPortRecord;
        }

    }
}
