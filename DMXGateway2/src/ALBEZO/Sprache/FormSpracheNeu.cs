/*
 * Dialog for entering one language record: a key, an LCID, ANSI and OEM code pages, and English
 * and native names. Each public property reads or writes its text box directly, so a caller sets
 * values before showing the form and reads them back afterwards. The Ok button returns
 * DialogResult.OK and is also the AcceptButton, so Enter closes the form the same way.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DMXGateway2.ALBEZO.Sprache
{
  public class FormSpracheNeu : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.TextBox textBoxKey;
    private System.Windows.Forms.TextBox textBoxEnglish;
    private System.Windows.Forms.TextBox textBoxNative;
    private System.Windows.Forms.Label labelKey;
    private System.Windows.Forms.Label labelEnglish;
    private System.Windows.Forms.Label labelNative;
    private System.Windows.Forms.TextBox textBoxLCID;
    private System.Windows.Forms.Label labelLCID;
    private System.Windows.Forms.TextBox textBoxANSI;
    private System.Windows.Forms.Label labelANSI;
    private System.Windows.Forms.TextBox textBoxOEM;
    private System.Windows.Forms.Label labelOEM;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// None of these properties parse or check their text: LCID, ANSI and OEM come back as raw
    /// strings, and the labels only show sample formats such as "0407".
    /// </summary>
    public string Key
    {
      get { return textBoxKey.Text; }
      set { textBoxKey.Text = value; }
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

    public FormSpracheNeu()
    {
      // The text boxes exist only after this call, and until a property is set each box shows its
      // own control name as text.
      InitializeComponent();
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
      this.labelKey = new System.Windows.Forms.Label();
      this.textBoxKey = new System.Windows.Forms.TextBox();
      this.textBoxEnglish = new System.Windows.Forms.TextBox();
      this.labelEnglish = new System.Windows.Forms.Label();
      this.textBoxNative = new System.Windows.Forms.TextBox();
      this.labelNative = new System.Windows.Forms.Label();
      this.textBoxLCID = new System.Windows.Forms.TextBox();
      this.labelLCID = new System.Windows.Forms.Label();
      this.textBoxANSI = new System.Windows.Forms.TextBox();
      this.labelANSI = new System.Windows.Forms.Label();
      this.textBoxOEM = new System.Windows.Forms.TextBox();
      this.labelOEM = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // buttonOk
      // 
      this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOk.Location = new System.Drawing.Point(200, 254);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(88, 24);
      this.buttonOk.TabIndex = 0;
      this.buttonOk.Text = "&Ok";
      // 
      // labelKey
      // 
      this.labelKey.Location = new System.Drawing.Point(8, 8);
      this.labelKey.Name = "labelKey";
      this.labelKey.Size = new System.Drawing.Size(272, 16);
      this.labelKey.TabIndex = 1;
      this.labelKey.Text = "Key \"de-DE\":";
      // 
      // textBoxKey
      // 
      this.textBoxKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxKey.Location = new System.Drawing.Point(8, 24);
      this.textBoxKey.Name = "textBoxKey";
      this.textBoxKey.Size = new System.Drawing.Size(280, 20);
      this.textBoxKey.TabIndex = 2;
      this.textBoxKey.Text = "textBoxKey";
      // 
      // textBoxEnglish
      // 
      this.textBoxEnglish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxEnglish.Location = new System.Drawing.Point(8, 184);
      this.textBoxEnglish.Name = "textBoxEnglish";
      this.textBoxEnglish.Size = new System.Drawing.Size(280, 20);
      this.textBoxEnglish.TabIndex = 4;
      this.textBoxEnglish.Text = "textBoxEnglish";
      // 
      // labelEnglish
      // 
      this.labelEnglish.Location = new System.Drawing.Point(8, 168);
      this.labelEnglish.Name = "labelEnglish";
      this.labelEnglish.Size = new System.Drawing.Size(282, 16);
      this.labelEnglish.TabIndex = 3;
      this.labelEnglish.Text = "English \"German (Germany)\" :";
      // 
      // textBoxNative
      // 
      this.textBoxNative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxNative.Location = new System.Drawing.Point(8, 224);
      this.textBoxNative.Name = "textBoxNative";
      this.textBoxNative.Size = new System.Drawing.Size(280, 20);
      this.textBoxNative.TabIndex = 6;
      this.textBoxNative.Text = "textBoxNative";
      // 
      // labelNative
      // 
      this.labelNative.Location = new System.Drawing.Point(8, 208);
      this.labelNative.Name = "labelNative";
      this.labelNative.Size = new System.Drawing.Size(280, 16);
      this.labelNative.TabIndex = 5;
      this.labelNative.Text = "Native \"Deutsch (Deutschland)\":";
      // 
      // textBoxLCID
      // 
      this.textBoxLCID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLCID.Location = new System.Drawing.Point(8, 64);
      this.textBoxLCID.Name = "textBoxLCID";
      this.textBoxLCID.Size = new System.Drawing.Size(280, 20);
      this.textBoxLCID.TabIndex = 8;
      this.textBoxLCID.Text = "textBoxLCID";
      // 
      // labelLCID
      // 
      this.labelLCID.Location = new System.Drawing.Point(8, 48);
      this.labelLCID.Name = "labelLCID";
      this.labelLCID.Size = new System.Drawing.Size(272, 16);
      this.labelLCID.TabIndex = 7;
      this.labelLCID.Text = "LCID \"0407\":";
      // 
      // textBoxANSI
      // 
      this.textBoxANSI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxANSI.Location = new System.Drawing.Point(8, 104);
      this.textBoxANSI.Name = "textBoxANSI";
      this.textBoxANSI.Size = new System.Drawing.Size(280, 20);
      this.textBoxANSI.TabIndex = 10;
      this.textBoxANSI.Text = "textBoxANSI";
      // 
      // labelANSI
      // 
      this.labelANSI.Location = new System.Drawing.Point(8, 88);
      this.labelANSI.Name = "labelANSI";
      this.labelANSI.Size = new System.Drawing.Size(272, 16);
      this.labelANSI.TabIndex = 9;
      this.labelANSI.Text = "ANSI \"1252\":";
      // 
      // textBoxOEM
      // 
      this.textBoxOEM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxOEM.Location = new System.Drawing.Point(8, 144);
      this.textBoxOEM.Name = "textBoxOEM";
      this.textBoxOEM.Size = new System.Drawing.Size(280, 20);
      this.textBoxOEM.TabIndex = 12;
      this.textBoxOEM.Text = "textBoxOEM";
      // 
      // labelOEM
      // 
      this.labelOEM.Location = new System.Drawing.Point(8, 128);
      this.labelOEM.Name = "labelOEM";
      this.labelOEM.Size = new System.Drawing.Size(272, 16);
      this.labelOEM.TabIndex = 11;
      this.labelOEM.Text = "OEM \"850\":";
      // 
      // FormSpracheNeu
      // 
      this.AcceptButton = this.buttonOk;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(292, 283);
      this.Controls.Add(this.textBoxOEM);
      this.Controls.Add(this.labelOEM);
      this.Controls.Add(this.textBoxANSI);
      this.Controls.Add(this.labelANSI);
      this.Controls.Add(this.textBoxLCID);
      this.Controls.Add(this.labelLCID);
      this.Controls.Add(this.textBoxNative);
      this.Controls.Add(this.textBoxEnglish);
      this.Controls.Add(this.textBoxKey);
      this.Controls.Add(this.labelNative);
      this.Controls.Add(this.labelEnglish);
      this.Controls.Add(this.labelKey);
      this.Controls.Add(this.buttonOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSpracheNeu";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "neue DMX2Sprache";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
