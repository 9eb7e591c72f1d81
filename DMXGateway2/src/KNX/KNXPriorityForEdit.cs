namespace DMXGateway2.KNX {
  using System;

  using DMXGateway2.ALBEZO.Sprache;
  using KNXBasics;

  /// <summary>
  /// Die Priority zum editieren.
  /// </summary>
  public class KNXPriorityForEdit {
    /// <summary>
    /// Die KNXPriority im Klartext.
    /// </summary>
    public KNXPriority Priority;

    /// <summary>
    /// Der Name für den Anwender.
    /// </summary>
    public string Name;

    /// <summary>
    /// Constructor.
    /// </summary>
    public KNXPriorityForEdit(DMX2Sprache _Sprache, KNXPriority _KNXPriority) {
      this.Priority = _KNXPriority;
      // The enum name is the translation key; if the translation is empty, ToString falls back to
      // the enum name so the combo box never shows a blank entry.
      this.Name = _Sprache.TranslateText("KNXPriority", this.Priority.ToString());
    }

    /// <summary>
    /// Konvertiert die Priority für die ComboBox.
    /// </summary>
    public override string ToString() {
      if( String.IsNullOrEmpty(this.Name) ) {
        return this.Priority.ToString();
      }

      return this.Name;
    }
  }
}
