/*
 * A modal dialog edits the priority, type and six flags of one KNXObject, changing the passed
 * object in place. The constructor stores the language and the object and disables both combo
 * boxes. On Load the combos are filled with translated wrapper items, the control texts are
 * translated and the controls are set from the object. The Default button restores a fixed flag
 * set and Low priority but keeps the object's type. OK compares every control with the object and
 * writes all values back only when at least one differs, then sets DialogResult to OK or Ignore.
 */
namespace DMXGateway2.KNX {
  using System;
  using System.Data;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Forms;
  using DMXGateway2.ALBEZO.Sprache;
  using KNXBasics;

  /// <summary>
  /// Editieren eines KNXObjectes.
  /// </summary>
  public partial class FormEditKNXObject : Form {
    /// <summary>
    /// Die Sprache.
    /// </summary>
    private DMX2Sprache m_Sprache;

    /// <summary>
    /// Das bearbeitete Objekt.
    /// </summary>
    private KNXObject m_KNXObject;
    
    /// <summary>
    /// Constructor.
    /// </summary>
    public FormEditKNXObject(DMX2Sprache _Sprache, KNXObject _KNXObject) {
      this.m_Sprache = _Sprache;
      this.m_KNXObject = _KNXObject;

      this.InitializeComponent();

      // Both combo boxes only display their values; the user cannot pick another priority or type
      // here, though the handlers below still select items in code.
      this.comboBoxType.Enabled = false;
      this.comboBoxPriority.Enabled = false;
    }

    #region Events
    /// <summary>
    /// Das Form wird geladen.
    /// </summary>
    private void FormEditKNXObject_Load(object sender, EventArgs e) {
      // Die Combo-Boxen laden.
      this.comboBoxPriority.Items.Clear();
      // The wrappers carry the enum value and a translated name, and their ToString supplies the
      // text shown in the combo box.
      this.comboBoxPriority.Items.Add(new KNXPriorityForEdit(this.m_Sprache, KNXPriority.System));
      this.comboBoxPriority.Items.Add(new KNXPriorityForEdit(this.m_Sprache, KNXPriority.Alarm));
      this.comboBoxPriority.Items.Add(new KNXPriorityForEdit(this.m_Sprache, KNXPriority.Hight));
      this.comboBoxPriority.Items.Add(new KNXPriorityForEdit(this.m_Sprache, KNXPriority.Low));

      this.comboBoxType.Items.Clear();
      this.comboBoxType.Items.Add(new KNXObjectTypeForEdit(this.m_Sprache, KNXObjectType.Master));
      this.comboBoxType.Items.Add(new KNXObjectTypeForEdit(this.m_Sprache, KNXObjectType.Wert));
      this.comboBoxType.Items.Add(new KNXObjectTypeForEdit(this.m_Sprache, KNXObjectType.Dimmer));
      this.comboBoxType.Items.Add(new KNXObjectTypeForEdit(this.m_Sprache, KNXObjectType.Schalter));
      
      // Die Controls laden.
      this.Translate();

      // Aktuelle einstellungen reinschreiben.
      foreach( KNXPriorityForEdit kpe in this.comboBoxPriority.Items ) {
        // The match compares enum values; the loop stops at the first hit, so the selection is the
        // item for the object's current priority.
        if( kpe.Priority == this.m_KNXObject.Priority ) {
          this.comboBoxPriority.SelectedItem = kpe;
          break;
        }
      }

      foreach( KNXObjectTypeForEdit kot in this.comboBoxType.Items ) {
        // Setting SelectedItem raises SelectedIndexChanged, which fills the length label for the
        // selected type.
        if( kot.Type == this.m_KNXObject.Type ) {
          this.comboBoxType.SelectedItem = kot;
          break;
        }
      }

      this.checkBoxCommunication.Checked = this.m_KNXObject.Flags.Communication;
      this.checkBoxRead.Checked = this.m_KNXObject.Flags.Read;
      this.checkBoxWrite.Checked = this.m_KNXObject.Flags.Write;
      this.checkBoxTransmit.Checked = this.m_KNXObject.Flags.Transmit;
      this.checkBoxUpdate.Checked = this.m_KNXObject.Flags.Update;
      this.checkBoxReadOnInit.Checked = this.m_KNXObject.Flags.ReadOnInit;
    }

    /// <summary>
    /// Den Typ hat sich geändert.
    /// </summary>
    private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e) {
      // The item is a KNXObjectTypeForEdit because only such wrappers are added to this combo box
      // in the Load handler.
      KNXObjectTypeForEdit kot = this.comboBoxType.SelectedItem as KNXObjectTypeForEdit;
      switch( kot.Type ) {
        case KNXObjectType.Wert :
          this.labelLengthValue.Text = "8 Bit";   
          break;
        // Master is shown with the same 8 Bit length as Wert.
        case KNXObjectType.Master :
          // Master is shown with the same 8 Bit length as Wert.
          this.labelLengthValue.Text = "8 Bit";   
          break;
        case KNXObjectType.Dimmer :
          this.labelLengthValue.Text = "4 Bit";   
          break;
        case KNXObjectType.Schalter :
          this.labelLengthValue.Text = "1 Bit";   
          break;
        default:
          this.labelLengthValue.Text = String.Empty;   
          break;
      }
    }
    #endregion

    #region Methoden
    /// <summary>
    /// Die Controls laden.
    /// </summary>
    private void Translate() {
      // The caption is looked up with the form's Name and the key "Caption".
      this.Text = this.m_Sprache.TranslateText(this.Name, "Caption");

      // Controls übersetzen.
      System.Reflection.FieldInfo[] fil = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
      foreach ( System.Reflection.FieldInfo fi in fil ) {
        // The value of every non-public field is handed to TranslateObject, not only the controls
        // but also m_Sprache, m_KNXObject and components; what happens to each value is decided
        // there.
        this.m_Sprache.TranslateObject(this, fi.GetValue(this));
      }
    }
    #endregion

    #region Methoden von Benutzer-Interface
    /// <summary>
    /// Die Default-Einstellungen wieder herstellen.
    /// </summary>
    private void buttonDefault_Click(object sender, EventArgs e) {
      foreach( KNXPriorityForEdit kpe in this.comboBoxPriority.Items ) {
        if( kpe.Priority == KNXPriority.Low ) {
          this.comboBoxPriority.SelectedItem = kpe;
          break;
        }
      }

      // The type is reset to the object's own type, so Default leaves the type unchanged.
      foreach( KNXObjectTypeForEdit kot in this.comboBoxType.Items ) {
        if( kot.Type == this.m_KNXObject.Type ) {
          this.comboBoxType.SelectedItem = kot;
          break;
        }
      }

      // The default flags switch Communication, Write, Transmit and Update on and Read and
      // ReadOnInit off.
      this.checkBoxCommunication.Checked = true;
      this.checkBoxRead.Checked = false;
      this.checkBoxWrite.Checked = true;
      this.checkBoxTransmit.Checked = true;
      this.checkBoxUpdate.Checked = true;
      this.checkBoxReadOnInit.Checked = false;
    }

    /// <summary>
    /// Die Einstellungen übernehmen.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e) {
      // Becomes true when any control differs from the object; for example, toggling only Read
      // sets it, and then all eight values are copied back.
      bool bGeaendert = false;

      KNXPriorityForEdit kpe = this.comboBoxPriority.SelectedItem as KNXPriorityForEdit;
      if (kpe.Priority != this.m_KNXObject.Priority) {
        bGeaendert = true;
      }

      KNXObjectTypeForEdit kot = this.comboBoxType.SelectedItem as KNXObjectTypeForEdit;
      if( kot.Type != this.m_KNXObject.Type ) {
        bGeaendert = true;
      }

      if (this.checkBoxCommunication.Checked != this.m_KNXObject.Flags.Communication) {
        bGeaendert = true;
      }

      if (this.checkBoxRead.Checked != this.m_KNXObject.Flags.Read) {
        bGeaendert = true;
      }

      if (this.checkBoxWrite.Checked != this.m_KNXObject.Flags.Write) {
        bGeaendert = true;
      }
      
      if (this.checkBoxTransmit.Checked != this.m_KNXObject.Flags.Transmit) {
        bGeaendert = true;
      }

      if (this.checkBoxUpdate.Checked != this.m_KNXObject.Flags.Update) {
        bGeaendert = true;
      }

      if (this.checkBoxReadOnInit.Checked != this.m_KNXObject.Flags.ReadOnInit) {
        bGeaendert = true;
      }

      if (bGeaendert) {
        // All values are written, including those that did not change, so the object ends up
        // matching the dialog exactly.
        this.m_KNXObject.Priority =  kpe.Priority;
        this.m_KNXObject.Type = kot.Type;
        this.m_KNXObject.Flags.Communication = this.checkBoxCommunication.Checked;
        this.m_KNXObject.Flags.Read = this.checkBoxRead.Checked;
        this.m_KNXObject.Flags.Write = this.checkBoxWrite.Checked;
        this.m_KNXObject.Flags.Transmit = this.checkBoxTransmit.Checked;
        this.m_KNXObject.Flags.Update = this.checkBoxUpdate.Checked;
        this.m_KNXObject.Flags.ReadOnInit = this.checkBoxReadOnInit.Checked;
        // Setting DialogResult on a form shown modally closes it, and the caller receives OK.
        this.DialogResult = DialogResult.OK;
      } else {
        // Ignore tells the caller that nothing differed and that the object was left untouched.
        this.DialogResult = DialogResult.Ignore;    
      }
    }
    #endregion
  }
}
