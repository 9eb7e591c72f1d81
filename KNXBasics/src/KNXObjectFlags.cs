/*
 * Holds a KNX object's six communication flags; new instances and Clear share one set of defaults,
 * and Clone gives an independent copy.
 */
namespace KNXBasics
{
    public class KNXObjectFlags
    {
        public KNXObjectFlags()
        {
            Clear();
        }

        public bool Communication;
        public bool Read;
        public bool Write;
        public bool Transmit;
        public bool Update;
        public bool ReadOnInit;

        /// <summary>
        /// The flags are plain bools copied into a new instance, so later changes to the copy or
        /// the source never affect the other.
        /// </summary>
        public KNXObjectFlags Clone()
        {
            KNXObjectFlags ret = new KNXObjectFlags();
            ret.Communication = Communication;
            ret.Read = Read;
            ret.ReadOnInit = ReadOnInit;
            ret.Transmit = Transmit;
            ret.Update = Update;
            ret.Write = Write;
            return ret;
        }

        public void Clear()
        {
            Communication = true;
            Read = false;
            Write = true;
            Transmit = true;
            Update = true;
            ReadOnInit = false;
        }

    }
}
