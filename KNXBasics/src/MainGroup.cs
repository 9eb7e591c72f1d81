using System;

namespace KNXBasics
{
    public class MainGroup : System.IComparable
    {
        /// <summary>
        /// Keeps bits 11 to 14 (0x7800), so the main group number ranges from 0 to 15 after
        /// shifting right by SHIFT.
        /// </summary>
        public const ushort MASKE = 0b_01111_000_00000000;
        public const int SHIFT = 11;

        private ushort m_Value;
        public String Name;

        public ushort Value
        {
            get { return m_Value; }
            // The setter drops all other bits. For example, 0x0C05 & 0x7800 = 0x0800, which
            // AddrToString shows as "1/-/-".
            set { m_Value = (ushort)(value & MASKE); }
        }

        public MainGroup()
        {
            Name = String.Empty;
            Value = 0;  //erzeugt 0/0/0
        }

        public MainGroup(MainGroup _MainGroup)
        {
            // On null input, Value stays 0 and Name is left null rather than empty.
            if(_MainGroup == null)
                return;

            Name = _MainGroup.Name;
            Value = _MainGroup.Value;
        }

        public MainGroup(String _Name, ushort _Value)
        {
            Name = _Name;
            Value = _Value;
        }

        public String AddrToString()
        {
            return String.Format("{0}/-/-", Value >> SHIFT);
        }

        public String AddrToString(bool _Is2Stufig)
        {
            return AddrToString(_Is2Stufig, Value);
        }

        /// <summary>
        /// Shifts without masking, so a raw address with bit 15 set gives a number above 15. The
        /// flag picks the two-level "x/-" form or the three-level "x/-/-" form.
        /// </summary>
        public static String AddrToString(Boolean _Is2Stufig, ushort _Addr)
        {
            if (_Is2Stufig)
            {
                return String.Format("{0}/-", _Addr >> SHIFT);
            }
            return String.Format("{0}/-/-", _Addr >> SHIFT);
        }

        /// <summary>
        /// Orders by the masked Value only and ignores Name. Null or any other type throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object _obj)
        {
            if (_obj is MainGroup)
            {
                MainGroup e = (MainGroup)_obj;
                return this.Value.CompareTo(e.Value);
            }
            throw new ArgumentException("object is not a 'MainGroup'");
        }

        public override String ToString()
        {
            // Always uses the three-level form.
            return String.Format("({0}) '{1}'", this.AddrToString(), Name);
        }

        public String ToString(bool _Is2Stufig)
        {
            return String.Format("({0}) '{1}'", this.AddrToString(_Is2Stufig), Name);
        }
    }
}
