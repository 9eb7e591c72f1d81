/*
 * Holds a 16-bit group address value with a sender flag; the constructor zeroes both, and Clone
 * returns an independent copy of both fields.
 */
using System;

namespace DMXGateway2.KNX
{
    public class KNXGrpAddrRef
    {
        public UInt16 Value;
        public bool IsSender;

        public KNXGrpAddrRef()
        {
            Clear();
        }
        private void Clear()
        {
            Value = 0;
            IsSender = false;
        }

        public KNXGrpAddrRef Clone()
        {
            KNXGrpAddrRef Result = new KNXGrpAddrRef();
            Result.Value = Value;
            Result.IsSender = IsSender;
            return Result;
        }
    }
}
