/*
 * Holds a middle group as a raw 16-bit address Value and a name, ordered by Value and shown as
 * main/middle with a dash for the sub part.
 */
using System;

namespace KNXBasics {
	//
	//	Mittelgruppen
	//
	public class MiddleGroup : System.IComparable
	{
		public const ushort MASKE = 0x7f00;
		public const int	SHIFT = 8;

		public ushort	Value;
		public string	Name;

		public MiddleGroup()
		{
			Value = 0;
			Name = string.Empty;
		}

		public MiddleGroup(MiddleGroup _MiddleGroup)
		{
			// A null source leaves Name null and Value zero.
			if (null == _MiddleGroup)
				return;
			Name = _MiddleGroup.Name;
			Value = _MiddleGroup.Value;
		}

        public MiddleGroup(string _Name, ushort _Value)
		{
			Name = _Name;
			Value = _Value;
		}

		public string AddrToString()
		{
			return AddrToString(Value);
		}

		public static string AddrToString(ushort _Addr)
		{
			ushort Upper, Middle, Sub;

			// The three-part split runs on the full value and Sub is dropped, e.g. parts 1, 2 and
			// 3 print as "1/2/-".
			GroupAddrs.SplitSubgroupValue(_Addr, out Upper, out Middle, out Sub);
			return string.Format("{0}/{1}/-", Upper, Middle);
		}

		public int CompareTo(object _obj)
		{
			if (_obj is MiddleGroup) {
				MiddleGroup MiddleGr = (MiddleGroup)_obj;
				return Value.CompareTo(MiddleGr.Value);
			}
			else {
				throw new System.ArgumentException("object is not a 'MiddleGroup'");
			}
		}

		public override string ToString()
		{
			return string.Format("({0}) '{1}'", AddrToString(), Name);
		}
	}
}
