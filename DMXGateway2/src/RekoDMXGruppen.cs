/*
 * Collects reconstructed DMX groups and turns them into project DMX groups. getGruppe(int) returns
 * the group already registered under a parameter address or creates one, so repeated calls with
 * the same address share one group. Both ToProjekt overloads walk the collected groups in
 * insertion order. Each group is named from translated texts and a running counter, gets an
 * optional master channel and one channel per collected DMX channel, and is appended to the
 * project's group list. The overloads differ in how they set the start channel and in whether
 * group parameters are read.
 */
using System;
using System.Collections.Generic;
using DMXGateway2.DMX;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.Compiler;

namespace DMXGateway2
{
	public class RekoDMXGruppen
	{
		/// <summary>
		/// Groups in creation order; ToProjekt numbers and emits them in this order.
		/// </summary>
		private List<RekoDMXGruppe> liRekoDMXGruppe;

		public RekoDMXGruppen() 
		{
			liRekoDMXGruppe = new List<RekoDMXGruppe>();
		}

		/// <summary>
		/// Linear search by addrParameter, where the first match wins; on a miss the new group is
		/// added to the list before its address is set.
		/// </summary>
		public RekoDMXGruppe getGruppe(int _addrParameter)
		{
			foreach (RekoDMXGruppe p_Gruppe in liRekoDMXGruppe)
			{
				if (p_Gruppe.addrParameter == _addrParameter)
				{
					return p_Gruppe;
				}
			}
			RekoDMXGruppe p_NewGruppe = getGruppe();
			p_NewGruppe.addrParameter = _addrParameter;
			return p_NewGruppe;
		}

		/// <summary>
		/// Appends a new group to the list without setting any address.
		/// </summary>
		public RekoDMXGruppe getGruppe()
		{
			RekoDMXGruppe p_Gruppe = new RekoDMXGruppe();
			liRekoDMXGruppe.Add(p_Gruppe);
			return p_Gruppe;
		}

		/// <summary>
		/// Erzeut eine DMX-Kanal-Liste für DMX-Gruppen (ETS-kompatibel).
		/// </summary>
		/// <param name="_Sprache">Die Sprachressourcen für die Namen.</param>
		/// <param name="_ProjektDaten">Die Projektdaten, denen die DMX-Gruppen zugefügt werden.</param>
		/// <param name="_KanalGruppenParameter">Die Parameter der Kanalgruppen.</param>
		public void ToProjekt(DMX2Sprache _Sprache, DMX2ProjektDaten _ProjektDaten, KanalGruppenParameter _KanalGruppenParameter)
		{
			// Neither counter is reset per group, so the channel numbers in names keep counting
			// across all groups.
			int p_CntGr = 0;
			int p_CntKa = 0;

			string p_Grp = _Sprache.TranslateText("Rekonstruktion", "txtGruppe");
			string p_Grn = _Sprache.TranslateText("Rekonstruktion", "txtGruppenname");
			string p_Kan = _Sprache.TranslateText("Rekonstruktion", "txtKanal");

			DMXGruppe p_DmxGruppe;
			int p_AddrStart;
			DMXKanal p_DmxKanal;

			foreach (RekoDMXGruppe p_GruppeReko in liRekoDMXGruppe)
			{
				p_DmxGruppe = new DMXGruppe();
				p_DmxGruppe.Name = "";
				p_DmxGruppe.GruppenName = "";
				p_CntGr++;

				p_DmxGruppe.Name = String.Format("DMX {0}-{1}", p_Grp, p_CntGr);
				p_DmxGruppe.GruppenName = String.Format("DMX {0} = '{1}'", p_Grn, p_CntGr);
				// liDMXKanal must hold at least one entry, since its first KanalNr is read here;
				// subtracting one makes the start channel one lower than that KanalNr.
				p_DmxGruppe.StartKanal = p_GruppeReko.liDMXKanal[0].KanalNr - 1;
				p_DmxGruppe.AnzahlKanal = (p_GruppeReko.liDMXKanal.Count);
				// Offset into the group parameter block; the same variable is passed by ref to all
				// four GetByte calls, which read minimum, maximum, dim-up speed and dim-down speed
				// in that order.
				p_AddrStart = (p_GruppeReko.addrParameter - _KanalGruppenParameter.AddrStart);
				p_DmxGruppe.Parameter.MinWert = _KanalGruppenParameter.GetByte(ref p_AddrStart);
				p_DmxGruppe.Parameter.MaxWert = _KanalGruppenParameter.GetByte(ref p_AddrStart);
				p_DmxGruppe.Parameter.DimGeschwAuf = _KanalGruppenParameter.GetByte(ref p_AddrStart);
				p_DmxGruppe.Parameter.DimGeschwAb = _KanalGruppenParameter.GetByte(ref p_AddrStart);

				// A master channel, if present, is added before the numbered channels, with offset
				// -1 and the fixed name "Master", and does not advance the channel counter.
				if (p_GruppeReko.knxMasterObject != null)
				{
					p_DmxKanal = new DMXKanal();
					p_DmxKanal.KanalName = "DMXKanalMaster";
					p_DmxKanal.Name = "Master";
					p_DmxKanal.OffsetKanalNr = -1;
					p_DmxKanal.knxObject = p_GruppeReko.knxMasterObject;
					p_DmxKanal.knxAddrs = p_GruppeReko.liMasterGrpRefs;
					p_DmxGruppe.Add(p_DmxKanal);
				}

				foreach (RekoDMXKanal p_KanalReko in p_GruppeReko.liDMXKanal)
				{
					p_DmxKanal = new DMXKanal();
					// A type outside these four cases leaves KanalName unset.
					switch (p_KanalReko.knxObject.Type)
					{
						case KNXBasics.KNXObjectType.Wert:
							p_DmxKanal.KanalName = "DMXKanal8Bit";
							break;
						case KNXBasics.KNXObjectType.Dimmer:
							p_DmxKanal.KanalName = "DMXKanal4Bit";
							break;
						case KNXBasics.KNXObjectType.Schalter:
							p_DmxKanal.KanalName = "DMXKanal1Bit";
							break;
						case KNXBasics.KNXObjectType.Master:
							p_DmxKanal.KanalName = "DMXKanalMaster";
							break;
					}
					p_DmxKanal.Name = "";
					p_CntKa++;
					p_DmxKanal.Name = String.Format("DMX {0}-{1} {2}-{3}", p_Grp,p_CntGr, p_Kan, p_CntKa);
					// Example: a first KanalNr of 5 gives StartKanal 4, so a channel with KanalNr
					// 7 gets offset 7 - 4 - 1 = 2 and the first channel gets 0.
					p_DmxKanal.OffsetKanalNr = (p_KanalReko.KanalNr - p_DmxGruppe.StartKanal - 1);
					p_DmxKanal.knxObject = p_KanalReko.knxObject;
					p_DmxKanal.knxAddrs = p_KanalReko.liGrpRefs;
					p_DmxGruppe.Add(p_DmxKanal);
				}
				_ProjektDaten.DMXGruppen.Add(p_DmxGruppe);
			}
		}

		/// <summary>
		/// Erzeut eine DMX-Kanal-Liste für DMX-Gruppen (nicht ETS-kompatibel).
		/// </summary>
		/// <param name="_Sprache">Die Sprachressourcen für die Namen.</param>
		/// <param name="_ProjektDaten">Die Projektdaten, denen die DMX-Gruppen zugefügt werden.</param>
		public void ToProjekt(DMX2Sprache _Sprache, DMX2ProjektDaten _ProjektDaten)
		{
			int p_CntGr = 0;
			int p_CntKa = 0;

			string p_Grp = _Sprache.TranslateText("Rekonstruktion", "txtGruppe");
			string p_Grn = _Sprache.TranslateText("Rekonstruktion", "txtGruppenname");
			string p_Kan = _Sprache.TranslateText("Rekonstruktion", "txtKanal");

			DMXGruppe p_DmxGruppe;
			DMXKanal p_DmxKanal;


			foreach (RekoDMXGruppe p_GruppeReko in liRekoDMXGruppe)
			{
				p_DmxGruppe = new DMXGruppe();
				p_DmxGruppe.Name = "";
				p_DmxGruppe.GruppenName = "";
				p_CntGr++;

				p_DmxGruppe.Name = String.Format("DMX {0}-{1}", p_Grp, p_CntGr);
				p_DmxGruppe.GruppenName = String.Format("DMX {0} = '{1}'", p_Grn , p_CntGr);
				// Here StartKanal keeps the first KanalNr unchanged, and no group parameters are
				// read.
				p_DmxGruppe.StartKanal = p_GruppeReko.liDMXKanal[0].KanalNr;
				p_DmxGruppe.AnzahlKanal = p_GruppeReko.liDMXKanal.Count;

				if (p_GruppeReko.knxMasterObject != null)
				{
					p_DmxKanal = new DMXKanal();
					p_DmxKanal.KanalName = "DMXKanalMaster";
					p_DmxKanal.Name = "Master";
					p_DmxKanal.OffsetKanalNr = -1;
					p_DmxKanal.knxObject = p_GruppeReko.knxMasterObject;
					p_DmxKanal.knxAddrs = p_GruppeReko.liMasterGrpRefs;
					p_DmxGruppe.Add(p_DmxKanal);
				}

				foreach (RekoDMXKanal p_KanalReko in p_GruppeReko.liDMXKanal)
				{
					p_DmxKanal = new DMXKanal();
					switch (p_KanalReko.knxObject.Type)
					{
						case KNXBasics.KNXObjectType.Wert:
							p_DmxKanal.KanalName = "DMXKanal8Bit";
							break;
						case KNXBasics.KNXObjectType.Dimmer:
							p_DmxKanal.KanalName = "DMXKanal4Bit";
							break;
						case KNXBasics.KNXObjectType.Schalter:
							p_DmxKanal.KanalName = "DMXKanal1Bit";
							break;
						case KNXBasics.KNXObjectType.Master:
							p_DmxKanal.KanalName = "DMXKanalMaster";
							break;
					}
					p_DmxKanal.Name = "";
					p_CntKa++;
					p_DmxKanal.Name = String.Format("DMX {0}-{1} {2}-{3}", p_Grp, p_CntGr, p_Kan, p_CntKa );
					// With a first KanalNr of 5, StartKanal is 5 and KanalNr 7 again gets offset
					// 2, so both overloads yield the same offsets and differ only in StartKanal.
					p_DmxKanal.OffsetKanalNr = (p_KanalReko.KanalNr - p_DmxGruppe.StartKanal);
					p_DmxKanal.knxObject = p_KanalReko.knxObject;
					p_DmxKanal.knxAddrs = p_KanalReko.liGrpRefs;
					p_DmxGruppe.Add(p_DmxKanal);
				}
				_ProjektDaten.DMXGruppen.Add(p_DmxGruppe);
			}
		}
	}
}
