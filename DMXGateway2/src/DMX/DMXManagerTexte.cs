/*
 * Holds the translated strings for the DMX manager, read from a DMX2Sprache under the section
 * "DMXManagerTexte"; the constructor loads them once.
 */
namespace DMXGateway2.DMX
{
    public class DMXManagerTexte
	{
		#region Felder*******************************************************************************

		// Variablen und Objekte

		private DMXGateway2.ALBEZO.Sprache.DMX2Sprache m_Sprache;

		public string Title;

		public string Format;

		public string Kanal;

		public string Error;

		#endregion

		#region Konstruktor**************************************************************************

		public DMXManagerTexte(DMXGateway2.ALBEZO.Sprache.DMX2Sprache _Sprache)
		{
			// Parameter
			m_Sprache			= _Sprache;

			// Funktionsaufrufe
			Load();
		}

		#endregion

		#region Funktionen***************************************************************************

		/// <summary>
		/// Rereads all four public strings from m_Sprache, so calling it again picks up whatever
		/// TranslateText then returns.
		/// </summary>
		public void Load()
		{
			Title						= m_Sprache.TranslateText("DMXManagerTexte", "Title");
			Format						= m_Sprache.TranslateText("DMXManagerTexte", "Format");
			Kanal						= m_Sprache.TranslateText("DMXManagerTexte", "Kanal");
			Error						= m_Sprache.TranslateText("DMXManagerTexte", "Error");
		}

		#endregion
	}
}
