/*
 * Loads translated labels for KNX object flags (six) and priorities (five) from section
 * "KNXObjectTexte" using indexed keys like "FlagName0".
 */
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.KNX
{
	public class KNXObjectTexte
	{
		public KNXObjectTexte(DMX2Sprache _Sprache)
		{
			m_Sprache = _Sprache;
			FlagName = new string[6];
			PriorityName = new string[5];
			Load();
		}

		/// <summary>
		/// Overwrites the arrays in place, so calling it again refreshes the texts after a language
		/// change.
		/// </summary>
		public void Load()
		{
			for (int i = 0; i < FlagName.Length; i++)
			{
				FlagName[i] = m_Sprache.TranslateText("KNXObjectTexte", "FlagName" + i.ToString());
			}

			for (int i = 0; i < PriorityName.Length; i++)
			{
				PriorityName[i] = m_Sprache.TranslateText("KNXObjectTexte", "PriorityName" + i.ToString());
			}
		}
		private DMX2Sprache m_Sprache;

		public string[] FlagName;
		public string[] PriorityName;
	}
}
