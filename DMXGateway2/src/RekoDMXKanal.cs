/*
 * Holds a DMX channel number with its KNX object and group address references; the constructor
 * makes both non-null.
 */
using System.Collections.Generic;

using KNXBasics;
using DMXGateway2.KNX;

namespace DMXGateway2
{
	public class RekoDMXKanal
	{
		public int KanalNr;
		public KNXObject knxObject;
		public System.Collections.Generic.List<KNXGrpAddrRef> liGrpRefs;

		public RekoDMXKanal()
		{
			knxObject = new KNXObject();
			liGrpRefs = new System.Collections.Generic.List<KNXGrpAddrRef>();

		}
	}
}
