/*
 * Builds and runs the main window of a DMX/KNX gateway configuration tool, and manages the
 * lifetime of the open project. FormMain_Load opens a ProfileInfo4 settings store and reads from
 * it the language, log level, print fonts and recent-project count. It then creates the text,
 * base-data, resource, grid and tree-view helpers and wires their events back to this form. After
 * that it reads the first command-line argument, which either names a project file to load or is a
 * "/" option, and builds the DMX2Projekt from it. Options that need a dialog are deferred to
 * timerStartup so they run once the form is up. The project object and the profile are shared by
 * every handler. Closing saves the project first if it is dirty, then flushes the language, log
 * and profile. FormClosed closes the log and the profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using ProfileInfo;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.DMX;
using DMXGateway2.KNX;
using KNXBasics;

namespace DMXGateway2
{
    public partial class FormMain : Form
    {
        #region definitions

        /// <summary>
        /// Fixed horizontal offsets. The plain values step by 10 from 0 to 50, and both S2 variants
        /// are 180.
        /// </summary>
        const int xOffsetDruck0  =   0;
        const int xOffsetDruck1  =  10;
        const int xOffsetDruck2  =  20;
        const int xOffsetDruck3  =  30;
        const int xOffsetDruck4  =  40;
        const int xOffsetDruck4S2 = 180;
        const int xOffsetDruck5  =  50;
        const int xOffsetDruck5S2 = 180;

        #endregion
        #region variables

        /// <summary>
        /// The command-line arguments from the constructor. Only index 0 is looked at, once in
        /// FormMain_Load and again in timerStartup_Tick, so it must not change between the two.
        /// </summary>
        string[] m_args;

        /// <summary>
        /// Created in FormMain_Load, flushed in FormMain_FormClosing only when closing goes ahead,
        /// and closed in FormMain_FormClosed.
        /// </summary>
        public Log m_AppLog;
        /// <summary>
        /// The settings store. It is opened first in FormMain_Load because every later setup step
        /// reads from it. It is passed by ref to LastProjects.Load and handed to the KNX resource
        /// manager. It is written when a new project name is chosen, flushed on closing and closed
        /// last.
        /// </summary>
        ProfileInfo4 m_Profile;

        /// <summary>
        /// Must be loaded before DMX2Texte and KNXObjectTexte are created, because both take it in
        /// their constructors.
        /// </summary>
        private DMX2Sprache m_Sprache;

        /// <summary>
        /// Supplies the message, dialog-title, filter and extension strings used in
        /// CheckForDirtyAndGgfSaveProject.
        /// </summary>
        private DMX2Texte m_DMX2Texte;
        private KNXObjectTexte m_KNXObjectTexte;

        private DMXBasisGruppen m_DMXBasisGruppen;
        private DMXBasisKanal m_DMXBasisKanal;

        private DMXManagerTexte m_DMXManagerTexte;

        /// <summary>
        /// The current project. Its IsDirty flag decides whether closing prompts to save, and
        /// Daten.Projekt holds the file name used for saving.
        /// </summary>
        private DMX2Projekt m_DMX2Projekt;
        /// <summary>
        /// Holds up to the profile's "LastProjects/maxProjects" entries (default 5) and builds them
        /// as items under menuOldProjects.
        /// </summary>
        private LastProjects m_LastProjects;
        private DataGridViewManager m_DataGridViewManager;
        private TreeViewGroupAddrsManager m_TreeViewGroupAddrsManager;
        private TreeViewDMXManager m_TreeViewDMXManager;
        private KNXRessourcenManager m_KNXResourcenManager;

        /// <summary>
        /// Both status texts are set to string.Empty in FormMain_Load, before any manager is
        /// created.
        /// </summary>
        private string m_statusKNXObjects;
        private string m_statusKNXVerbindungen;

        /// <summary>
        /// Built once in FormMain_Load from the "Drucken" section of the profile. Normal text
        /// defaults to Arial 10, and the header levels H1 to H4 default to sizes 14, 12, 10 and 10.
        /// </summary>
        private Font m_PrintFontNormal;
        private Font m_PrintFontHeaderH1;
        private Font m_PrintFontHeaderH2;
        private Font m_PrintFontHeaderH3;
        private Font m_PrintFontHeaderH4;
        private int m_PrinterPageNr;
        private int m_PrinterLineNr;
        private string m_PrinterNow;
        private List<DruckInfo> m_Druckzeilen;

        #endregion
        #region controls

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuBeenden;
        private System.Windows.Forms.ToolStripMenuItem menuProjectOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuProjectSave;
        private System.Windows.Forms.ToolStripMenuItem menuProjectSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuProjectNew;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuSetup;
        private System.Windows.Forms.ToolStripMenuItem menuSprache;
        private System.Windows.Forms.ToolStripMenuItem menuHilfe;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuDoc;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Diagnostics.Process processDoc;
        private System.Windows.Forms.ToolStripStatusLabel statusType;
        private System.Windows.Forms.ToolStripStatusLabel statusDirty;
        private System.Windows.Forms.ToolStripStatusLabel statusInfo;
        /// <summary>
        /// Enabled as the last step of FormMain_Load, so it starts only after the project and all
        /// managers exist.
        /// </summary>
        private System.Windows.Forms.Timer timerStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialogProject;
        private System.Windows.Forms.SplitContainer splitContainerVertikal;
        private System.Windows.Forms.SplitContainer splitContainerHorizontal;
        private System.Windows.Forms.Panel panelDmxHeader;
        private System.Windows.Forms.Label labelDmxHeader;
        private System.Windows.Forms.TreeView treeViewDmx;
        private System.Windows.Forms.Panel panelKnxHeader;
        private System.Windows.Forms.Label labelKnxHeader;
        private System.Windows.Forms.Panel panelWorkHeader;
        private System.Windows.Forms.Label labelWorkHeader;
        private System.Windows.Forms.TreeView treeViewKnx;
        private System.Windows.Forms.Panel panelWork;
        private System.Windows.Forms.ImageList imageListDMX;
        private System.Windows.Forms.ImageList imageListKNX;
        private System.Windows.Forms.ToolStripMenuItem menuGa2Stufig;
        private System.Windows.Forms.ToolStripStatusLabel statusKNXGrpAddr;
        private System.Windows.Forms.DataGridView dataGridViewWork;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRoot;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMiddle;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSub;
        private System.Windows.Forms.ToolStripMenuItem cmenuMiddleSubAdd;
        private System.Windows.Forms.ToolStripMenuItem cmenuMiddleMiddleDel;
        private System.Windows.Forms.ToolStripMenuItem cmenuSubSubDel;
        private System.Windows.Forms.ToolStripMenuItem cmenuRootMainAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem cmenuSubSubEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem cmenuMiddleMiddleEdit;
        private System.Windows.Forms.ToolStripSeparator cmenuRootTrenner;
        private System.Windows.Forms.ToolStripMenuItem cmenuRootAktualisieren;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain2stufig;
        private System.Windows.Forms.ToolStripMenuItem cmenuMainMainEdit2stufig;
        private System.Windows.Forms.ToolStripMenuItem cmenuMainSubAdd2stufig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmenuMainMainDel2stufig;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain3stufig;
        private System.Windows.Forms.ToolStripMenuItem cmenuMainMainEdit;
        private System.Windows.Forms.ToolStripMenuItem cmenuMainMiddleAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem cmenuMainMainDel3stufig;
        private System.Windows.Forms.ToolStripMenuItem menuDebug;
        private System.Windows.Forms.ToolStripMenuItem menuDebugAnzeige;
        private System.Windows.Forms.ToolStripMenuItem menuDebugAnzeigeGAs;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDmxRoot;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxRootGroupAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxRootAktualisieren;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDmxChannel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDmxGroup;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxChannelEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxChannelDel;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxGroupEdit;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxChannelAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxGroupDel;
        private System.Windows.Forms.ToolStripMenuItem menuDebugHelper;
        private System.Windows.Forms.ToolStripMenuItem menuDebugCreateDMXBasisGruppen;
        private System.Windows.Forms.ContextMenuStrip contextMenuKNXObject;
        private System.Windows.Forms.ToolStripMenuItem cmenuKNXObjectEdit;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxRootCollapse;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxRootExpand;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxGroupExpand;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxGroupCollapse;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxRootExpandAll;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxKnxGAAdd;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxGroupExpandAll;
        private System.Windows.Forms.ToolStripMenuItem menuDeugCreateDMXBasisKanaele;
        private System.Windows.Forms.ToolStripStatusLabel statusKNXObjects;
        private System.Windows.Forms.ToolStripStatusLabel statusKNXVerbindungen;
        private System.Windows.Forms.ToolStripMenuItem menuGateway;
        private System.Windows.Forms.ToolStripMenuItem menuDebugCompiler;
        private System.Windows.Forms.ToolStripMenuItem menuDebugCompilerStart;
        private System.Windows.Forms.ToolStripMenuItem menuDownload;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadRS232;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadIP;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem menuSetupDevice;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDmxKNXGrpAddr;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxSubGrpEdit;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxSubGrpDel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem menuImport;
        private System.Windows.Forms.ToolStripMenuItem menuImportETS3GrpAddr;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.ToolStripMenuItem menuDrucken;
        private System.Windows.Forms.ToolStripSeparator menuVorAlteProjekte;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadFirmware;
        private System.Windows.Forms.ToolStripMenuItem menuRekonstruktion;
        private System.Windows.Forms.ToolStripMenuItem menuRekonstruktionRS232;
        private System.Windows.Forms.ToolStripMenuItem menuRekonstruktionIP;
        private System.Windows.Forms.ToolStripMenuItem menuSetupInterface;
        private System.Windows.Forms.ToolStripMenuItem menuSetupRS232;
        private System.Windows.Forms.ToolStripMenuItem menuSetupIP;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem menuSetupDeviceIP;
        private System.Windows.Forms.ToolStripMenuItem menuSetupDeviceDMX;
        private System.Windows.Forms.ToolStripMenuItem menuSetupDeviceKNX;
        private System.Windows.Forms.ToolStripMenuItem menuSetupDeviceEMail;
        private System.Windows.Forms.ToolStripMenuItem menuDiagnosticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuGatewayInfoRS232;
        private System.Windows.Forms.ToolStripMenuItem menuGatewayInfoIP;
        private System.Windows.Forms.ToolStripMenuItem menuDebugUnselect;
        private System.Windows.Forms.ToolStripMenuItem menuDebugUnselectDMX;
        private System.Windows.Forms.ToolStripMenuItem menuDebugUnselectKNX;
        private System.Windows.Forms.ToolStripMenuItem menuDebugUnselectWork;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem menuOldProjects;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadFirmwareRS232;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadFirmwareIP;
        private System.Windows.Forms.ToolStrip toolstripMain;
        private System.Windows.Forms.ToolStripButton tstripProjectNew;
        private System.Windows.Forms.ToolStripButton tstripProjectOpen;
        private System.Windows.Forms.ToolStripButton tstripProjectSave;
        private System.Windows.Forms.ToolStripButton tstripProjectSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tstripDrucken;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tstripRekonstruktionRS232;
        private System.Windows.Forms.ToolStripButton tstripRekonstruktionIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tstripDownloadRS232;
        private System.Windows.Forms.ToolStripButton tstripDownloadIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tstripGa2Stufig;
        private System.Windows.Forms.ToolStripButton tstripSprache;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tstripSetupRS232;
        private System.Windows.Forms.ToolStripButton tstripSetupIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tstripSetupDeviceIP;
        private System.Windows.Forms.ToolStripButton tstripSetupDeviceEMail;
        private System.Windows.Forms.ToolStripButton tstripSetupDeviceDMX;
        private System.Windows.Forms.ToolStripButton tstripSetupDeviceKNX;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tstripGatewayInfoRS232;
        private System.Windows.Forms.ToolStripButton tstripGatewayInfoIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton tstripDoc;
        private System.Windows.Forms.ToolStripButton tstripAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem menuExportETS3GrpAddr;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLoglevel;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelOff;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelError;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelWarning;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelInfo;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelDebug;
        private System.Diagnostics.Process processLog;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem menuShowLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel statusVerbindung;
        private System.Windows.Forms.ToolStripButton tstripIPorRS232;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.ToolStripMenuItem menuImportDMXGateProject;
        /// <summary>
        /// CheckForDirtyAndGgfSaveProject sets its title, filter and default extension from
        /// DMX2Texte each time before showing it, so the current language applies.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialogProject;
        /// <summary>
        /// Enabled in FormMain_Load when there is no argument, or when the first argument starts
        /// with "/". It is switched off again at the start of its own tick, so it fires only once.
        /// </summary>
        private System.Windows.Forms.Timer timerStartup;
        private System.Windows.Forms.ToolStripMenuItem menuDocEts3GaImport;
        private System.Diagnostics.Process processHelp;
        private System.Windows.Forms.ToolStripMenuItem cmenuDmxSubGrpMakeTx;

        #endregion
        #region tor

        /// <summary>
        /// Only stores the arguments and builds the controls. Everything that depends on the
        /// profile or the project waits for FormMain_Load.
        /// </summary>
        public FormMain( string[] _args )
        {
            m_args = _args;
            InitializeComponent();

            // The menu entry and the toolbar button for the same function are both hidden, so
            // neither gives access to it.
            menuSetupDeviceEMail.Visible = false;              // aktuell noch ausgeblendet
            tstripSetupDeviceEMail.Visible = false;            // aktuell noch ausgeblendet
        }

        ~FormMain()
        {

        }

        #endregion
        #region FormEvents

        /// <summary>
        /// The order of steps matters. Profile, then language, then texts, then base data, then
        /// managers must exist before the project is built. SetupNachProjektaustausch, Translate
        /// and the Update calls come after the project, so the views show the loaded data with
        /// translated texts.
        /// </summary>
        private void FormMain_Load( object sender, EventArgs e )
        {
            m_Profile = new ProfileInfo4();
            m_Profile.Open();

            // Sprache zuerst
            m_Sprache = new DMX2Sprache();
            m_Sprache.BuildUnknownStrings = true;
            m_Sprache.AskForUnknownStrings = true;
            m_Sprache.ShowUnknownClasses = false;
            // The stored language selection is passed unchanged to DMX2Sprache.Load.
            System.String sLang = m_Profile.getString( "Language", "Selected", "" );
            m_Sprache.Load( sLang );
            m_DMX2Texte = new DMX2Texte(m_Sprache);

            // Log Device
            m_AppLog = new Log();
            // The level is stored in the profile as an integer and cast straight to Log.enumLevel,
            // so the stored number has to match one of that enum's values. A missing entry gives
            // 0.
            SetLogLevel( (Log.enumLevel)m_Profile.getInt( "Log", "Level", 0 ) );

            // Druckparameter lesen
            System.String sFontName = m_Profile.getString("Drucken", "NormalFontName", "Arial");
            // getFloat is cast to Single because the Font constructor takes a float size.
            System.Single fSize = (Single)m_Profile.getFloat("Drucken", "NormalFontSize", 10);
            m_PrintFontNormal = new Font(sFontName, fSize);
            System.String sHeaderFontName = m_Profile.getString("Drucken", "HeaderFontName", "Arial");
            System.Single sH1 = (System.Single)m_Profile.getFloat("Drucken", "HeaderFontSize1", 14);
            System.Single sH2 = (System.Single)m_Profile.getFloat("Drucken", "HeaderFontSize2", 12);
            System.Single sH3 = (System.Single)m_Profile.getFloat("Drucken", "HeaderFontSize3", 10);
            System.Single sH4 = (System.Single)m_Profile.getFloat("Drucken", "HeaderFontSize4", 10);
            // All four header fonts share one font name. H3 and H4 both default to size 10, so
            // with defaults they differ only in style: H3 is bold italic, H4 is underlined only.
            m_PrintFontHeaderH1 = new Font(sHeaderFontName, sH1, FontStyle.Bold);
            m_PrintFontHeaderH2 = new Font(sHeaderFontName, sH2, FontStyle.Bold | FontStyle.Underline);
            m_PrintFontHeaderH3 = new Font(sHeaderFontName, sH3, FontStyle.Bold | FontStyle.Italic );
            m_PrintFontHeaderH4 = new Font(sHeaderFontName, sH4, FontStyle.Underline);

            // Last Projects
            int iMaxProjectsInProfile = m_Profile.getInt("LastProjects", "maxProjects", 5);
            // The LastProjects event handler is attached before Load. The menu items themselves
            // are built only at the end of FormMain_Load with BuildNewMenuItems.
            m_LastProjects = new LastProjects( iMaxProjectsInProfile, menuOldProjects );
            m_LastProjects.LastProjecEvent += new EventHandler<LastProjectArgs>(m_LastProjects_LastProjecEvent);
            m_LastProjects.Load( ref m_Profile, "LastProjects" );

            // The debug menu and the group-address status label start hidden on every launch.
            menuDebug.Visible = false;
            statusKNXGrpAddr.Visible = false;

            m_statusKNXObjects = string.Empty;
            m_statusKNXVerbindungen = string.Empty;

            // KNXObject-Texte
            m_KNXObjectTexte = new KNXObjectTexte( m_Sprache );

            // DMXBasisGruppen
 		    SetupDMXBasisGruppen();

            // DMXBasisKanal
            SetupDMXBasisKanal();

            // Ressourcen-Manager nach dem Profil setzen
            SetupRessourcenManager();

            // DataGridView
            SetupDataGridViewManager();

            // TreeView KNX
            SetupTreeViewGroupAddrsManager();

            // TreeView DMX
            SetupTreeViewDMXManager();

			// sPath stays empty unless the first argument is something other than a "/" option.
			// For example, "/open" only enables timerStartup, while a project file name becomes
			// sPath and no timer is started.
			string sPath = String.Empty;
            // With no arguments at all the timer is also started, so the user is asked about a new
            // project.
            if ( m_args.Length > 0 )
            {
                if ( m_args[ 0 ].Substring( 0, 1 ) == "/" )
                {
                    // steht wohl für eine Option
                    timerStartup.Enabled = true;
                }

                else
                    sPath = m_args[ 0 ]; 
            }
            else
                timerStartup.Enabled = true;

            // Projekt aufbauen
            m_DMX2Projekt = new DMX2Projekt( sPath );
            // The project object is always created, even with an empty path. LoadProject runs only
            // when a file name was given.
            if ( !string.IsNullOrEmpty( sPath ) )
                LoadProject( sPath );
            // Cleared after loading, so a freshly started or freshly loaded project does not
            // trigger the save prompt on close.
            m_DMX2Projekt.IsDirty = false;


            // Weitere Optionen holen und entsprechend agieren
            if ( m_args.Length > 0 )
            {
                // This second switch runs after the project exists. "/open" and "/new" do nothing
                // here because their work is done in timerStartup_Tick. "/master" sets IsMaster to
                // true here, and because it starts with "/" it also enabled timerStartup, whose
                // tick finds no matching case and does nothing.
                switch ( m_args[ 0 ] )
                {
                    case "/open":
					case "/new":
                        break;

                    case "/master":
                        m_DMX2Projekt.Daten.DeviceParameter.IsMaster = true;
                        break;

                    case "/slave":
                        m_DMX2Projekt.Daten.DeviceParameter.IsMaster = false;
                        break;
                }
            }

            // Setup für aufgebautes Projekt
            SetupNachProjektaustausch();

            // Texte zuweisen
            Translate();

            // The 2stufig flag from the loaded project's GrpAddr data is then copied into both
            // managers, so they must be refreshed again whenever a project is replaced.
            Set2stufig();

            // setup Parameter im DataGridViewManager
            m_DataGridViewManager.Is2Stufig = m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

            // setup Parameter im TreeViewDMXManager
            m_TreeViewDMXManager.Is2Stufig = m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

            // nach aufgebauter Visu die Projektdaten anzeigen
            m_TreeViewDMXManager.Update( );

            // nach aufgebauter Visu die Projektdaten anzeigen
            m_TreeViewGroupAddrsManager.Update();

            // nach aufgebauter Visu die Projektdaten anzeigen
            m_KNXResourcenManager.UpdateAnzeige();

            // letzte Projekte im Menu anzeigen.
            m_LastProjects.BuildNewMenuItems();

            // Both trees start with nothing selected once all data has been filled in.
            m_TreeViewDMXManager. Unselect ( );
            m_TreeViewGroupAddrsManager. Unselect();

            // Starting the status timer last keeps it from ticking before the setup steps above
            // have run.
            timerStatus.Enabled = true;
        }


        /// <summary>
        /// A Forms timer ticks through the message loop, so this runs only after FormMain_Load has
        /// returned and the window is up. Dialogs opened here therefore appear over a fully built
        /// form.
        /// </summary>
        private void timerStartup_Tick(object sender, EventArgs e)
        {
            // Disabled first, so the startup action runs exactly once.
            timerStartup.Enabled = false;

            // Hier anhand der Option eine Ausführung aufrufen
            if ( m_args.Length > 0 )
            {
                switch ( m_args[ 0 ] )
                {
                    case "/open":
						// Called with null sender and null event args, so clickProjectOpen must
						// not use either of them.
						clickProjectOpen( null, null );
						break;
					case "/new":
						// "/new" and the no-argument case both lead to AskForNewProject. Other "/"
						// options, such as "/master", do nothing here.
						AskForNewProject();
						break;
				}
            }
            else
            {
				// Soll fragen bei neuem Projekt
				AskForNewProject();

			}
        }


        /// <summary>
        /// Closing goes ahead only if CheckForDirtyAndGgfSaveProject returns true. Only then is the
        /// language file written (if unknown strings were recorded) and the log and profile
        /// flushed. Otherwise the close is cancelled and nothing is flushed.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Allfällige Projektrückfragen
            if ( CheckForDirtyAndGgfSaveProject() )
            {
                if (m_Sprache.WroteUnknownStrings)
                    m_Sprache.Save();
                m_AppLog.Flush();
                m_Profile.Flush();
				e.Cancel = false;
            }
            else
				e.Cancel = true;
        }

        /// <summary>
        /// Returns true when the caller may go on: the project is not dirty, the user chose No, or
        /// saving succeeded. Returns false when the user cancelled or saving failed.
        /// FormMain_FormClosing uses the result to allow or cancel the close.
        /// </summary>
        private bool CheckForDirtyAndGgfSaveProject()
        {
            // Set to true when the project has no usable file name and the user must pick one
            // before saving.
            bool bFehler = false;

            // Immer prüfen, ob die Stationsdaten geändert wurden
            if ( !m_DMX2Projekt.IsDirty )
                return true;

            string s1 = m_DMX2Texte.SaveBecauseProjektIsDirty;
            string s2 = m_DMX2Texte.Attention;
            DialogResult dr = MessageBox.Show( s1, s2, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop );
            switch ( dr )
            {
                case DialogResult.Yes:
                    // Project Save
                    bFehler = false;
                    // Either an empty project name or a name whose file does not exist leads to
                    // the save dialog. For example, a new project with an empty Projekt shows the
                    // dialog, while a project loaded from an existing file is saved straight away.
                    if ( string.IsNullOrEmpty( m_DMX2Projekt.Daten.Projekt ) )
                        bFehler = true;
                    if ( !File.Exists( m_DMX2Projekt.Daten.Projekt ) ) 
                        bFehler = true;
                    if ( bFehler )
                    {
                        saveFileDialogProject.Title = m_DMX2Texte.saveFileDialogProjectTitle;
                        saveFileDialogProject.Filter = m_DMX2Texte.FileDialogProjectFilter;
                        saveFileDialogProject.DefaultExt = m_DMX2Texte.DefaultExt;
                        dr = saveFileDialogProject.ShowDialog();
                        // If the dialog is not confirmed, Daten.Projekt keeps its previous value
                        // and SaveToFile is still called with it. The profile's "Project/Last"
                        // entry is updated only when a new name was chosen.
                        if ( dr == DialogResult.OK )
                        {
                            m_DMX2Projekt.Daten.Projekt = saveFileDialogProject.FileName;
                            m_Profile.setString( "Project", "Last", m_DMX2Projekt.Daten.Projekt );
                        }
                    }

                    // Only a successful save adds the file to the recent-project list and writes
                    // that list back.
                    if ( m_DMX2Projekt.SaveToFile() )
                    {
                        m_LastProjects.AddProject ( m_DMX2Projekt.Daten.Projekt );
                        m_LastProjects.Save();
                        return true;
                    }
                    else
                    {
                        // The project's own ErrorText is appended on a new line after the
                        // localized message.
                        s1 = m_DMX2Texte.ErrorSaveProject + "\r\n" + m_DMX2Projekt.ErrorText;
                        s2 = m_DMX2Texte.Error;
                        MessageBox.Show( s1, s2, MessageBoxButtons.OK, MessageBoxIcon.Stop );
                        return false;
                    }

                // Choosing No discards the changes and lets closing continue.
                case DialogResult.No:
                    return true;

                case DialogResult.Cancel:
                    return false;
            }
            // Any other dialog result also returns false, which keeps the form open.
            return false;
        }

        /// <summary>
        /// Runs after FormMain_FormClosing has allowed the close and flushed both objects, so here
        /// they are only closed.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_AppLog.Close();
            m_Profile.Close();
        }

        #endregion
        #region privates Setup

        /// <summary>
        /// Must run after m_Profile is opened, because the manager is constructed with it. Both
        /// change events are routed to this form's handlers.
        /// </summary>
        private void SetupRessourcenManager()
        {
            // Resourcen-Manager für KNX
            m_KNXResourcenManager = new KNXRessourcenManager( m_Profile );
            m_KNXResourcenManager.KNXRessourceVerbindungChangedEvent += new EventHandler<KNXRessourceVerbindungChanged>(m_KNXResourcenManager_KNXRessourceVerbindungChangedEvent);
            m_KNXResourcenManager.KNXRessourceObjectChangedEvent += new EventHandler<KNXRessourceObjectChanged>(m_KNXResourcenManager_KNXRessourceObjectChangedEvent);
        }

        /// <summary>
        /// The grid manager gets both text sets, the work grid and its header label. Its three edit
        /// events, for main, middle and sub groups, are handled by this form.
        /// </summary>
        private void SetupDataGridViewManager()
        {
            m_DataGridViewManager = new DataGridViewManager( m_DMX2Texte, m_KNXObjectTexte, dataGridViewWork, labelWorkHeader );
            m_DataGridViewManager.EditKNXMainGroup += new EventHandler<KNXMainGroupArgs>(m_DataGridViewManager_EditKNXMainGroup);
            m_DataGridViewManager.EditKNXMiddleGroup += new EventHandler<KNXMiddleGroupArgs>(m_DataGridViewManager_EditKNXMiddleGroup);
            m_DataGridViewManager.EditKNXSubGroup += new EventHandler<KNXSubGroupArgs>(m_DataGridViewManager_EditKNXSubGroup);

        }

        /// <summary>
        /// Reads its data from the folder that holds the executable, not from the project, so that
        /// data has to be installed next to the program.
        /// </summary>
        private void SetupDMXBasisGruppen()
        {
            m_DMXBasisGruppen = new DMXBasisGruppen();
            m_DMXBasisGruppen.ReadFromDir( Path.GetDirectoryName( Application.ExecutablePath ) );
        }

        /// <summary>
        /// Loads from the executable's folder in the same way as SetupDMXBasisGruppen.
        /// </summary>
        private void SetupDMXBasisKanal()
        {
            m_DMXBasisKanal = new DMXBasisKanal();
            m_DMXBasisKanal.ReadFromDir( Path.GetDirectoryName( Application.ExecutablePath ) );
        }

        /// <summary>
        /// Replaces the current project with a new one. It applies the master flag and reads
        /// StartByte from the profile entry "DMX.StartByte/Value" (default 0). It then marks the
        /// project dirty, so closing will prompt to save even if nothing else was edited.
        /// </summary>
        private void SetupDMX2Project( string _PathProjekt , bool _Master )
        {
            m_DMX2Projekt = new DMX2Projekt( _PathProjekt );
            m_DMX2Projekt.Daten.DeviceParameter.IsMaster = _Master;
            m_DMX2Projekt.Daten.DeviceParameter.StartByte = m_Profile.getInt( "DMX.StartByte", "Value", 0 );
            m_DMX2Projekt.IsDirty = true;
        }

        /// <summary>
        /// Binds the manager to treeViewKnx and routes its select, data-change and edit events back
        /// to this form.
        /// </summary>
        private void SetupTreeViewGroupAddrsManager()
        {
            m_TreeViewGroupAddrsManager = new TreeViewGroupAddrsManager( treeViewKnx );

            // Events
            m_TreeViewGroupAddrsManager.AfterSelectEvent += new EventHandler<EventArgs>(m_TreeViewGroupAddrsManager_AfterSelectEvent);
            m_TreeViewGroupAddrsManager.DataChangedEvent += new EventHandler<EventArgs>(m_TreeViewGroupAddrsManager_DataChangedEvent);

            m_TreeViewGroupAddrsManager.SelectRootEvent += new EventHandler<SelectRootArgs>(m_TreeViewGroupAddrsManager_SelectRootEvent);
            m_TreeViewGroupAddrsManager.SelectMainGroupEvent += new EventHandler<SelectMainGroupArgs>(m_TreeViewGroupAddrsManager_SelectMainGroupEvent);
            m_TreeViewGroupAddrsManager.SelectMiddleGroupEvent += new EventHandler<SelectMiddleGroupArgs>(m_TreeViewGroupAddrsManager_SelectMiddleGroupEvent);
            m_TreeViewGroupAddrsManager.SelectSubGroupEvent += new EventHandler<SelectSubGroupArgs>(m_TreeViewGroupAddrsManager_SelectSubGroupEvent);

            m_TreeViewGroupAddrsManager.EditSubGroupEvent += new EventHandler<EditSubGroupArgs>(m_TreeViewGroupAddrsManager_EditSubGroupEvent);

            // Kontextmenüs
            m_TreeViewGroupAddrsManager.cmenuRoot = contextMenuStripRoot;
            m_TreeViewGroupAddrsManager.cmenuMain2stufig = contextMenuStripMain2stufig;
            m_TreeViewGroupAddrsManager.cmenuMain3stufig = contextMenuStripMain3stufig;
            m_TreeViewGroupAddrsManager.cmenuMiddle = contextMenuStripMiddle;
            m_TreeViewGroupAddrsManager.cmenuSub = contextMenuStripSub;
        }

        #endregion

    }
}
