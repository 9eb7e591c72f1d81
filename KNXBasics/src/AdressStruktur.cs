/*
 * Models KNX group addresses at the lowest level, along with the event arguments passed around a
 * group tree. SubGroup holds a raw 16-bit address Value with a name and object type. It orders
 * itself by Value so lists of it can be sorted, and it renders the address as two- or three-part
 * text by handing Value to GroupAddrs.SplitSubgroupValue. The remaining classes are EventArgs that
 * each carry one main, middle or sub group, a display flag, an import result or nothing, for
 * building the tree and for selecting, editing, adding and removing groups.
 */
using System;

namespace KNXBasics {
	//
	//	UntergruppenAdressen
	//
	public class SubGroup : System.IComparable
	{
		/// <summary>
		/// MASKE 0x7FFF covers the low fifteen bits and SHIFT 0 means no shifting; INVALID marks an
		/// unset address and is what the default constructor stores.
		/// </summary>
		public const ushort MASKE = 0x7FFF;
		public const int	SHIFT = 0;
		public const ushort INVALID = 0;

		public ushort		Value;
		public string		Name;
		public KNXObjectType Type;

		public SubGroup()
		{
			Value = SubGroup.INVALID;
			Name = string.Empty;
			Type = KNXObjectType.undefined;
		}

		public SubGroup(SubGroup _SubGroup)
		{
			// A null source leaves Name null and Value zero instead of throwing.
			if (_SubGroup == null)
				return;

			Name = _SubGroup.Name;
			Value = _SubGroup.Value;
			Type = _SubGroup.Type;
		}

		public SubGroup(string _Name, ushort _Value)
		{
			Name = _Name;
			Value = _Value;
			Type = KNXObjectType.undefined;
		}

		public SubGroup(string _Name, ushort _Value, KNXObjectType _Type)
		{
			Name = _Name;
			Value = _Value;
			Type = _Type;
		}

		/// <summary>
		/// Orders by raw Value only, so two entries with different names but the same address
		/// compare equal; anything that is not a SubGroup, including null, throws
		/// ArgumentException.
		/// </summary>
		public int CompareTo(object _obj)
		{
			if (_obj is SubGroup) {
				SubGroup SubGr = (SubGroup)_obj;
				return Value.CompareTo(SubGr.Value);
			}
			else {
				throw new System.ArgumentException("object is not a 'SubGroup'");
			}
		}

		/// <summary>
		/// _Is2Stufig picks the two-part split (Upper/Sub) over the three-part one
		/// (Upper/Middle/Sub); how Value is divided is left to GroupAddrs.
		/// </summary>
		public string AddrToString(bool _Is2Stufig)
		{
			if (_Is2Stufig) {
				ushort Upper, Sub;

				GroupAddrs.SplitSubgroupValue(Value, out Upper, out Sub);
				return string.Format("{0}/{1}", Upper, Sub);
			}
			else {
				ushort Upper, Middle, Sub;

				GroupAddrs.SplitSubgroupValue(Value, out Upper, out Middle, out Sub);
				return string.Format("{0}/{1}/{2}", Upper, Middle, Sub);
			}
		}

		public static string TypeToString(KNXObjectType _Type)
		{
			switch (_Type) {
			case KNXObjectType.Schalter:
				return "1 Bit";
			case KNXObjectType.Wert:
				return "1 Byte";
			case KNXObjectType.Dimmer:
				return "4 Bit";
			case KNXObjectType.Master:
				return "Master";

			// undefined and any unlisted value fall out of the switch to "???".
			case KNXObjectType.undefined:
			default:
				break;
			}

			return "???";
		}

		public string TypeToString()
		{
			return TypeToString(Type);
		}

		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>
		/// Passes false for _IsTx, so both ToString() and this overload give the parenthesised
		/// form, e.g. "(1/2/3) 'Name'" when the split yields 1, 2 and 3.
		/// </summary>
		public string ToString(bool _Is2Stufig)
		{
			return ToString(false, _Is2Stufig);
		}

		public string ToString(bool _IsTx, bool _Is2Stufig)
		{
			// With _IsTx set the address is printed without parentheses.
			if (_IsTx) {
				return string.Format("{0} '{1}'", AddrToString(_Is2Stufig), Name);
			}
			else {
				return string.Format("({0}) '{1}'", AddrToString(_Is2Stufig), Name);
			}
		}
	}

	//
	//	TreeView Events
	//
	public class BuildNewTreeArgs : EventArgs
	{
		public object Group;

		public BuildNewTreeArgs(object _Group)
		{
			Group = _Group;
		}
	}

	public class ChangeMainGroupArgs : EventArgs
	{
		public MainGroup Group;

		public ChangeMainGroupArgs(MainGroup _Group)
		{
			Group = _Group;
		}
	}

	public class ChangeMiddleGroupArgs : EventArgs
	{
		public MiddleGroup Group;

		public ChangeMiddleGroupArgs(MiddleGroup _Group)
		{
			Group = _Group;
		}
	}

	public class ChangeSubGroupArgs : EventArgs
	{
		public SubGroup Group;

		public ChangeSubGroupArgs(SubGroup _Group)
		{
			Group = _Group;
		}
	}

	public class SelectRootArgs : EventArgs
	{
		public SelectRootArgs()
		{ }
	}

	public class SelectMainGroupArgs : EventArgs
	{
		public MainGroup	Group;

		public SelectMainGroupArgs(MainGroup _Group)
		{
			Group = _Group;
		}
	}

	public class SelectMiddleGroupArgs : EventArgs
	{
		public MiddleGroup Group;

		public SelectMiddleGroupArgs(MiddleGroup _Group)
		{
			Group = _Group;
		}
	}

	public class SelectSubGroupArgs : EventArgs
	{
		public SubGroup Group;

		public SelectSubGroupArgs(SubGroup _Group)
		{
			Group = _Group;
		}
	}

	public class EditSubGroupArgs : EventArgs
	{
		public SubGroup Group;

		public EditSubGroupArgs(SubGroup _Group)
		{
			Group = _Group;
		}
	}

	public class ChangeAnzeigeArgs : EventArgs
	{
		public bool Is2Stufig;

		public ChangeAnzeigeArgs(bool _Is2Stufig)
		{
			Is2Stufig = _Is2Stufig;
		}
	}

	public class ImportArgs : EventArgs
	{
		public bool Result;

		public ImportArgs(bool _Result)
		{
			Result = _Result;
		}
	}

	public class AddMaingroupArgs : EventArgs
	{
		public MainGroup Group;

		public AddMaingroupArgs(MainGroup group)
		{
			Group = group;
		}
	}

	public class AddMiddlegroupArgs : EventArgs
	{
		public MiddleGroup Group;
		
		public AddMiddlegroupArgs(MiddleGroup group)
		{
			Group = group;
		}
	}

	public class AddSubgroupArgs : EventArgs
	{
		public SubGroup Group;
		
		public AddSubgroupArgs(SubGroup group)
		{
			Group = group;
		}
	}

	public class RemoveMaingroupArgs : EventArgs
	{
		public MainGroup Group;

		public RemoveMaingroupArgs(MainGroup group)
		{
			Group = group;
		}
	}

	public class RemoveMiddlegroupArgs : EventArgs
	{
		public MiddleGroup Group;

		public RemoveMiddlegroupArgs(MiddleGroup group)
		{
			Group = group;
		}
	}

	public class RemoveSubgroupArgs : EventArgs
	{
		public SubGroup Group;

		public RemoveSubgroupArgs(SubGroup group)
		{
			Group = group;
		}

	}
}
