/*
 * Pairs a KNXObjectType with a display name looked up under the "KNXObjectType" section, so list
 * controls can show translated text.
 */
using System;
using KNXBasics;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.KNX
{
	public class KNXObjectTypeForEdit
	{
		public KNXObjectType Type;
		public string Name;

		public KNXObjectTypeForEdit(DMX2Sprache _Sprache, KNXObjectType _Type)
		{
			Type = _Type;
			Name = _Sprache.TranslateText("KNXObjectType", Type.ToString());
		}

		public override string ToString()
		{
			// A null or empty translation falls back to the raw enum name.
			if (String.IsNullOrEmpty(Name))
				return Type.ToString();
			else
				return Name;
		}
	}
}
