/*
 * Event arguments for KNX events: one carries a single KNXObject, and the other carries a raw
 * 16-bit group-address value together with a KNXObject.
 */
using System;

using KNXBasics;

namespace DMXGateway2.DMX
{
    //----------------------------------------------------------
    public class KNXObjectArgs : EventArgs
    {
        public KNXObject knxObject;

        public KNXObjectArgs(KNXObject _knxObject)
        {
            this.knxObject = _knxObject;
        }
    }

    //----------------------------------------------------------
    public class GrpAddrUnrefArgs : EventArgs
    {
        /// <summary>
        /// The group address is carried as a bare ushort, not as a group-address object.
        /// </summary>
        public ushort gaValue;
        public KNXObject knxObject;

        public GrpAddrUnrefArgs(ushort _gaValue, KNXObject _knxObject)
        {
            this.gaValue = _gaValue;
            this.knxObject = _knxObject;
        }
    }
}
