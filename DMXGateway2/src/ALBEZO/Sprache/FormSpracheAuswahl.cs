/*
 * Lets the user switch language. On load the form translates its own caption and controls through
 * the shared DMX2Sprache, fills the sorted list with the native names returned by Sprachen and
 * preselects the one whose file matches DateiName. OK and double click both end in SelectAuswahl,
 * while Cancel closes without loading anything.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DMXGateway2.ALBEZO.Sprache
{
  /// <summary>
  /// Dialog that lists the language files by their native name. OK loads the chosen language into
  /// the given DMX2Sprache before the dialog returns, so the caller only has to translate again.
  /// </summary>
  public class FormSpracheAuswahl : System.Windows.Forms.Form
  {
    /// <summary>
    /// The same object the caller passes in. SelectAuswahl reloads it in place, so the caller sees
    /// the new language without reading anything back from the dialog.
    /// </summary>
    private DMX2Sprache m_Sprache;
    // native Name -> Dateiname ohne Erweiterung
    private Hashtable m_Sprachen;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox groupBoxSprache;
    private System.Windows.Forms.ListBox listBoxSprache;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.Button buttonCancel;

    public FormSpracheAuswahl(Icon _Icon, DMX2Sprache _Sprache)
    {
      m_Sprache = _Sprache;
      InitializeComponent();
      this.Icon = _Icon;
    }

    private void FormSpracheAuswahl_Load(object sender, EventArgs e)
    {
      Translate();

      // Kept in a field because SelectAuswahl maps the selected native name back to its file name
      // through this table.
      m_Sprachen = m_Sprache.Sprachen();
      object oAktuell = null;
      listBoxSprache.Items.Clear();
      foreach (DictionaryEntry oE in m_Sprachen)
      {
        listBoxSprache.Items.Add(oE.Key);
        // Assumes every value is a string. If no file matches DateiName, nothing is preselected
        // and OK stays disabled.
        if ((string)oE.Value == m_Sprache.DateiName)
          oAktuell = oE.Key;
      }
      // Die aktuelle Sprache vorauswählen; erst nach dem Füllen, da die Liste sortiert ist
      if (oAktuell != null)
        listBoxSprache.SelectedItem = oAktuell;
      buttonOk.Enabled = listBoxSprache.SelectedIndex >= 0;
    }

    private void Translate()
    {
      this.Text = m_Sprache.TranslateText(this.Name, "Caption");

      // Every private field is passed to TranslateObject; it translates the controls only.
      System.Reflection.FieldInfo[] oFIs = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
      foreach (System.Reflection.FieldInfo oFI in oFIs)
      {
        m_Sprache.TranslateObject(this, oFI.GetValue(this));
      }
    }

    private void listBoxSprache_SelectedIndexChanged(object sender, EventArgs e)
    {
      buttonOk.Enabled = listBoxSprache.SelectedIndex >= 0;
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
      SelectAuswahl();
    }

    private void listBoxSprache_DoubleClick(object sender, EventArgs e)
    {
      SelectAuswahl();
    }

    private void SelectAuswahl()
    {
      if (listBoxSprache.SelectedIndex < 0)
        return;
      // Die gewählte Sprache laden, bevor der Aufrufer neu übersetzt
      m_Sprache.Load((string)m_Sprachen[listBoxSprache.SelectedItem]);
      // buttonOk has no DialogResult of its own, so this assignment is the only path that closes
      // the dialog with OK.
      this.DialogResult = DialogResult.OK;
    }

    #region designer
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.groupBoxSprache = new System.Windows.Forms.GroupBox();
      this.listBoxSprache = new System.Windows.Forms.ListBox();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOk = new System.Windows.Forms.Button();
      this.groupBoxSprache.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxSprache
      // 
      this.groupBoxSprache.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxSprache.Controls.Add(this.listBoxSprache);
      this.groupBoxSprache.Location = new System.Drawing.Point(12, 12);
      this.groupBoxSprache.Name = "groupBoxSprache";
      this.groupBoxSprache.Size = new System.Drawing.Size(270, 131);
      this.groupBoxSprache.TabIndex = 2;
      this.groupBoxSprache.TabStop = false;
      this.groupBoxSprache.Text = "Sprache";
      // 
      // listBoxSprache
      // 
      this.listBoxSprache.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.listBoxSprache.FormattingEnabled = true;
      this.listBoxSprache.Location = new System.Drawing.Point(6, 19);
      this.listBoxSprache.Name = "listBoxSprache";
      this.listBoxSprache.Size = new System.Drawing.Size(258, 95);
      this.listBoxSprache.Sorted = true;
      this.listBoxSprache.TabIndex = 0;
      this.listBoxSprache.SelectedIndexChanged += new System.EventHandler(this.listBoxSprache_SelectedIndexChanged);
      this.listBoxSprache.DoubleClick += new System.EventHandler(this.listBoxSprache_DoubleClick);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(207, 149);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Abbrechen";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonOk
      // 
      this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOk.Location = new System.Drawing.Point(125, 149);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(75, 23);
      this.buttonOk.TabIndex = 0;
      this.buttonOk.Text = "OK";
      this.buttonOk.UseVisualStyleBackColor = true;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // FormSpracheAuswahl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(294, 181);
      this.Controls.Add(this.groupBoxSprache);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSpracheAuswahl";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Sprache auswählen";
      this.Load += new System.EventHandler(this.FormSpracheAuswahl_Load);
      this.groupBoxSprache.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
