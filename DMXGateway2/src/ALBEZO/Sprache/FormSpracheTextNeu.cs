/*
 * Shows one missing text entry for editing through string properties that read and write the text
 * boxes, so the caller fills them, calls ShowDialog and reads them back. Load snapshots the three
 * editable values as the caller set them, and FormClosed puts that snapshot back whenever the
 * result is not OK. Enter and Escape map to OK and Abbrechen through AcceptButton and
 * CancelButton, and both buttons close the dialog by their DialogResult alone.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DMXGateway2.ALBEZO.Sprache
{
  /// <summary>
  /// Dialog for a text missing in the language file; the properties read and write the text boxes
  /// directly. Only ID, Info and Kommentar can be edited, the rest is shown for information. The
  /// dialog is shown from inside DMX2Sprache.TranslateText, so it is not translated itself.
  /// </summary>
  public class FormSpracheTextNeu : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TextBox textBoxPfad;
    private System.Windows.Forms.Label labelPfad;
    private System.Windows.Forms.TextBox textBoxID;
    private System.Windows.Forms.Label labelID;
    private System.Windows.Forms.TextBox textBoxInfo;
    private System.Windows.Forms.Label labelInfo;
    private System.Windows.Forms.TextBox textBoxKommentar;
    private System.Windows.Forms.Label labelKommentar;
    private System.Windows.Forms.TextBox textBoxLCID;
    private System.Windows.Forms.Label labelLCID;
    private System.Windows.Forms.TextBox textBoxANSI;
    private System.Windows.Forms.Label labelANSI;
    private System.Windows.Forms.TextBox textBoxOEM;
    private System.Windows.Forms.Label labelOEM;
    private System.Windows.Forms.TextBox textBoxEnglish;
    private System.Windows.Forms.Label labelEnglish;
    private System.Windows.Forms.TextBox textBoxNative;
    private System.Windows.Forms.Label labelNative;
    /// <summary>
    /// Stays null here, since InitializeComponent creates no components, and Dispose checks for
    /// that.
    /// </summary>
    private System.ComponentModel.Container components = null;

    // Werte beim Öffnen des Dialogs; Abbrechen stellt sie wieder her
    private string m_sID;
    private string m_sInfo;
    private string m_sKommentar;

    /// <summary>
    /// XPath of the missing entry with the key in brackets; display only.
    /// </summary>
    public string Pfad
    {
      get { return textBoxPfad.Text; }
      set { textBoxPfad.Text = value; }
    }

    /// <summary>
    /// A value set before ShowDialog becomes the baseline that a cancelled dialog restores.
    /// </summary>
    public string ID
    {
      get { return textBoxID.Text; }
      set { textBoxID.Text = value; }
    }

    /// <summary>
    /// The translated text that is stored for the key.
    /// </summary>
    public string Info
    {
      get { return textBoxInfo.Text; }
      set { textBoxInfo.Text = value; }
    }

    public string Kommentar
    {
      get { return textBoxKommentar.Text; }
      set { textBoxKommentar.Text = value; }
    }

    /// <summary>
    /// The box is read-only, so only this setter changes it; the same holds for ANSI, OEM, English
    /// and Native.
    /// </summary>
    public string LCID
    {
      get { return textBoxLCID.Text; }
      set { textBoxLCID.Text = value; }
    }

    public string ANSI
    {
      get { return textBoxANSI.Text; }
      set { textBoxANSI.Text = value; }
    }

    public string OEM
    {
      get { return textBoxOEM.Text; }
      set { textBoxOEM.Text = value; }
    }

    public string English
    {
      get { return textBoxEnglish.Text; }
      set { textBoxEnglish.Text = value; }
    }

    public string Native
    {
      get { return textBoxNative.Text; }
      set { textBoxNative.Text = value; }
    }

    public FormSpracheTextNeu()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Values set on the properties after Load are not part of the snapshot, so a later cancel
    /// falls back to what the boxes held at Load.
    /// </summary>
    private void FormSpracheTextNeu_Load(object sender, System.EventArgs e)
    {
      // The caller sets the properties before ShowDialog, so these are the incoming values.
      m_sID = textBoxID.Text;
      m_sInfo = textBoxInfo.Text;
      m_sKommentar = textBoxKommentar.Text;
    }

    /// <summary>
    /// FormClosed runs after DialogResult is final, so the check sees the result of the button, the
    /// key or the close box.
    /// </summary>
    private void FormSpracheTextNeu_FormClosed(object sender, FormClosedEventArgs e)
    {
      // The caller reads ID, Info and Kommentar whatever the result, so anything but OK (also the
      // close box) hands back the incoming values.
      if (this.DialogResult != DialogResult.OK)
      {
        // A form shown with ShowDialog is not disposed on closing, so the caller's reads after it
        // returns see these restored texts.
        textBoxID.Text = m_sID;
        textBoxInfo.Text = m_sInfo;
        textBoxKommentar.Text = m_sKommentar;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonOk = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.labelPfad = new System.Windows.Forms.Label();
      this.textBoxPfad = new System.Windows.Forms.TextBox();
      this.labelID = new System.Windows.Forms.Label();
      this.textBoxID = new System.Windows.Forms.TextBox();
      this.labelInfo = new System.Windows.Forms.Label();
      this.textBoxInfo = new System.Windows.Forms.TextBox();
      this.labelKommentar = new System.Windows.Forms.Label();
      this.textBoxKommentar = new System.Windows.Forms.TextBox();
      this.labelLCID = new System.Windows.Forms.Label();
      this.textBoxLCID = new System.Windows.Forms.TextBox();
      this.labelANSI = new System.Windows.Forms.Label();
      this.textBoxANSI = new System.Windows.Forms.TextBox();
      this.labelOEM = new System.Windows.Forms.Label();
      this.textBoxOEM = new System.Windows.Forms.TextBox();
      this.labelEnglish = new System.Windows.Forms.Label();
      this.textBoxEnglish = new System.Windows.Forms.TextBox();
      this.labelNative = new System.Windows.Forms.Label();
      this.textBoxNative = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // buttonOk
      // 
      this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOk.Location = new System.Drawing.Point(216, 374);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(88, 24);
      this.buttonOk.TabIndex = 0;
      this.buttonOk.Text = "&Ok";
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(312, 374);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(88, 24);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "&Abbrechen";
      // 
      // labelPfad
      // 
      this.labelPfad.Location = new System.Drawing.Point(8, 8);
      this.labelPfad.Name = "labelPfad";
      this.labelPfad.Size = new System.Drawing.Size(392, 16);
      this.labelPfad.TabIndex = 2;
      this.labelPfad.Text = "Pfad:";
      // 
      // textBoxPfad
      // 
      this.textBoxPfad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxPfad.Location = new System.Drawing.Point(8, 24);
      this.textBoxPfad.Name = "textBoxPfad";
      this.textBoxPfad.ReadOnly = true;
      this.textBoxPfad.Size = new System.Drawing.Size(392, 20);
      this.textBoxPfad.TabIndex = 3;
      // 
      // labelID
      // 
      this.labelID.Location = new System.Drawing.Point(8, 48);
      this.labelID.Name = "labelID";
      this.labelID.Size = new System.Drawing.Size(392, 16);
      this.labelID.TabIndex = 4;
      this.labelID.Text = "ID:";
      // 
      // textBoxID
      // 
      this.textBoxID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxID.Location = new System.Drawing.Point(8, 64);
      this.textBoxID.Name = "textBoxID";
      this.textBoxID.Size = new System.Drawing.Size(392, 20);
      this.textBoxID.TabIndex = 5;
      // 
      // labelInfo
      // 
      this.labelInfo.Location = new System.Drawing.Point(8, 88);
      this.labelInfo.Name = "labelInfo";
      this.labelInfo.Size = new System.Drawing.Size(392, 16);
      this.labelInfo.TabIndex = 6;
      this.labelInfo.Text = "Text:";
      // 
      // textBoxInfo
      // 
      this.textBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxInfo.Location = new System.Drawing.Point(8, 104);
      this.textBoxInfo.Name = "textBoxInfo";
      this.textBoxInfo.Size = new System.Drawing.Size(392, 20);
      this.textBoxInfo.TabIndex = 7;
      // 
      // labelKommentar
      // 
      this.labelKommentar.Location = new System.Drawing.Point(8, 128);
      this.labelKommentar.Name = "labelKommentar";
      this.labelKommentar.Size = new System.Drawing.Size(392, 16);
      this.labelKommentar.TabIndex = 8;
      this.labelKommentar.Text = "Kommentar:";
      // 
      // textBoxKommentar
      // 
      this.textBoxKommentar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxKommentar.Location = new System.Drawing.Point(8, 144);
      this.textBoxKommentar.Name = "textBoxKommentar";
      this.textBoxKommentar.Size = new System.Drawing.Size(392, 20);
      this.textBoxKommentar.TabIndex = 9;
      // 
      // labelLCID
      // 
      this.labelLCID.Location = new System.Drawing.Point(8, 168);
      this.labelLCID.Name = "labelLCID";
      this.labelLCID.Size = new System.Drawing.Size(392, 16);
      this.labelLCID.TabIndex = 10;
      this.labelLCID.Text = "LCID:";
      // 
      // textBoxLCID
      // 
      this.textBoxLCID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLCID.Location = new System.Drawing.Point(8, 184);
      this.textBoxLCID.Name = "textBoxLCID";
      this.textBoxLCID.ReadOnly = true;
      this.textBoxLCID.Size = new System.Drawing.Size(392, 20);
      this.textBoxLCID.TabIndex = 11;
      // 
      // labelANSI
      // 
      this.labelANSI.Location = new System.Drawing.Point(8, 208);
      this.labelANSI.Name = "labelANSI";
      this.labelANSI.Size = new System.Drawing.Size(392, 16);
      this.labelANSI.TabIndex = 12;
      this.labelANSI.Text = "ANSI:";
      // 
      // textBoxANSI
      // 
      this.textBoxANSI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxANSI.Location = new System.Drawing.Point(8, 224);
      this.textBoxANSI.Name = "textBoxANSI";
      this.textBoxANSI.ReadOnly = true;
      this.textBoxANSI.Size = new System.Drawing.Size(392, 20);
      this.textBoxANSI.TabIndex = 13;
      // 
      // labelOEM
      // 
      this.labelOEM.Location = new System.Drawing.Point(8, 248);
      this.labelOEM.Name = "labelOEM";
      this.labelOEM.Size = new System.Drawing.Size(392, 16);
      this.labelOEM.TabIndex = 14;
      this.labelOEM.Text = "OEM:";
      // 
      // textBoxOEM
      // 
      this.textBoxOEM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxOEM.Location = new System.Drawing.Point(8, 264);
      this.textBoxOEM.Name = "textBoxOEM";
      this.textBoxOEM.ReadOnly = true;
      this.textBoxOEM.Size = new System.Drawing.Size(392, 20);
      this.textBoxOEM.TabIndex = 15;
      // 
      // labelEnglish
      // 
      this.labelEnglish.Location = new System.Drawing.Point(8, 288);
      this.labelEnglish.Name = "labelEnglish";
      this.labelEnglish.Size = new System.Drawing.Size(392, 16);
      this.labelEnglish.TabIndex = 16;
      this.labelEnglish.Text = "English:";
      // 
      // textBoxEnglish
      // 
      this.textBoxEnglish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxEnglish.Location = new System.Drawing.Point(8, 304);
      this.textBoxEnglish.Name = "textBoxEnglish";
      this.textBoxEnglish.ReadOnly = true;
      this.textBoxEnglish.Size = new System.Drawing.Size(392, 20);
      this.textBoxEnglish.TabIndex = 17;
      // 
      // labelNative
      // 
      this.labelNative.Location = new System.Drawing.Point(8, 328);
      this.labelNative.Name = "labelNative";
      this.labelNative.Size = new System.Drawing.Size(392, 16);
      this.labelNative.TabIndex = 18;
      this.labelNative.Text = "Native:";
      // 
      // textBoxNative
      // 
      this.textBoxNative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxNative.Location = new System.Drawing.Point(8, 344);
      this.textBoxNative.Name = "textBoxNative";
      this.textBoxNative.ReadOnly = true;
      this.textBoxNative.Size = new System.Drawing.Size(392, 20);
      this.textBoxNative.TabIndex = 19;
      // 
      // FormSpracheTextNeu
      // 
      this.AcceptButton = this.buttonOk;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(408, 405);
      this.Controls.Add(this.textBoxNative);
      this.Controls.Add(this.labelNative);
      this.Controls.Add(this.textBoxEnglish);
      this.Controls.Add(this.labelEnglish);
      this.Controls.Add(this.textBoxOEM);
      this.Controls.Add(this.labelOEM);
      this.Controls.Add(this.textBoxANSI);
      this.Controls.Add(this.labelANSI);
      this.Controls.Add(this.textBoxLCID);
      this.Controls.Add(this.labelLCID);
      this.Controls.Add(this.textBoxKommentar);
      this.Controls.Add(this.labelKommentar);
      this.Controls.Add(this.textBoxInfo);
      this.Controls.Add(this.labelInfo);
      this.Controls.Add(this.textBoxID);
      this.Controls.Add(this.labelID);
      this.Controls.Add(this.textBoxPfad);
      this.Controls.Add(this.labelPfad);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSpracheTextNeu";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "neuer Text";
      this.Load += new System.EventHandler(this.FormSpracheTextNeu_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSpracheTextNeu_FormClosed);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
