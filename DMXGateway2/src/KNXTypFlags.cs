/*
 * Interprets one flags byte of a KNX communication object: each of the low six bits maps to its
 * own boolean property, the top two bits choose the object type, and buildKNXObject copies all of
 * these into a new KNXObject.
 */
using System;
using KNXBasics;

namespace DMXGateway2
{
	/// <summary>
	/// Define a KNXTypflags struct, including the corresponding KNXObject.
	/// </summary>
	public class KNXTypFlags
	{
		/// <summary>
		/// The original flags value as byte.
		/// </summary>
		public byte Value;

		public bool	Update {
			get { return !((Value & 0x20) == 0); }
		}

		public bool Communication {
			get { return !((Value & 0x10) == 0); }
		}
		
		public bool Read {
			get { return !((Value & 0x08) == 0); }
		}

		public bool Write {
			get { return !((Value & 0x04) == 0); }
		}

		public bool Transmit {
			get { return !((Value & 0x02) == 0); }
		}

		public bool ReadOnInit {
			get { return !((Value & 0x01) == 0); }
		}

		/// <summary>
		/// Only the bits 0xC0 decide the type; for example, Value 0x4C masks to 0x40 and gives
		/// Dimmer, while its 0x08 and 0x04 bits make Read and Write true.
		/// </summary>
		public KNXObjectType Type {
			get 
			{ 
				switch (Value & 0xC0)
				{
					case 0x00:
						return KNXObjectType.Schalter;
					case 0x40:
						return KNXObjectType.Dimmer;
					case 0x80:
						return KNXObjectType.Wert;
					case 0xC0:
						return KNXObjectType.Master;
					default:
						return KNXObjectType.undefined;
				}
			}
		}

		public KNXTypFlags(byte _Value) {Value = _Value;}

		public KNXTypFlags() : this(0) {}

		/// <summary>
		/// Each call creates a new KNXObject whose type and flags reflect Value as it is at the
		/// moment of the call.
		/// </summary>
		public KNXObject buildKNXObject(int _ObjectNr)
		{
			KNXObject knxObject = new KNXObject();
			knxObject.ObjectNr = _ObjectNr;
			knxObject.Type = this.Type;
			knxObject.Flags.Communication = this.Communication;
			knxObject.Flags.Read = this.Read;
			knxObject.Flags.ReadOnInit = this.ReadOnInit;
			knxObject.Flags.Transmit = this.Transmit;
			knxObject.Flags.Update = this.Update;
			knxObject.Flags.Write = this.Write;
			return knxObject;
		}
	}
}
