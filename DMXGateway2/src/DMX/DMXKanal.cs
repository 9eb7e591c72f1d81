using System.Xml.Serialization;
using KNXBasics;
using System.Collections.Generic;
using DMXGateway2.KNX;

namespace DMXGateway2.DMX
{
  /// <summary>
  /// Ein DMX-Kanal einer DMX-Gruppe mit seinem KNX-Objekt und den zugeordneten Gruppenadressen.
  /// </summary>
  public class DMXKanal
  {
    /// <summary>
    /// Anzeigebarer Name des DMX-Kanals; ein Feld, da er per ref übersetzt wird.
    /// </summary>
    public string Name;
    /// <summary>
    /// Charakterisierender Name des DMX-Kanals, z.B. der Vorlagenname; Schlüssel der Übersetzung.
    /// </summary>
    public string KanalName;
    /// <summary>
    /// Offset zum Startkanal der DMX-Gruppe [0..]; -1 beim Master, der keinen DMX-Kanal belegt.
    /// </summary>
    public int OffsetKanalNr;
    /// <summary>
    /// Das KNX-Objekt des DMX-Kanals.
    /// </summary>
    public KNXObject knxObject;
    /// <summary>
    /// Liste der Gruppenadressen des KNX-Objekts.
    /// </summary>
    public List<KNXGrpAddrRef> knxAddrs;
    /// <summary>
    /// Konstruktor, initialisiert den DMX-Kanal.
    /// </summary>
    public DMXKanal()
    {
      Name = string.Empty;
      KanalName = string.Empty;
      OffsetKanalNr = 0;
      knxObject = new KNXObject();
      knxAddrs = new List<KNXGrpAddrRef>();
    }
    /// <summary>
    /// Setzt den Offset, falls der Kanal einen DMX-Kanal belegt; der Master erhält -1.
    /// </summary>
    /// <param name="_OffsetKanalNr">Offset zum Startkanal der DMX-Gruppe.</param>
    /// <returns><c>true</c> wenn der Offset übernommen wurde.</returns>
    public bool ggfSetOffsetKanalNr(int _OffsetKanalNr)
    {
      if (knxObject.Type == KNXObjectType.Master)
      {
        OffsetKanalNr = -1;
        return false;
      }
      OffsetKanalNr = _OffsetKanalNr;
      return true;
    }
    /// <summary>
    /// Ergänzt eine Gruppenadresse; die erste Gruppenadresse ist der Sender.
    /// </summary>
    /// <param name="_SubGroup">die neue Gruppenadresse.</param>
    /// <returns>Die neue Referenz; <c>null</c> falls die Gruppenadresse schon vorhanden ist.</returns>
    public KNXGrpAddrRef AddKnxAddr(SubGroup _SubGroup)
    {
      foreach (KNXGrpAddrRef addr in knxAddrs)
      {
        if (addr.Value == _SubGroup.Value) return null;
      }
      KNXGrpAddrRef knxGrpAddrRef = new KNXGrpAddrRef();
      knxGrpAddrRef.Value = _SubGroup.Value;
      knxGrpAddrRef.IsSender = knxAddrs.Count == 0;
      knxAddrs.Add(knxGrpAddrRef);
      return knxGrpAddrRef;
    }
    /// <summary>
    /// Entfernt die Gruppenadresse.
    /// </summary>
    /// <param name="_Value">Wert der zu entfernenden Gruppenadresse.</param>
    public void DeleteKnxAddr(ushort _Value)
    {
      knxAddrs.RemoveAll(delegate(KNXGrpAddrRef addr) { return addr.Value == _Value; });
    }
    /// <summary>
    /// Kopiert den DMX-Kanal mit KNX-Objekt und Gruppenadressen.
    /// </summary>
    /// <returns>Kopie des DMX-Kanals</returns>
    public DMXKanal Clone()
    {
      DMXKanal kanal = new DMXKanal();
      kanal.Name = this.Name;
      kanal.KanalName = this.KanalName;
      kanal.OffsetKanalNr = this.OffsetKanalNr;
      kanal.knxObject = this.knxObject.Clone();
      foreach (KNXGrpAddrRef addr in this.knxAddrs)
      {
        kanal.knxAddrs.Add(addr.Clone());
      }
      return kanal;
    }
    /// <summary>
    /// Gibt den Namen des DMX-Kanals als repräsentierenden String zurück.
    /// </summary>
    /// <returns>Name; für die Listendarstellung</returns>
    public override string ToString()
    {
      return Name;
    }
  }
}
