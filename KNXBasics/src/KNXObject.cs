/*
 * Describes a KNX communication object by its type, flag set, priority, name and object number,
 * with -1 as the number while unset. Clear resets it to that unset state, and Clone copies it
 * field by field, taking Flags from Flags.Clone rather than sharing the same reference. The Build
 * methods turn type, flags and priority into short display strings, taking the labels from
 * caller-supplied arrays indexed in a fixed order.
 */
using System;

namespace KNXBasics {
	public class KNXObject
	{
		public KNXObjectType	Type;
		public KNXObjectFlags	Flags;
		public KNXPriority		Priority;
		public string			Name;
		public int				ObjectNr;

		public KNXObject()
		{
			// Flags must exist before Clear runs, since Clear calls Flags.Clear and would
			// otherwise hit a null reference.
			Flags = new KNXObjectFlags();
			Clear();
		}

		public KNXObject Clone()
		{
			KNXObject New = new KNXObject();
			New.Name =		Name;
			New.ObjectNr =	ObjectNr;
			New.Type =		Type;
			New.Priority =	Priority;
			New.Flags =		Flags.Clone();
			return New;
		}

		public void Clear()
		{
			Type = KNXObjectType.undefined;
			Priority = KNXPriority.Low;
			Name = string.Empty;
			ObjectNr = -1;
			Flags.Clear();
		}

		public override string ToString()
		{
			return Name;
		}

		public string ForTreeView(string[] _FlagName, string[] _PriorityName)
		{
			// Only the type name goes into the result, but both builders still index their arrays,
			// so _FlagName needs six entries of two or more characters and _PriorityName an entry
			// for the current Priority.
			string Tstr = BuildTypeName();
			string Fstr = BuildFlagName(_FlagName);
			string Pstr = BuildPriorityName(_PriorityName);

			string Str = string.Format("{0}", Tstr);
			return Str;
		}

		public string BuildTypeName()
		{
			string Str = string.Empty;

			switch (Type) {
			case KNXObjectType.undefined:
				Str = "? Bit"; break;
			case KNXObjectType.Schalter:
				Str = "1 Bit"; break;
			case KNXObjectType.Dimmer:
				Str = "4 Bit"; break;
			case KNXObjectType.Wert:
				Str = "1 Byte"; break;
			case KNXObjectType.Master:
				Str = "1 Byte"; break;
			default:
				Str = "!?!?!"; break;
			}

			return Str;
		}

		public string BuildFlagName(string[] _FlagName)
		{
			// Kurzform fuer Flags bilden
			int IdReadOnInit	= 0;
			int IdTransmit		= 1;
			int IdWrite			= 2;
			int IdRead			= 3;
			int IdCommunication = 4;
			int IdUpdate		= 5;
			string Str = string.Empty;

			// Letters appear in the order Communication, Read, Write, Transmit, Update, ReadOnInit
			// rather than in index order, one character per flag, so the result is six characters
			// long.
			Str +=	BuildFlagKennung(Flags.Communication,	_FlagName[IdCommunication]);
			Str +=	BuildFlagKennung(Flags.Read,			_FlagName[IdRead]);
			Str +=	BuildFlagKennung(Flags.Write,			_FlagName[IdWrite]);
			Str +=	BuildFlagKennung(Flags.Transmit,		_FlagName[IdTransmit]);
			Str +=	BuildFlagKennung(Flags.Update,			_FlagName[IdUpdate]);
			Str +=	BuildFlagKennung(Flags.ReadOnInit,		_FlagName[IdReadOnInit]);

			return Str;
		}

		/// <summary>
		/// Each label holds the set form in its first character and the clear form in its second,
		/// e.g. "Xy" yields "X" when set and "y" when clear.
		/// </summary>
		private string BuildFlagKennung(bool _Flag, string _Name)
		{
			if (_Flag) {
				return _Name.Substring(0, 1);
			}
			else {
				return _Name.Substring(1, 1);
			}
		}

		public string BuildPriorityName(string[] _PriorityName)
		{
			// Index 0 is the fallback for undefined and any unlisted Priority.
			string Str = _PriorityName[0];

			switch (Priority) {
			case KNXPriority.undefined:	Str = _PriorityName[0];	break;
			case KNXPriority.Low:		Str = _PriorityName[1];	break;
			case KNXPriority.Hight:		Str = _PriorityName[2];	break;
			case KNXPriority.Alarm:		Str = _PriorityName[3];	break;
			case KNXPriority.System:	Str = _PriorityName[4];	break;
			}

			return Str;
		}
	}
}
