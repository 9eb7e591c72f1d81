namespace DMXGateway2.DMX {
  using System;
  using KNXBasics;

  /// <summary>
  /// Enthält die Daten zum schnellen Check der DMX-Datenübertragung.
  /// </summary>
  public class DMXCheckItem : IComparable {
    /// <summary>
    /// Absolute Nummer des DMX-Kanales.
    /// </summary>
    private int m_DMXKanalNr;

    /// <summary>
    /// Der Kanal zu dem dieses Item gehört.
    /// </summary>
    private DMXKanal m_OwnerKanal;

    /// <summary>
    /// Die Gruppe zu der dieses Item gehört.
    /// </summary>
    private DMXGruppe m_OwnerGruppe;

    /// <summary>
    /// Numemr des DMXKanales.
    /// </summary>
    public int DMXKanalNr {
                get { return m_DMXKanalNr; }
              }

    /// <summary>
    /// Der Kanal zu dem dieses Item gehört.
    /// </summary>
    public DMXKanal OwnerKanal {
                    get { return m_OwnerKanal; }
                  }

    /// <summary>
    /// Die Gruppe zu der dieses Item gehört.
    /// </summary>
    public DMXGruppe OwnerGruppe {
                    get { return m_OwnerGruppe; }
                  }

    /// <summary>
    /// Constructor
    /// </summary>
    public DMXCheckItem(DMXGruppe _Gruppe, DMXKanal _Kanal, int _KanalNr) {
      this.m_OwnerGruppe = _Gruppe;
      this.m_OwnerKanal = _Kanal;
      this.m_DMXKanalNr = _KanalNr;
    }

    #region IComparable Member
    /// <summary>
    /// Orders items by absolute DMX channel number only, so two items on the same channel compare
    /// as equal even if their group or channel differs.
    /// </summary>
    public int CompareTo(object _obj) {
      DMXCheckItem dci = _obj as DMXCheckItem;
      if( dci == null ) {
        // Comparing against null or another type throws instead of sorting it first or last.
        throw new ArgumentException("object is not a 'DMXCheckItem'");
      }
      return this.DMXKanalNr.CompareTo(dci.DMXKanalNr);
    }
    #endregion
  }
}
