using System;
using System.Collections.Generic;

namespace DMXGateway2.DMX
{
  /// <summary>
  /// Eine DMX-Gruppe besteht aus einer Liste von Kanälen sowie weiteren Parametern.
  /// Damit DMX-Gruppen in Listen dargestellt werden können, brauchen sie eine Eigenschaft die eine sinnvolle Charakterisierung der Gruppe ermöglicht. 
  /// </summary>
  public class DMXGruppe : IComparable
  {
    /// <summary>
    /// Charakterisierender Name einer DMX-Gruppe, z.B. der Dateiname
    /// </summary>
    public string Name;
    /// <summary>
    /// Anzeigebarer Name einer DMX-Gruppe, z.B. wie am KNX-Bus im GA angezeigt wird.
    /// </summary>
    public string GruppenName;
    /// <summary>
    /// Kanalnummer des ersten Kanals. 
    /// </summary>
    public int StartKanal;
    /// <summary>
    /// Anzahl der Kanäle.
    /// </summary>
    public int AnzahlKanal;
    /// <summary>
    /// Parameter der DMX-Gruppe, die den KNX-Objekten zugewiesen werden.
    /// </summary>
    public DMXKanalParameter Parameter;
    /// <summary>
    /// Liste der DMX-Kanäle. 
    /// </summary>
    public List<DMXKanal> liKanal;
    /// <summary>
    /// Anzahl der tatsächlichen Kanäle an DMX
    /// </summary>
    public int cntDMXChannel
    {
      get
      {
        int cnt = 0;
        foreach (DMXKanal kanal in liKanal)
        {
          if (kanal.knxObject.Type != KNXBasics.KNXObjectType.Master)
          {
            cnt++;
          }
        }
        return cnt;
      }
    }
    /// <summary>
    /// Höchste Kanalnummer; Mit dem höchsten eingestellt Offset incl. 1, 
    /// z.B. MAster an Kanal 0, Tageslicht an Kanal 1, so wird 2 zurückgegeben.
    /// </summary>
    public int maxDMXChannel
    {
      get
      {
        int max = 0;
        foreach (DMXKanal kanal in liKanal)
        {
          // Masters count here too; with a master at offset 0 and a daylight channel at offset 1
          // the result is 2.
          if (kanal.OffsetKanalNr > max) max = kanal.OffsetKanalNr;
        }
        // An empty list gives 1, not 0.
        return max + 1;
      }
    }
    /// <summary>
    /// Konstruktor, initialisiert die DMX-Gruppe.
    /// </summary>
    public DMXGruppe()
    {
      Parameter = new DMXKanalParameter();
      liKanal = new List<DMXKanal>();
      Clear();
    }
    /// <summary>
    /// Kopiert die DMX-Gruppe mit allen Kanälen.
    /// </summary>
    /// <param name="_WithMaster"> falls auch <c>false</c> wird der Master nicht kopiert.</param>
    /// <returns>Kopie der DMX-Gruppe</returns>
    public DMXGruppe Clone(bool _WithMaster)
    {
      DMXGruppe grp = new DMXGruppe();
      grp.GruppenName = this.GruppenName;
      grp.Name = this.Name;
      grp.StartKanal = this.StartKanal;
      // Parameters and channels are cloned; AnzahlKanal is not copied and stays at the new group's
      // value.
      grp.Parameter = this.Parameter.Clone();
      foreach (DMXKanal kanal in this.liKanal)
      {
        if (kanal.knxObject.Type == KNXBasics.KNXObjectType.Master)
        {
          if (_WithMaster) grp.liKanal.Add(kanal.Clone());
        }
        else grp.liKanal.Add(kanal.Clone());
      }
      return grp;
    }
    /// <summary>
    /// Gibt den Namen der DMX-Gruppe als repräsentierenden String zurück.
    /// </summary>
    /// <returns>Name; für die Listendarstellung</returns>
    public override string ToString()
    {
      return Name;
    }
    /// <summary>
    /// Löscht die DMX-Gruppe und initialisiert sie neu.
    /// </summary>
    public void Clear()
    {
      Parameter.Clear();
      liKanal.Clear();
      Name = string.Empty;
      GruppenName = string.Empty;
      // -1 marks a group with no start channel yet; sorting puts such groups first.
      StartKanal = -1;
    }
    /// <summary>
    /// Ergänzt der Kanaliste der DMX-Gruppe einen neuen Kanal.
    /// </summary>
    /// <param name="_Kanal">für die DMX-Gruppe neue Kanal.</param>
    public void Add(DMXKanal _Kanal)
    {
      liKanal.Add(_Kanal);
      // Compared against the full list count, masters included, so the event can fire again with
      // an unchanged count.
      if (liKanal.Count > AnzahlKanal)
      {
        // The count is recomputed from non-master channels only, so adding a master can raise the
        // event without changing the count.
        AnzahlKanal = cntDMXChannel;
        ggfAnzahlKanalChanged();
      }
      // Raised after the count event, so handlers already see the updated AnzahlKanal.
      ggfKanalAdded(_Kanal);
    }
    /// <summary>
    /// Event das bei einem neu hinzugefügten Kanal ausgelöst wird.
    /// </summary>
    /// <remarks>Es werden KanalAddedArgs als Parameter übergeben.</remarks>
    public event EventHandler<KanalAddedArgs> KanalAdded;
    /// <summary>
    /// Auslösung des Event /c KanalAdded
    /// </summary>
    /// <param name="_Kanal"></param>
    private void ggfKanalAdded(DMXKanal _Kanal)
    {
      if (KanalAdded != null)
      {
        KanalAdded(this, new KanalAddedArgs(_Kanal, liKanal.Count, StartKanal, AnzahlKanal));
      }
    }
    /// <summary>
    /// Event das bei einer geänderten Anzahl von Kanälen ausgelöst wird.
    /// </summary>
    /// <remarks>Es werden AnzahlKanalChangedArgs als Parameter übergeben.</remarks>
    public event EventHandler<AnzahlKanalChangedArgs> AnzahlKanalChanged;
    /// <summary>
    /// Auslösung von Event \c AnzahlKanalChanged
    /// </summary>
    private void ggfAnzahlKanalChanged()
    {
      if (AnzahlKanalChanged != null)
      {
        AnzahlKanalChanged(this, new AnzahlKanalChangedArgs(liKanal.Count, StartKanal, AnzahlKanal));
      }
    }
    /// <summary>
    /// von Interface Icomparable benötigt, ermöglicht die Implementation das Sortieren von DMX-Gruppen
    /// </summary>
    /// <param name="_obj">Objekt mit dem verglichen werden soll.</param>
    /// <returns></returns>
    public int CompareTo(object _obj)
    {
      if (_obj is DMXGruppe)
      {
        DMXGruppe temp = (DMXGruppe)_obj;
        // Groups are ordered by start channel only; equal start channels compare as equal.
        return this.StartKanal.CompareTo(temp.StartKanal);
      }
      // Comparing with null or any other type throws instead of returning a result.
      throw new ArgumentException("object is not a 'DMXGruppe'");
    }
  }
}
