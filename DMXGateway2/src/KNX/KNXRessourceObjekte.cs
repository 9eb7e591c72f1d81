using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
	/// <summary>
	/// Datenobjekt für das Event KNXRessourceObjectChanged
	/// </summary>
	public class KNXRessourceObjectChanged : EventArgs
	{
		/// <summary>
		/// Die Anzahl aller möglichen KNX-Objekte.
		/// </summary>
		public int maxKNXObject;

		/// <summary>
		/// Die Anzahl der benutzten KNX-Objekte.
		/// </summary>
		public int cntKNXObject;

		/// <summary>
		/// Datenobjekt für das Event KNXRessourceObjectChanged
		/// </summary>
		/// <param name="_maxKNXObject">Die Anzahl aller möglichen KNX-Objekte.</param>
		/// <param name="_cntKNXObject">Die Anzahl der benutzten KNX-Objekte.</param>
		public KNXRessourceObjectChanged(int _maxKNXObject, int _cntKNXObject)
		{
			maxKNXObject = _maxKNXObject;
			cntKNXObject = _cntKNXObject;
		}
	}

	/// <summary>
	/// Die Menge aller genutzten KNX-Objekte; die Position in der Liste ist die Objektnummer.
	/// </summary>
	public class KNXRessourceObjekte
	{
		/// <summary>
		/// Fixed number of slots. A slot counts as used exactly when it is non-null, and free slots
		/// are handed out again in index order.
		/// </summary>
		private KNXObject[] m_KNXObject;

		/// <summary>
		/// Die Liste aller genutzten KNX-Objekte wird in ihrer Anzahl durch den Parameter definiert.
		/// Anfangs sind alle Einträge im Array Null.
		/// </summary>
		/// <param name="_Maximum">Die Anzahl der angelegten Objektnummern.</param>
		public KNXRessourceObjekte(int _Maximum)
		{
			m_KNXObject = new KNXObject[_Maximum];
		}

		/// <summary>
		/// Falls sich die Anzahl der genutzten Objekte geändert hat,
		/// wird dieses Event generiert.
		/// </summary>
		public event EventHandler<KNXRessourceObjectChanged> KNXRessourceObjectChangedEvent;

		private void ggfKNXRessourceObjectChanged()
		{
			int p_MaxKNXObject = m_KNXObject.Length;
			int p_CntKNXObject = this.CntRessource();
			if (KNXRessourceObjectChangedEvent != null)
			{
				KNXRessourceObjectChangedEvent(this,
					new KNXRessourceObjectChanged(p_MaxKNXObject, p_CntKNXObject));
			}
		}

		private int CntRessource()
		{
			int cnt = 0;
			for (int i=0; i<m_KNXObject.Length; i++) if (m_KNXObject[i] != null) cnt++;
			return cnt;
		}

		/// <summary>
		/// Ermittel die Anzahl der genutzten <b>KNXObject</b>.
		/// </summary>
		public void UpdateAnzeige()
		{
			this.ggfKNXRessourceObjectChanged();
		}

		/// <summary>
		/// Sucht nach einem vorhandenen <b>KNXObject</b> in der genutzten Liste.
		/// </summary>
		/// <param name="_knxObject">Die Referenz auf das gesuchte <b>KNXObject</b>.</param>
		/// <param name="_idx">Die Position in der Liste; -1 = nicht gefunden.</param>
		/// <returns><b>true</b> wenn das Objekt gefunden wurde.</returns>
		public bool FindKNXObject(KNXObject _knxObject, out int _idx)
		{
			for (int i=0; i<m_KNXObject.Length; i++)
			{
				if (m_KNXObject[i] == _knxObject)
				{
					_idx = i;
					return true;
				}
			}
			_idx = -1;
			return false;
		}

		/// <summary>
		/// Vergibt die erste freie Objektnummer und setzt sie als <b>ObjectNr</b>.
		/// </summary>
		/// <param name="_knxObject">Die Referenz auf das <b>KNXObject</b>.</param>
		/// <returns><b>false</b> = Alle verfügbaren Objektnummern sind bereits genutzt.</returns>
		public bool GetObjectNumberFor(KNXObject _knxObject)
		{
			int p_Nr;
			if (FindKNXObject(_knxObject, out p_Nr)) return true;

			for (int i=0; i<m_KNXObject.Length; i++)
			{
				if (m_KNXObject[i] == null)
				{
					// Es wurde ein freier Eintrag gefunden
					m_KNXObject[i] = _knxObject;
					_knxObject.ObjectNr = i;
					this.ggfKNXRessourceObjectChanged();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gibt die Objektnummer wieder frei.
		/// </summary>
		/// <param name="_ObjectNr">Die freizugebende Objektnummer.</param>
		/// <returns><b>false</b> = Die Objektnummer ist ungültig oder nicht vergeben.</returns>
		public bool FreeObjectNumber(int _ObjectNr)
		{
			if ((_ObjectNr < 0) || (_ObjectNr >= m_KNXObject.Length)) return false;
			if (m_KNXObject[_ObjectNr] == null) return false;
			m_KNXObject[_ObjectNr] = null;
			this.ggfKNXRessourceObjectChanged();
			return true;
		}

		/// <summary>
		/// Löscht alle Einträge mit dem angegebenen <b>KNXObject</b>.
		/// </summary>
		/// <param name="_knxObject">Die Referenz auf das gesuchte <b>KNXObject</b>.</param>
		public void Delete(KNXObject _knxObject)
		{
			for (int i=0; i<m_KNXObject.Length; i++)
			{
				if (m_KNXObject[i] == _knxObject)
				{
					m_KNXObject[i] = null;
				}
			}
			this.ggfKNXRessourceObjectChanged();
		}
	}
}
