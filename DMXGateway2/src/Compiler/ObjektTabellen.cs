namespace DMXGateway2.Compiler {
  using System;
  using System.Collections.Generic;
  using DMXGateway2.DMX;
  using KNXBasics;

  /// <summary>
  /// Ein Item in der DMXObjectTabelle.
  /// </summary>
  public class DMXObjectItem {
    /// <summary>
    /// Typ und Flags
    /// </summary>
    public byte TypFlags = 0xFF;

    /// <summary>
    /// Das zugehörige KNX-Objekt.
    /// </summary>
    public ushort KNXObjectNr = 0xFFFF;
  }

  /// <summary>
  /// Die Tabelle aller DMX-Objekte.
  /// </summary>
  public class DMXObjectTabelle : Speicherflaeche {
    /// <summary>
    /// Liste mit allen DMX-Gruppen.
    /// </summary>
    private List<DMXGruppe> m_DMXGruppe;

    /// <summary>
    /// Liste mit allen DMX-Objekten.
    /// </summary>
    private List<DMXObjectItem> m_DMXObjectItem;

    /// <summary>
    /// Constructor
    /// </summary>
    public DMXObjectTabelle(int _addrStart, int _addrEnde)
      : base("DMXObjectTabelle", _addrStart, _addrEnde) {
      // Left null until Phase1 is called; Phase2 checks for this and throws.
      this.m_DMXGruppe = null;
      this.m_DMXObjectItem = new List<DMXObjectItem>();

      // One entry per possible send channel, so the table size is fixed whatever the groups
      // contain; unused entries keep 0xFF and 0xFFFF.
      for (int iItem = 0; iItem < Festwerte.AnzahlSendekanalMAX; ++iItem) {
        this.m_DMXObjectItem.Add(new DMXObjectItem());
      }
    }

    /// <summary>
    /// Erster Teil des übersetzen.
    /// </summary>
    public void Phase1(List<DMXGruppe> _DMXGruppen) {
      this.m_DMXGruppe = _DMXGruppen;
    }

    /// <summary>
    /// Zweiter Teil des Übersetzen.
    /// </summary>
    public void Phase2() {
      // Die Nr. der KNX-Objekte vergeben.
      if (this.m_DMXGruppe == null) {
        throw new Exception("DMXObjectTabelle.Phase2(): m_DMXGruppe == null");
      }

      int iKNXObjectNr = 0;
      foreach (DMXGruppe dmxg in this.m_DMXGruppe) {
        foreach (DMXKanal dmxk in dmxg.liKanal) {
          // Master objects are skipped completely: they get no object number and no table entry, so
          // the 0xC0 case below is never reached from this loop.
          if (dmxk.knxObject.Type != KNXObjectType.Master) {
            // Object numbers run from 0 across all groups in list order and are assigned even when
            // the channel falls outside the table.
            dmxk.knxObject.ObjectNr = iKNXObjectNr++;

            // Absolute channel = group start + channel offset, e.g. 10 + 3 = 13; channels outside
            // 0 to AnzahlSendekanalMAX-1 are numbered but not stored.
            int DMXKanalNr = dmxg.StartKanal + dmxk.OffsetKanalNr;
            if ((DMXKanalNr >= 0) && (DMXKanalNr < Festwerte.AnzahlSendekanalMAX)) {
              // Die Infos des KNX-Objektes in die DMX-Tabelle packen.
              KNXObject knxo = dmxk.knxObject;
              int TypFlags = 0;
              // The top two bits hold the type: Schalter = 0, Dimmer = 1, Wert = 2, Master = 3;
              // the lower six bits hold the flags, as read back by DebugDisassemble.
              switch (knxo.Type) {
                case KNXObjectType.Schalter:
                  break;
                case KNXObjectType.Dimmer:
                  TypFlags |= 0x40;
                  break;
                case KNXObjectType.Wert:
                  TypFlags |= 0x80;
                  break;
                case KNXObjectType.Master:
                  TypFlags |= 0xC0;
                  break;
              }
              if (knxo.Flags.Update) {
                TypFlags |= 32;
              }
              if (knxo.Flags.Communication) {
                TypFlags |= 16;
              }
              if (knxo.Flags.Read) {
                TypFlags |= 8;
              }
              if (knxo.Flags.Write) {
                TypFlags |= 4;
              }
              if (knxo.Flags.Transmit) {
                TypFlags |= 2;
              }
              if (knxo.Flags.ReadOnInit) {
                TypFlags |= 1;
              }

              // If two channels map to the same absolute number, the later one overwrites the
              // earlier.
              this.m_DMXObjectItem[DMXKanalNr].TypFlags = (byte)TypFlags;
              this.m_DMXObjectItem[DMXKanalNr].KNXObjectNr = (ushort)knxo.ObjectNr;
            }
          }
        }
      }

      // Daten generieren.
      foreach (DMXObjectItem doi in this.m_DMXObjectItem) {
        this.AddAsByte(doi.TypFlags);
        this.AddAsWord(doi.KNXObjectNr);

      }
    }

    /// <summary>
    /// Disassembliert die Daten der DMXObjectTabelle (Debug)
    /// </summary>
    public string DebugDisassemble() {
      string sOut = string.Empty;
      int iOffs = 0;
      for (int i = 0; i < Festwerte.AnzahlSendekanalMAX; ++i) {
        byte TypFlags = this.GetByte(ref iOffs);
        ushort KNXObjectNr = this.GetWord(ref iOffs);

        // 0xFFFF marks an entry that no channel filled, so it is left out of the listing.
        if (KNXObjectNr != 0xFFFF) {
          sOut += string.Format("Idx-{0:000}: ", i);
          sOut += ((TypFlags & 32) != 0) ? "U" : "u";
          sOut += ((TypFlags & 16) != 0) ? "C" : "c";
          sOut += ((TypFlags & 8) != 0) ? "R" : "r";
          sOut += ((TypFlags & 4) != 0) ? "W" : "w";
          sOut += ((TypFlags & 2) != 0) ? "T" : "t";
          sOut += ((TypFlags & 1) != 0) ? "I" : "i";
          sOut += string.Format(" - KNXObjectNr = {0} - ", KNXObjectNr);
          int iTyp = (TypFlags >> 6) & 0x03;
          switch (iTyp) {
            case 0:
              sOut += "1Bit schalten";
              break;
            case 1:
              sOut += "4Bit dimmen";
              break;
            case 2:
              sOut += "8Bit Wert";
              break;
            case 3:
              sOut += "8Bit Master";
              break;
            default:
              sOut += "Typ=????";
              break;
          }
          sOut += "\r\n";
        }
      }
      return sOut;
    }
  }
}
