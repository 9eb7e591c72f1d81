using System;
using KNXBasics;

namespace DMXGateway2.KNX
{
	/// <summary>
	/// Datenobjekt für das Event KNXRessourceVerbindungChanged
	/// </summary>
	public class KNXRessourceVerbindungChanged : EventArgs
	{
		/// <summary>
		/// Die Anzahl aller möglichen Verbindungen.
		/// </summary>
		public int maxKNXVerbindungen;

		/// <summary>
		/// Die Anzahl der benutzten Verbindungen.
		/// </summary>
		public int cntKNXVerbindungen;

		/// <summary>
		/// Datenobjekt für das Event KNXRessourceVerbindungChanged
		/// </summary>
		/// <param name="_maxKNXVerbindungen">Die Anzahl aller möglichen Verbindungen.</param>
		/// <param name="_cntKNXVerbindungen">Die Anzahl der benutzten Verbindungen.</param>
		public KNXRessourceVerbindungChanged(int _maxKNXVerbindungen, int _cntKNXVerbindungen)
		{
			maxKNXVerbindungen = _maxKNXVerbindungen;
			cntKNXVerbindungen = _cntKNXVerbindungen;
		}
	}

	/// <summary>
	/// Eine KNX-Ressourcenverbindung, bestehend aus einem KNX-Ressourcen-Eintrag 
	/// und den zugehörigen SubGroups als KNXGrpAddrRef.
	/// </summary>
	public class KNXRessourceVerbindung
	{
		/// <summary>
		/// Der Verweis auf den Ressourceneintrag.
		/// </summary>
		public KNXObject		knxObject;

		/// <summary>
		/// Die Gruppenadressreferenz für den KNX-Ressourceneintrag.
		/// </summary>
		public KNXGrpAddrRef	knxGrpAddr;

		/// <summary>
		/// Eine KNX-Ressourcenverbindung, bestehend aus einem KNX-Ressourcen-Eintrag 
		/// und den zugehörigen SubGroups als KNXGrpAddrRef.
		/// </summary>
		public KNXRessourceVerbindung()
		{
			knxObject = null;
			knxGrpAddr = null;
		}
	}

	/// <summary>
	/// Die Menge alle genutzen KNX-Ressourcenverbindungen (KNXObject und KNXGrpAddrRef)
	/// </summary>
	public class KNXRessourceVerbindungen
	{
		/// <summary>
		/// Fixed number of slots. A slot counts as used exactly when its knxObject is non-null, and
		/// free slots are handed out again in index order.
		/// </summary>
		private KNXRessourceVerbindung[] m_KNXRessourceVerbindung;

		/// <summary>
		/// Die Liste aller genutzen KNX-Ressourcenverbindungen (KNXObject und KNXGrpAddrRef)
		/// </summary>
		public KNXRessourceVerbindung[]	KNXVerbindungen {
			get { return m_KNXRessourceVerbindung; }
		}

		/// <summary>
		/// Die Liste aller genutzen KNX-Ressourcenverbindungen (KNXObject und KNXGrpAddrRef)
		/// wird in ihrer Anzahl durch den Parameter definiert. Anfangs sind die KNXRessourcen- und
		/// KNXGrpAddrRef-Objekte im Array Null.
		/// </summary>
		/// <param name="_Maximum">Die Anzahl der angelegten Verbindungen.</param>
		public KNXRessourceVerbindungen(int _Maximum)
		{
			// A maximum of zero gives an empty array: every lookup then returns -1 and the
			// reported count stays 0.
			m_KNXRessourceVerbindung = new KNXRessourceVerbindung[_Maximum];
			for (int i=0; i<m_KNXRessourceVerbindung.Length; i++)
			{
				m_KNXRessourceVerbindung[i] = new KNXRessourceVerbindung();
			}
		}

		/// <summary>
		/// Falls sich die Anzahl der genutzen Verbindungen geändert hat,
		/// wird dieses Event generiert.
		/// </summary>
		public event EventHandler<KNXRessourceVerbindungChanged> KNXRessourceVerbindungenChangedEvent;

		private void ggfKNXRessourceVerbindungenChanged()
		{
			// Both numbers are computed fresh on each call, so subscribers always get the current
			// totals rather than a difference.
			int p_MaxKNXVerbindungen = m_KNXRessourceVerbindung.Length;
			int p_CntKNXVerbindungen = this.CntRessource();
			if (KNXRessourceVerbindungenChangedEvent != null)
			{
				KNXRessourceVerbindungenChangedEvent(this, 
					new KNXRessourceVerbindungChanged(p_MaxKNXVerbindungen, p_CntKNXVerbindungen));
			}
		}

		/// <summary>
		/// Counts only slots whose knxObject is set; the group address is not looked at.
		/// </summary>
		private int CntRessource()
		{
			int cnt = 0;
			for (int i=0; i<m_KNXRessourceVerbindung.Length; i++) if (m_KNXRessourceVerbindung[i].knxObject != null) cnt++;
			return cnt;
		}

		/// <summary>
		/// Ermittel die Anzahl der genutzen <b>KNXRessourceVerbindung</b>.
		/// </summary>
		public void UpdateAnzeige()
		{
			this.ggfKNXRessourceVerbindungenChanged();
		}

		/// <summary>
		/// Sucht nach einem vorhandenen <b>KNXRessource</b>- und <b>GrpAddrRef</b>-Objekt in der genutzten Liste.
		/// </summary>
		/// <param name="_knxObject">Die Referenz auf das Gesuchte <b>KNXRessource</b>-Objekt.</param>
		/// <param name="_GaRef">Die Referenz auf das Gesuchte <b>KNXGrpAddrRef</b>-Objekt</param>
		/// <returns>Die Verbindungsposition in der Liste.<br>-1 = Das Objekr konnte nicht gefunden werden</br></returns>
		public int FindVerbindung(KNXObject _knxObject, KNXGrpAddrRef _GaRef)
		{
			KNXRessourceVerbindung knxRessourceVerbindung;
			for (int i=0; i<m_KNXRessourceVerbindung.Length; i++)
			{
				knxRessourceVerbindung = m_KNXRessourceVerbindung[i];
				// The address is compared by Value, not by reference, so two distinct
				// KNXGrpAddrRef objects with equal Value match the same connection.
				if (
					(knxRessourceVerbindung.knxObject == _knxObject) &&
					(knxRessourceVerbindung.knxGrpAddr.Value == _GaRef.Value)
					)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Ermittelt eine Verbindung von <b>KNXRessource</b>- und <b>GrpAddrRef</b>-Objekt in der genutzten Liste.
		/// </summary>
		/// <param name="_knxObject">Die Referenz auf das Gesuchte <b>KNXRessource</b>-Objekt.</param>
		/// <param name="_GaRef">Die Referenz auf das Gesuchte <b>KNXGrpAddrRef</b>-Objekt</param>
		/// <returns>Die Verbindungsposition in der Liste.<br>-1 = Alle verfügbaren Verbindungen sind bereits genutzt.</br></returns>
		public int GetVerbindungsNumberFor(KNXObject _knxObject, KNXGrpAddrRef _GaRef)
		{
			// Returning an existing slot first keeps one object/address pair from occupying two
			// slots.
			int p_Nr = FindVerbindung(_knxObject, _GaRef);
			if (p_Nr != -1) return p_Nr;

			KNXRessourceVerbindung knxRessourceVerbindung;
			for (int i=0; i<m_KNXRessourceVerbindung.Length; i++)
			{
				knxRessourceVerbindung = m_KNXRessourceVerbindung[i];
				if (knxRessourceVerbindung.knxObject == null)
				{
					// Es wurde ein freier Eintrag gefunden
					knxRessourceVerbindung.knxObject = _knxObject;
					// A clone is stored, so later changes to the caller's reference do not alter
					// the stored connection. Change edits this copy only.
					knxRessourceVerbindung.knxGrpAddr = _GaRef.Clone();
					// The event fires only when a slot is newly taken; finding an existing pair
					// raises nothing.
					this.ggfKNXRessourceVerbindungenChanged();
					return i;
				}
			}
			// -1 means every slot is occupied. No slot is evicted to make room.
			return -1;
		}

		/// <summary>
		/// Löscht alle Objekte mit der angegebenen <b>KNXRessource</b>, unabhänig der GrpAddr.
		/// </summary>
		/// <param name="_knxObject">Die Referenz auf das Gesuchte <b>KNXRessource</b>-Objekt.</param>
		public void Delete(KNXObject _knxObject)
		{
			KNXRessourceVerbindung knxRessourceVerbindung;
			for (int i=0; i<m_KNXRessourceVerbindung.Length; i++)
			{
				knxRessourceVerbindung = m_KNXRessourceVerbindung[i];
				if (knxRessourceVerbindung.knxObject == _knxObject)
				{
					// Both fields are cleared together so the slot reads as free and
					// GetVerbindungsNumberFor can reuse it.
					knxRessourceVerbindung.knxObject = null;
					knxRessourceVerbindung.knxGrpAddr = null;
				}
			}
			// Raised even when no slot matched and nothing was removed.
			this.ggfKNXRessourceVerbindungenChanged();
		}

		/// <summary>
		/// Löscht alle Objekte mit der angegebenen <b>KNXRessource</b> und dem List-Value.
		/// </summary>
		/// <param name="_knxObject">Die Referenz auf das Gesuchte <b>KNXRessource</b>-Objekt.</param>
		/// <param name="_gaValue">Der Gesuchte <b>ListItem.Value</b></param>
		public void Delete(KNXObject _knxObject, UInt16 _gaValue)
		{
			KNXRessourceVerbindung knxRessourceVerbindung;
			for (int i=0; i<m_KNXRessourceVerbindung.Length; i++)
			{
				knxRessourceVerbindung = m_KNXRessourceVerbindung[i];
				if ((knxRessourceVerbindung.knxObject == _knxObject) && (knxRessourceVerbindung.knxGrpAddr.Value == _gaValue))
				{
					knxRessourceVerbindung.knxObject = null;
					knxRessourceVerbindung.knxGrpAddr = null;
				}
			}
			this.ggfKNXRessourceVerbindungenChanged();
		}

		/// <summary>
		/// Ändert alle Objekte mit der angegebenen <b>SubGroup</b>.
		/// </summary>
		/// <param name="_alt">Die zu ändernde <b>SubGroup</b>.</param>
		/// <param name="_neu">Die neue <b>SubGroup</b>.</param>
		public void Change(SubGroup _alt, SubGroup _neu)
		{
			KNXRessourceVerbindung knxRessourceVerbindung;
			for (int i=0; i<m_KNXRessourceVerbindung.Length; i++)
			{
				knxRessourceVerbindung = m_KNXRessourceVerbindung[i];
				// Free slots are skipped here because their knxGrpAddr is null.
				if (knxRessourceVerbindung.knxObject != null)
				{
					if (knxRessourceVerbindung.knxGrpAddr.Value == _alt.Value)
					{
						// Rewrites every used slot holding the old value, across all KNX objects.
						// If an object already held the new value, it then holds two slots with
						// the same pair.
						knxRessourceVerbindung.knxGrpAddr.Value = _neu.Value;
					}
				}
			}
			this.ggfKNXRessourceVerbindungenChanged();
		}
	}
}
