/*
 * Shows a modal dialog that imports KNX group addresses from an ETS3 export file into the open
 * project. On Load the captions are translated, the only usable options are fixed to the 3x1
 * layout with a header line and the tab separator, and the file box is filled from the profile.
 * Browsing seeds the file dialog from the same profile key and writes a confirmed choice back to
 * it. Start checks the path, turns the checked radio buttons into format and separator values, and
 * calls the project's group-address import. It marks the project dirty whether or not the import
 * works, and closes with OK only on success; Help opens a PDF that sits next to the executable.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using ProfileInfo;
using DMXGateway2.ALBEZO.Sprache;
using KNXBasics;

namespace DMXGateway2.KNX
{
	/// <summary>
	/// Import der Gruppenadressen aus einer ETS3 Exportdatei
	/// </summary>
	public class FormEts3GrpAddrImport : System.Windows.Forms.Form
	{
		/// <summary>
		/// Profile store, read in Load and in the browse handler and written only after a confirmed
		/// file choice.
		/// </summary>
		private ProfileInfo4 m_Profile;
		private DMX2Sprache m_Sprache;
		/// <summary>
		/// Supplies every message, dialog title, filter and the help file name used by the
		/// handlers.
		/// </summary>
		private DMX2Texte m_DMX2Texte;
		/// <summary>
		/// Import target; its Daten.GrpAddr does the parsing and its IsDirty flag is set by Start.
		/// </summary>
		private DMX2Projekt m_DMX2Projekt;
		/// <summary>
		/// Holds the profile path after Load, and after a Start click that passes both input checks
		/// it holds the text box path, even when the import then fails.
		/// </summary>
		private string m_ImportDatei;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBoxFormat;
		private System.Windows.Forms.RadioButton radioButtonFormat3x3;
		private System.Windows.Forms.RadioButton radioButtonFormat1x1;
		private System.Windows.Forms.RadioButton radioButtonFormat1x3;
		private System.Windows.Forms.RadioButton radioButtonFormat3x1;
		private System.Windows.Forms.CheckBox checkBoxFormatMitKopfzeile;
		private System.Windows.Forms.GroupBox groupBoxTrennzeichen;
		private System.Windows.Forms.RadioButton radioButtonSemikolon;
		private System.Windows.Forms.RadioButton radioButtonKomma;
		private System.Windows.Forms.RadioButton radioButtonTabulator;
		private System.Windows.Forms.GroupBox groupBoxDateiname;
		private System.Windows.Forms.TextBox textBoxDateiname;
		private System.Windows.Forms.Button buttonFileSuche;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonStart;
		/// <summary>
		/// One dialog instance is kept for the form's lifetime, so with no stored path it reopens
		/// where the previous click left it.
		/// </summary>
		private OpenFileDialog openFileDialogImportGA;
		private RadioButton radioButtonFormat2x2;
		private RadioButton radioButtonFormat1x2;
		private RadioButton radioButtonFormat2x1;
		private Button buttonHelp;
		private System.Diagnostics.Process processHelp;

		/// <summary>
		/// Lets the caller read which file was last used.
		/// </summary>
		public string ImportDatei
		{
			get { return m_ImportDatei; }
		}

		/// <summary>
		/// The ref parameters are copied into fields once, so if the caller later reassigns its
		/// variables this form does not see it. Translation waits for Load because the controls
		/// only exist after InitializeComponent.
		/// </summary>
		public FormEts3GrpAddrImport( ref ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMX2Texte _DMX2Texte, ref DMX2Projekt _DMX2Projekt )
		{
			// Profile
			this.m_Profile = _Profile;
			// Sprache
			this.m_Sprache = _Sprache;
			// Texte
			this.m_DMX2Texte = _DMX2Texte;
			// Projekt
			this.m_DMX2Projekt = _DMX2Projekt;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Bei Programmstart
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormEts3GrpAddrImport_Load(object sender, System.EventArgs e)
		{
			// Sprache
			this.Translate();
			// GUI
			radioButtonFormat3x1.Checked = true;
			checkBoxFormatMitKopfzeile.Checked = true;
			radioButtonTabulator.Checked = true;
			// Only the 3x1 layout stays selectable, so the check in the Load handler always leaves
			// format at Format3x1 unless these lines change.
			radioButtonFormat1x2.Enabled = false;	
			radioButtonFormat1x3.Enabled = false;	
			radioButtonFormat1x1.Enabled = false;	
			radioButtonFormat2x1.Enabled = false;	
			radioButtonFormat2x2.Enabled = false;	
			radioButtonFormat3x3.Enabled = false;	
			// Default Value laden
			m_ImportDatei = this.m_Profile.getString( "ETS3ImportFileGA", "Last", "" );
			// The box starts with the last path saved under ETS3ImportFileGA/Last; an empty string
			// means no import has been picked yet.
			textBoxDateiname.Text = m_ImportDatei;
		}

		/// <summary>
		/// Sprachanpassung
		/// </summary>
		private void Translate()
		{
			// Caption übersetzen
			this.Text = this.m_Sprache.TranslateText( this.Name, "Caption" );
			// alle Control's übersetzen
			FieldInfo[] fieldInfos = this.GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static );
			
			// Because reflection reaches the private designer fields, a newly added control is
			// passed to translation without editing this loop.
			foreach ( FieldInfo fieldInfo in fieldInfos )
			{
				// Every private field is handed to TranslateObject, including non-control fields
				// such as the profile and the process, so TranslateObject has to accept any
				// object.
				this.m_Sprache.TranslateObject( this, fieldInfo.GetValue( this ) );
			}
		}

		/// <summary>
		/// Suche der Datei
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFileSuche_Click(object sender, System.EventArgs e)
		{
			// This reads the profile rather than the text box, so a path typed by hand does not
			// seed the dialog.
			string sPfad = this.m_Profile.getString( "ETS3ImportFileGA", "Last", "" );
			
			// Without a stored path the dialog keeps its own start folder; Path.GetDirectoryName
			// would not give a usable folder for an empty string.
			if ( sPfad != string.Empty )
			{
				openFileDialogImportGA.InitialDirectory = Path.GetDirectoryName( sPfad );
				openFileDialogImportGA.FileName = Path.GetFileName( sPfad );
			}
			
			openFileDialogImportGA.Title = m_DMX2Texte.openFileDialogImportGATitle;
			openFileDialogImportGA.Filter = m_DMX2Texte.FileDialogCSVFilter;
			openFileDialogImportGA.DefaultExt = m_DMX2Texte.DefaultExt;
			DialogResult dialogResult = this.openFileDialogImportGA.ShowDialog();
			
			// On Cancel neither the profile nor the text box changes.
			if ( dialogResult == DialogResult.OK )
			{
				sPfad = openFileDialogImportGA.FileName;
				// The path is stored only when the dialog returns OK, so cancelling keeps the
				// previous default.
				this.m_Profile.setString( "ETS3ImportFileGA", "Last", sPfad );
				
				// Only the box changes here; m_ImportDatei picks up the path when Start runs.
				textBoxDateiname.Text = sPfad;
			}
		}

		/// <summary>
		/// Ausführen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonStart_Click( object sender, EventArgs e )
		{
			// Every early return below passes through the outer finally, so the wait cursor is
			// always reset.
			this.Cursor = Cursors.WaitCursor;

			try
			{
				// These starting values apply when no button in a group is checked; if none of the
				// three separators is checked, Tabulator is used.
				bool istMitKopfzeile = false;
				ETS3ImportFormat format = ETS3ImportFormat.Format31;
				ETS3ImportTrennzeichen trennZeichen = ETS3ImportTrennzeichen.Tabulator;

				// Alle Eingaben testen
				if ( this.textBoxDateiname.Text == string.Empty )
				{
					// A path of only spaces passes this test, but File.Exists returns false for
					// it, so the next check reports it.
					MessageBox.Show( this.m_DMX2Texte.InputIsEmpty, this.m_DMX2Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand );
					return;
				}
				
				// A missing file is caught here, but the file can still fail to parse;
				// EtsImportFromFile reports that by returning false.
				if ( !File.Exists( this.textBoxDateiname.Text ) )
				{
					MessageBox.Show( this.m_DMX2Texte.FileNotExist, this.m_DMX2Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand );
					return;
				}
				
				// Set before the import runs, so ImportDatei reflects the attempted file even if
				// parsing fails.
				m_ImportDatei = this.textBoxDateiname.Text;
				
				// This try has no catch, so an exception from the import goes past both finally
				// blocks and leaves the handler.
				try
				{
					// Format bestimmen
					istMitKopfzeile = this.checkBoxFormatMitKopfzeile.Checked;
					// These checks run in sequence and the last checked button wins; the grouping
					// makes only one button checked at a time.
					if ( this.radioButtonFormat1x1.Checked ) format = ETS3ImportFormat.Format11;
					if ( this.radioButtonFormat1x3.Checked ) format = ETS3ImportFormat.Format13;
					// With the Load defaults this is the matching line and format ends up as
					// Format31, paired with Tabulator below.
					if ( this.radioButtonFormat3x1.Checked ) format = ETS3ImportFormat.Format31;
					if ( this.radioButtonFormat3x3.Checked ) format = ETS3ImportFormat.Format33;
					if ( this.radioButtonFormat1x2.Checked ) format = ETS3ImportFormat.Format12;
					if ( this.radioButtonFormat2x1.Checked ) format = ETS3ImportFormat.Format21;
					if ( this.radioButtonFormat2x2.Checked ) format = ETS3ImportFormat.Format22;
					// Trennzeichen bestimmen
					if ( this.radioButtonTabulator.Checked ) trennZeichen = ETS3ImportTrennzeichen.Tabulator;
					if ( this.radioButtonKomma.Checked ) trennZeichen = ETS3ImportTrennzeichen.Komma;
					if ( this.radioButtonSemikolon.Checked ) trennZeichen = ETS3ImportTrennzeichen.Semikolon;
					
					// einlesen
					if ( !m_DMX2Projekt.Daten.GrpAddr.EtsImportFromFile( this.m_ImportDatei, format, trennZeichen, istMitKopfzeile ) )
					{
						// DialogResult is not set on failure, so the dialog stays open for another
						// try.
						MessageBox.Show( this.m_DMX2Texte.ErrorImport, this.m_DMX2Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand );
						// This return runs the inner finally first, so the project is still marked
						// dirty after a failed import.
						return;
					}
				}
				finally
				{
					// Projekt gezeichnet
					this.m_DMX2Projekt.IsDirty = true;
				}

				// Kontrolle zurück an Aufrufer
				this.DialogResult = DialogResult.OK;
			}
			finally
			{
				// Runs after the inner finally, on success, on each early return and on an
				// exception.
				this.Cursor = Cursors.Default;
			}
		}

        /// <summary>
        /// Hilfe anzeigen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string sPfad = System.Windows.Forms.Application.ExecutablePath;
                // The help PDF is expected in the same folder as the executable; the file name
                // comes from the language texts.
                string pdfPfad = Path.GetDirectoryName(sPfad) + Path.DirectorySeparatorChar + m_DMX2Texte.PdfEts3ImportHilfe;
                // For example, an executable in folder D gives D, then the separator, then the
                // file name from the language texts.
                processHelp.StartInfo.FileName = pdfPfad;
                // The Process component is reused, so each click starts the handler that Windows
                // associates with the PDF file name.
                processHelp.Start();

            }
            catch (Exception ex)
            {
                // Any start error, such as a missing file or no PDF viewer, is only shown and does
                // not close the dialog.
                MessageBox.Show( ex.Message, m_DMX2Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so this branch finds it null and
			// disposes nothing.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call releases the form's window and the controls that were added to its
			// Controls collection.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBoxFormat = new System.Windows.Forms.GroupBox();
            this.checkBoxFormatMitKopfzeile = new System.Windows.Forms.CheckBox();
            this.radioButtonFormat2x2 = new System.Windows.Forms.RadioButton();
            this.radioButtonFormat3x3 = new System.Windows.Forms.RadioButton();
            this.radioButtonFormat1x1 = new System.Windows.Forms.RadioButton();
            this.radioButtonFormat1x2 = new System.Windows.Forms.RadioButton();
            this.radioButtonFormat1x3 = new System.Windows.Forms.RadioButton();
            this.radioButtonFormat2x1 = new System.Windows.Forms.RadioButton();
            this.radioButtonFormat3x1 = new System.Windows.Forms.RadioButton();
            this.groupBoxTrennzeichen = new System.Windows.Forms.GroupBox();
            this.radioButtonSemikolon = new System.Windows.Forms.RadioButton();
            this.radioButtonKomma = new System.Windows.Forms.RadioButton();
            this.radioButtonTabulator = new System.Windows.Forms.RadioButton();
            this.groupBoxDateiname = new System.Windows.Forms.GroupBox();
            this.textBoxDateiname = new System.Windows.Forms.TextBox();
            this.buttonFileSuche = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.openFileDialogImportGA = new System.Windows.Forms.OpenFileDialog();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.processHelp = new System.Diagnostics.Process();
            this.groupBoxFormat.SuspendLayout();
            this.groupBoxTrennzeichen.SuspendLayout();
            this.groupBoxDateiname.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFormat
            // 
            this.groupBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFormat.Controls.Add(this.checkBoxFormatMitKopfzeile);
            this.groupBoxFormat.Controls.Add(this.radioButtonFormat2x2);
            this.groupBoxFormat.Controls.Add(this.radioButtonFormat3x3);
            this.groupBoxFormat.Controls.Add(this.radioButtonFormat1x1);
            this.groupBoxFormat.Controls.Add(this.radioButtonFormat1x2);
            this.groupBoxFormat.Controls.Add(this.radioButtonFormat1x3);
            this.groupBoxFormat.Controls.Add(this.radioButtonFormat2x1);
            this.groupBoxFormat.Controls.Add(this.radioButtonFormat3x1);
            this.groupBoxFormat.Location = new System.Drawing.Point(12, 12);
            this.groupBoxFormat.Name = "groupBoxFormat";
            this.groupBoxFormat.Size = new System.Drawing.Size(419, 209);
            this.groupBoxFormat.TabIndex = 2;
            this.groupBoxFormat.TabStop = false;
            this.groupBoxFormat.Text = "groupBoxFormat";
            // 
            // checkBoxFormatMitKopfzeile
            // 
            this.checkBoxFormatMitKopfzeile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxFormatMitKopfzeile.AutoSize = true;
            this.checkBoxFormatMitKopfzeile.Location = new System.Drawing.Point(7, 186);
            this.checkBoxFormatMitKopfzeile.Name = "checkBoxFormatMitKopfzeile";
            this.checkBoxFormatMitKopfzeile.Size = new System.Drawing.Size(163, 17);
            this.checkBoxFormatMitKopfzeile.TabIndex = 7;
            this.checkBoxFormatMitKopfzeile.Text = "checkBoxFormatMitKopfzeile";
            this.checkBoxFormatMitKopfzeile.UseVisualStyleBackColor = true;
            // 
            // radioButtonFormat2x2
            // 
            this.radioButtonFormat2x2.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.radioButtonFormat2x2.AutoSize = true;
            this.radioButtonFormat2x2.Location = new System.Drawing.Point(7, 158);
            this.radioButtonFormat2x2.Name = "radioButtonFormat2x2";
            this.radioButtonFormat2x2.Size = new System.Drawing.Size(128, 17);
            this.radioButtonFormat2x2.TabIndex = 6;
            this.radioButtonFormat2x2.TabStop = true;
            this.radioButtonFormat2x2.Text = "radioButtonFormat2x2";
            this.radioButtonFormat2x2.UseVisualStyleBackColor = true;
            // 
            // radioButtonFormat3x3
            // 
            this.radioButtonFormat3x3.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.radioButtonFormat3x3.AutoSize = true;
            this.radioButtonFormat3x3.Location = new System.Drawing.Point(7, 135);
            this.radioButtonFormat3x3.Name = "radioButtonFormat3x3";
            this.radioButtonFormat3x3.Size = new System.Drawing.Size(128, 17);
            this.radioButtonFormat3x3.TabIndex = 5;
            this.radioButtonFormat3x3.TabStop = true;
            this.radioButtonFormat3x3.Text = "radioButtonFormat3x3";
            this.radioButtonFormat3x3.UseVisualStyleBackColor = true;
            // 
            // radioButtonFormat1x1
            // 
            this.radioButtonFormat1x1.AutoSize = true;
            this.radioButtonFormat1x1.Location = new System.Drawing.Point(7, 112);
            this.radioButtonFormat1x1.Name = "radioButtonFormat1x1";
            this.radioButtonFormat1x1.Size = new System.Drawing.Size(128, 17);
            this.radioButtonFormat1x1.TabIndex = 4;
            this.radioButtonFormat1x1.TabStop = true;
            this.radioButtonFormat1x1.Text = "radioButtonFormat1x1";
            this.radioButtonFormat1x1.UseVisualStyleBackColor = true;
            // 
            // radioButtonFormat1x2
            // 
            this.radioButtonFormat1x2.AutoSize = true;
            this.radioButtonFormat1x2.Location = new System.Drawing.Point(7, 89);
            this.radioButtonFormat1x2.Name = "radioButtonFormat1x2";
            this.radioButtonFormat1x2.Size = new System.Drawing.Size(128, 17);
            this.radioButtonFormat1x2.TabIndex = 3;
            this.radioButtonFormat1x2.TabStop = true;
            this.radioButtonFormat1x2.Text = "radioButtonFormat1x2";
            this.radioButtonFormat1x2.UseVisualStyleBackColor = true;
            // 
            // radioButtonFormat1x3
            // 
            this.radioButtonFormat1x3.AutoSize = true;
            this.radioButtonFormat1x3.Location = new System.Drawing.Point(7, 66);
            this.radioButtonFormat1x3.Name = "radioButtonFormat1x3";
            this.radioButtonFormat1x3.Size = new System.Drawing.Size(128, 17);
            this.radioButtonFormat1x3.TabIndex = 2;
            this.radioButtonFormat1x3.TabStop = true;
            this.radioButtonFormat1x3.Text = "radioButtonFormat1x3";
            this.radioButtonFormat1x3.UseVisualStyleBackColor = true;
            // 
            // radioButtonFormat2x1
            // 
            this.radioButtonFormat2x1.AutoSize = true;
            this.radioButtonFormat2x1.Location = new System.Drawing.Point(7, 43);
            this.radioButtonFormat2x1.Name = "radioButtonFormat2x1";
            this.radioButtonFormat2x1.Size = new System.Drawing.Size(128, 17);
            this.radioButtonFormat2x1.TabIndex = 1;
            this.radioButtonFormat2x1.TabStop = true;
            this.radioButtonFormat2x1.Text = "radioButtonFormat2x1";
            this.radioButtonFormat2x1.UseVisualStyleBackColor = true;
            // 
            // radioButtonFormat3x1
            // 
            this.radioButtonFormat3x1.AutoSize = true;
            this.radioButtonFormat3x1.Location = new System.Drawing.Point(7, 20);
            this.radioButtonFormat3x1.Name = "radioButtonFormat3x1";
            this.radioButtonFormat3x1.Size = new System.Drawing.Size(128, 17);
            this.radioButtonFormat3x1.TabIndex = 0;
            this.radioButtonFormat3x1.TabStop = true;
            this.radioButtonFormat3x1.Text = "radioButtonFormat3x1";
            this.radioButtonFormat3x1.UseVisualStyleBackColor = true;
            // 
            // groupBoxTrennzeichen
            // 
            this.groupBoxTrennzeichen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTrennzeichen.Controls.Add(this.radioButtonSemikolon);
            this.groupBoxTrennzeichen.Controls.Add(this.radioButtonKomma);
            this.groupBoxTrennzeichen.Controls.Add(this.radioButtonTabulator);
            this.groupBoxTrennzeichen.Location = new System.Drawing.Point(12, 227);
            this.groupBoxTrennzeichen.Name = "groupBoxTrennzeichen";
            this.groupBoxTrennzeichen.Size = new System.Drawing.Size(419, 44);
            this.groupBoxTrennzeichen.TabIndex = 3;
            this.groupBoxTrennzeichen.TabStop = false;
            this.groupBoxTrennzeichen.Text = "groupBoxTrennzeichen";
            // 
            // radioButtonSemikolon
            // 
            this.radioButtonSemikolon.AutoSize = true;
            this.radioButtonSemikolon.Location = new System.Drawing.Point(273, 19);
            this.radioButtonSemikolon.Name = "radioButtonSemikolon";
            this.radioButtonSemikolon.Size = new System.Drawing.Size(128, 17);
            this.radioButtonSemikolon.TabIndex = 2;
            this.radioButtonSemikolon.TabStop = true;
            this.radioButtonSemikolon.Text = "radioButtonSemikolon";
            this.radioButtonSemikolon.UseVisualStyleBackColor = true;
            // 
            // radioButtonKomma
            // 
            this.radioButtonKomma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonKomma.AutoSize = true;
            this.radioButtonKomma.Location = new System.Drawing.Point(147, 19);
            this.radioButtonKomma.Name = "radioButtonKomma";
            this.radioButtonKomma.Size = new System.Drawing.Size(114, 17);
            this.radioButtonKomma.TabIndex = 1;
            this.radioButtonKomma.TabStop = true;
            this.radioButtonKomma.Text = "radioButtonKomma";
            this.radioButtonKomma.UseVisualStyleBackColor = true;
            // 
            // radioButtonTabulator
            // 
            this.radioButtonTabulator.AutoSize = true;
            this.radioButtonTabulator.Location = new System.Drawing.Point(20, 19);
            this.radioButtonTabulator.Name = "radioButtonTabulator";
            this.radioButtonTabulator.Size = new System.Drawing.Size(124, 17);
            this.radioButtonTabulator.TabIndex = 0;
            this.radioButtonTabulator.TabStop = true;
            this.radioButtonTabulator.Text = "radioButtonTabulator";
            this.radioButtonTabulator.UseVisualStyleBackColor = true;
            // 
            // groupBoxDateiname
            // 
            this.groupBoxDateiname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDateiname.Controls.Add(this.textBoxDateiname);
            this.groupBoxDateiname.Controls.Add(this.buttonFileSuche);
            this.groupBoxDateiname.Location = new System.Drawing.Point(12, 277);
            this.groupBoxDateiname.Name = "groupBoxDateiname";
            this.groupBoxDateiname.Size = new System.Drawing.Size(419, 53);
            this.groupBoxDateiname.TabIndex = 4;
            this.groupBoxDateiname.TabStop = false;
            this.groupBoxDateiname.Text = "groupBoxDateiname";
            // 
            // textBoxDateiname
            // 
            this.textBoxDateiname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDateiname.Location = new System.Drawing.Point(7, 21);
            this.textBoxDateiname.Name = "textBoxDateiname";
            this.textBoxDateiname.Size = new System.Drawing.Size(350, 20);
            this.textBoxDateiname.TabIndex = 0;
            // 
            // buttonFileSuche
            // 
            this.buttonFileSuche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFileSuche.Location = new System.Drawing.Point(363, 19);
            this.buttonFileSuche.Name = "buttonFileSuche";
            this.buttonFileSuche.Size = new System.Drawing.Size(45, 23);
            this.buttonFileSuche.TabIndex = 1;
            this.buttonFileSuche.Text = "buttonFileSuche";
            this.buttonFileSuche.UseVisualStyleBackColor = true;
            this.buttonFileSuche.Click += new System.EventHandler(this.buttonFileSuche_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(356, 336);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStart.Location = new System.Drawing.Point(275, 336);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(12, 336);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.Text = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // processHelp
            // 
            this.processHelp.StartInfo.Domain = "";
            this.processHelp.StartInfo.LoadUserProfile = false;
            this.processHelp.StartInfo.Password = null;
            this.processHelp.StartInfo.StandardErrorEncoding = null;
            this.processHelp.StartInfo.StandardOutputEncoding = null;
            this.processHelp.StartInfo.UserName = "";
            this.processHelp.SynchronizingObject = this;
            // 
            // FormEts3GrpAddrImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 366);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxDateiname);
            this.Controls.Add(this.groupBoxTrennzeichen);
            this.Controls.Add(this.groupBoxFormat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEts3GrpAddrImport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormEts3GrpAddrImport";
            this.Load += new System.EventHandler(this.FormEts3GrpAddrImport_Load);
            this.groupBoxFormat.ResumeLayout(false);
            this.groupBoxFormat.PerformLayout();
            this.groupBoxTrennzeichen.ResumeLayout(false);
            this.groupBoxTrennzeichen.PerformLayout();
            this.groupBoxDateiname.ResumeLayout(false);
            this.groupBoxDateiname.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
