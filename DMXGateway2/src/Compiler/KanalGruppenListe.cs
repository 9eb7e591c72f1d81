/*
 * Builds the channel-group table for the gateway image. Phase1 takes the parameter table and group
 * list and clears the KNX-object mapping; Phase2 then writes, per group, a parameter block into
 * KanalGruppenParameter, an optional master entry and one entry per non-master channel, and ends
 * with 0xFFFF. Each entry is a word channel count, a 3-byte parameter address and that many
 * 1-based DMX channel words. While writing, each KNX object is mapped to the table address of its
 * entry.
 */
using System.Collections.Generic;

using DMXGateway2.DMX;

namespace DMXGateway2.Compiler
{
	public class KNXObjectToDMXAddress
	{
		public KNXBasics.KNXObject knxObject;
		/// <summary>
		/// Table address where the object's entry begins, i.e. AddrStart plus the bytes written so
		/// far.
		/// </summary>
		public int dmxAddress;
	}

	public class KanalGruppenListe : Speicherflaeche
	{
		public System.Collections.Generic.List<KNXObjectToDMXAddress> KNXObjectToDMXAddresses
		{
			get
			{
				return m_KNXObjectToDMXAddress;
			}
		}

		//0xFFFF = Tabellenende

		//Gruppenanzahl (Wort): Anzahl Kanalnummern; [Parameter-Adresse (3 Byte) auf KanalGruppenParameter.cs]
		// ['Liste von Kanalnummern' (wortgroß) soviel wie nach 'Gruppenanzahl' gemeldet wird]


		public KanalGruppenListe(int _addrStart, int _addrEnde) 
			:
			base("KanalGruppenListe", _addrStart, _addrEnde)
		{
			m_KNXObjectToDMXAddress = new System.Collections.Generic.List<KNXObjectToDMXAddress>();
		}

		/// <summary>
		/// Must run before Phase2; clearing the mapping keeps a repeated build from accumulating
		/// stale entries.
		/// </summary>
		public void Phase1(KanalGruppenParameter _KanalGruppenParameter, System.Collections.Generic.List<DMXGruppe> _DMXGruppen)
		{
			m_KanalGruppenParameter = _KanalGruppenParameter;
			m_DMXGruppen = _DMXGruppen;
			m_KNXObjectToDMXAddress.Clear();
		}

		public void Phase2()
		{
			// The parameter block is written first because both list builders embed its returned
			// address.
			foreach (DMXGruppe dmxG1 in m_DMXGruppen)
			{
				int addrParameter = BuildKanalgruppenparameterBlock(dmxG1);

				BuildMasterKanalgruppenliste(dmxG1, addrParameter);

				BuildEinzelKanalgruppenliste(dmxG1, addrParameter);
			}

			// Terminator word that DebugDisassemble and readers of the table stop on.
			this.AddAsWord(TABELLEN_ENDE_KENNUNG);
		}

		private void BuildEinzelKanalgruppenliste(DMXGruppe dmxGruppe, int addrParameter)
		{
			foreach (DMXKanal dmxKanal in dmxGruppe.liKanal)
			{
				// Masters are covered by the master entry, so they get no single-channel entry
				// here.
				if (dmxKanal.knxObject.Type == KNXBasics.KNXObjectType.Master)
				{
					continue;
				}
				// Example: StartKanal 10 and OffsetKanalNr 2 give dmxNr 12, which must lie in 0 to
				// AnzahlSendekanalMAX-1 and is stored 1-based as 13.
				int dmxNr = dmxGruppe.StartKanal + dmxKanal.OffsetKanalNr;
				if (dmxNr < 0)
				{
					throw new System.Exception("KanalGruppenListe.Phase2(): dmxNr < 0");
				}
				if (dmxNr >= Festwerte.AnzahlSendekanalMAX)
				{
					throw new System.Exception("KanalGruppenListe.Phase2(): dmxNr < AnzahlSendekanalMAX");
				}
				{
					var knxObjectToDMXAddress = new KNXObjectToDMXAddress();
					knxObjectToDMXAddress.knxObject = dmxKanal.knxObject;
					// Captured before the three writes, so it points at the entry's count word.
					knxObjectToDMXAddress.dmxAddress = AddrStart + cbData;
					m_KNXObjectToDMXAddress.Add(knxObjectToDMXAddress);
					// Single-channel entry: count 1, parameter address, channel number.
					this.AddAsWord(1);
					this.AddAs3Byte(addrParameter);
					this.AddAsWord(dmxNr + 1);
				}
			}
		}

		private void BuildMasterKanalgruppenliste(DMXGruppe dmxGruppe, int addrParameter)
		{
			bool bMasterVorhanden = false;
			var listNrs = new System.Collections.Generic.List<int>();
			foreach (DMXKanal dmxKanal in dmxGruppe.liKanal)
			{
				// Master objects act as the group master and add no channel of their own; every
				// other channel goes into the master list.
				if (dmxKanal.knxObject.Type != KNXBasics.KNXObjectType.Master)
				{
					int dmxNr = dmxGruppe.StartKanal + dmxKanal.OffsetKanalNr;

					if (dmxNr < 0)
					{
						throw new System.Exception("KanalGruppenListe.Phase2(): dmxNr < 0");
					}
					if (dmxNr >= Festwerte.AnzahlSendekanalMAX)
					{
						throw new System.Exception("KanalGruppenListe.Phase2(): dmxNr < AnzahlSendekanalMAX");
					}
					listNrs.Add(dmxNr + 1);
				}
				else
				{
					// cbData does not grow inside this loop, so every master of the group maps to
					// the start of the master entry written below.
					bMasterVorhanden = true;
					var knxObjectToDMXAddress = new KNXObjectToDMXAddress();
					knxObjectToDMXAddress.knxObject = dmxKanal.knxObject;
					knxObjectToDMXAddress.dmxAddress = AddrStart + cbData;
					m_KNXObjectToDMXAddress.Add(knxObjectToDMXAddress);
				}
				
			}
			//Falls Master-Objekt vorhanden: Liste aufbauen!
			if (bMasterVorhanden)
			{
				// Written only when a master exists; a group holding only masters yields a count
				// of 0 with no channel words.
				this.AddAsWord(listNrs.Count);
				this.AddAs3Byte(addrParameter);
				foreach (int nr in listNrs)
				{
					AddAsWord(nr);
				}
			}
		}

		/// <summary>
		/// Liefert die 3 Byte Adresse auf KanalGruppenParameter
		/// </summary>
		private int BuildKanalgruppenparameterBlock(DMXGruppe dmxGruppe)
		{
			DMXKanalParameter kp = dmxGruppe.Parameter;
			// The returned value is the 3-byte address used as the pointer in this group's
			// entries.
			int ret = m_KanalGruppenParameter.AddData(kp);
			return ret;
		}

		public string DebugDisassemble()
		{
			string ret = string.Empty;

			// Needs at least the terminator word.
			if (this.cbData < 2)
			{
				return "cbData < 2";
			}

			// Reads from offset 0, with GetWord and Get3Byte advancing cbBase past each value.
			int cbBase = 0;

			while (true)
			{
				ushort uAnzahlKanaele = GetWord(ref cbBase);
				if (uAnzahlKanaele == TABELLEN_ENDE_KENNUNG)
				{
					ret += string.Format("Tabellende: 0x{0:X4}", uAnzahlKanaele);
					break;
				}

				int addrKanalGruppenParameter = Get3Byte(ref cbBase);
				ret += string.Format(" DMX-Kanalanzahl: {0} - Pointer auf Parameter: 0x{1:X6}\r\n", uAnzahlKanaele, addrKanalGruppenParameter);
				ret += " Kanäle:";
				for (int i = 0; i < uAnzahlKanaele; i++)
				{
					ushort w = GetWord(ref cbBase);
					ret += string.Format(" {0}", w);
				}
				ret += "\r\n";
			}
			return ret;
		}

		public static readonly ushort TABELLEN_ENDE_KENNUNG = 0xFFFF;

		private KanalGruppenParameter m_KanalGruppenParameter;
		private System.Collections.Generic.List<DMXGruppe> m_DMXGruppen;
		private System.Collections.Generic.List<KNXObjectToDMXAddress> m_KNXObjectToDMXAddress;
	}
}
