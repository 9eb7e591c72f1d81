namespace DMXGateway2
{
	partial class FormMain
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuProjectOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuProjectSave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuProjectSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
			this.menuProjectNew = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuImport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuImportETS3GrpAddr = new System.Windows.Forms.ToolStripMenuItem();
			this.menuImportDMXGateProject = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExportETS3GrpAddr = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuDrucken = new System.Windows.Forms.ToolStripMenuItem();
			this.menuVorAlteProjekte = new System.Windows.Forms.ToolStripSeparator();
			this.menuOldProjects = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.menuBeenden = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGateway = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDownload = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDownloadRS232 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDownloadIP = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
			this.menuDownloadFirmware = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDownloadFirmwareRS232 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDownloadFirmwareIP = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRekonstruktion = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRekonstruktionRS232 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRekonstruktionIP = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGa2Stufig = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSprache = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSetupInterface = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupRS232 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupIP = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSetupDevice = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupDeviceIP = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupDeviceEMail = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupDeviceDMX = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupDeviceKNX = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSetupLoglevel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupLogLevelOff = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupLogLevelError = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupLogLevelWarning = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupLogLevelInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetupLogLevelDebug = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
			this.menuShowLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDiagnosticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGatewayInfoRS232 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGatewayInfoIP = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHilfe = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuDoc = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDocEts3GaImport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugAnzeige = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugAnzeigeGAs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugHelper = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugCreateDMXBasisGruppen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDeugCreateDMXBasisKanaele = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugCompiler = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugCompilerStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugUnselect = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugUnselectDMX = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugUnselectKNX = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugUnselectWork = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.statusType = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusDirty = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusKNXGrpAddr = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusKNXObjects = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusKNXVerbindungen = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusVerbindung = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.processDoc = new System.Diagnostics.Process();
			this.timerStatus = new System.Windows.Forms.Timer(this.components);
			this.openFileDialogProject = new System.Windows.Forms.OpenFileDialog();
			this.splitContainerVertikal = new System.Windows.Forms.SplitContainer();
			this.splitContainerHorizontal = new System.Windows.Forms.SplitContainer();
			this.treeViewDmx = new System.Windows.Forms.TreeView();
			this.panelDmxHeader = new System.Windows.Forms.Panel();
			this.labelDmxHeader = new System.Windows.Forms.Label();
			this.treeViewKnx = new System.Windows.Forms.TreeView();
			this.imageListKNX = new System.Windows.Forms.ImageList(this.components);
			this.panelKnxHeader = new System.Windows.Forms.Panel();
			this.labelKnxHeader = new System.Windows.Forms.Label();
			this.panelWork = new System.Windows.Forms.Panel();
			this.dataGridViewWork = new System.Windows.Forms.DataGridView();
			this.panelWorkHeader = new System.Windows.Forms.Panel();
			this.labelWorkHeader = new System.Windows.Forms.Label();
			this.imageListDMX = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStripRoot = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuRootMainAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuRootTrenner = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuRootAktualisieren = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripMiddle = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuMiddleMiddleEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuMiddleSubAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuMiddleMiddleDel = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripSub = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuSubSubEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuSubSubDel = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripMain2stufig = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuMainMainEdit2stufig = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuMainSubAdd2stufig = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuMainMainDel2stufig = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripMain3stufig = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuMainMainEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuMainMiddleAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuMainMainDel3stufig = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripDmxRoot = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuDmxRootGroupAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuDmxRootAktualisieren = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuDmxRootExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxRootExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxRootCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripDmxChannel = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuDmxChannelEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuDmxChannelDel = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripDmxGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuDmxGroupEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxChannelAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuDmxGroupDel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.cmenuDmxGroupExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxGroupExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxGroupCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuKNXObject = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuKNXObjectEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxKnxGAAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripDmxKNXGrpAddr = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuDmxSubGrpMakeTx = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxSubGrpEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuDmxSubGrpDel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolstripMain = new System.Windows.Forms.ToolStrip();
			this.tstripProjectNew = new System.Windows.Forms.ToolStripButton();
			this.tstripProjectOpen = new System.Windows.Forms.ToolStripButton();
			this.tstripProjectSave = new System.Windows.Forms.ToolStripButton();
			this.tstripProjectSaveAs = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripDrucken = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripDownloadRS232 = new System.Windows.Forms.ToolStripButton();
			this.tstripDownloadIP = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripRekonstruktionRS232 = new System.Windows.Forms.ToolStripButton();
			this.tstripRekonstruktionIP = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripGa2Stufig = new System.Windows.Forms.ToolStripButton();
			this.tstripSprache = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripIPorRS232 = new System.Windows.Forms.ToolStripButton();
			this.tstripSetupRS232 = new System.Windows.Forms.ToolStripButton();
			this.tstripSetupIP = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripSetupDeviceIP = new System.Windows.Forms.ToolStripButton();
			this.tstripSetupDeviceEMail = new System.Windows.Forms.ToolStripButton();
			this.tstripSetupDeviceDMX = new System.Windows.Forms.ToolStripButton();
			this.tstripSetupDeviceKNX = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripGatewayInfoRS232 = new System.Windows.Forms.ToolStripButton();
			this.tstripGatewayInfoIP = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.tstripDoc = new System.Windows.Forms.ToolStripButton();
			this.tstripAbout = new System.Windows.Forms.ToolStripButton();
			this.processLog = new System.Diagnostics.Process();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.saveFileDialogProject = new System.Windows.Forms.SaveFileDialog();
            this.timerStartup = new System.Windows.Forms.Timer(this.components);
            this.processHelp = new System.Diagnostics.Process();
			this.menuStripMain.SuspendLayout();
			this.statusStripMain.SuspendLayout();
			this.splitContainerVertikal.Panel1.SuspendLayout();
			this.splitContainerVertikal.Panel2.SuspendLayout();
			this.splitContainerVertikal.SuspendLayout();
			this.splitContainerHorizontal.Panel1.SuspendLayout();
			this.splitContainerHorizontal.Panel2.SuspendLayout();
			this.splitContainerHorizontal.SuspendLayout();
			this.panelDmxHeader.SuspendLayout();
			this.panelKnxHeader.SuspendLayout();
			this.panelWork.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewWork)).BeginInit();
			this.panelWorkHeader.SuspendLayout();
			this.contextMenuStripRoot.SuspendLayout();
			this.contextMenuStripMiddle.SuspendLayout();
			this.contextMenuStripSub.SuspendLayout();
			this.contextMenuStripMain2stufig.SuspendLayout();
			this.contextMenuStripMain3stufig.SuspendLayout();
			this.contextMenuStripDmxRoot.SuspendLayout();
			this.contextMenuStripDmxChannel.SuspendLayout();
			this.contextMenuStripDmxGroup.SuspendLayout();
			this.contextMenuKNXObject.SuspendLayout();
			this.contextMenuStripDmxKNXGrpAddr.SuspendLayout();
			this.toolstripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuGateway,
            this.menuRekonstruktion,
            this.menuSetup,
            this.menuDiagnosticToolStripMenuItem,
            this.menuHilfe,
            this.menuDebug});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(806, 24);
			this.menuStripMain.TabIndex = 0;
			this.menuStripMain.Text = "menuStripMain";
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProjectOpen,
            this.toolStripMenuItem3,
            this.menuProjectSave,
            this.menuProjectSaveAs,
            this.toolStripMenuItem14,
            this.menuProjectNew,
            this.toolStripMenuItem1,
            this.menuImport,
            this.menuExport,
            this.toolStripMenuItem2,
            this.menuDrucken,
            this.menuVorAlteProjekte,
            this.menuOldProjects,
            this.toolStripMenuItem12,
            this.menuBeenden});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(68, 20);
			this.menuFile.Text = "menuFile";
			this.menuFile.Click += new System.EventHandler(this.menuFile_Click);
			// 
			// menuProjectOpen
			// 
			this.menuProjectOpen.Image = global::DMXGateway2.Properties.Resources.Open;
			this.menuProjectOpen.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuProjectOpen.Name = "menuProjectOpen";
			this.menuProjectOpen.Size = new System.Drawing.Size(179, 22);
			this.menuProjectOpen.Text = "menuProjectOpen";
			this.menuProjectOpen.Click += new System.EventHandler(this.clickProjectOpen);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(176, 6);
			// 
			// menuProjectSave
			// 
			this.menuProjectSave.Image = global::DMXGateway2.Properties.Resources.Save;
			this.menuProjectSave.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuProjectSave.Name = "menuProjectSave";
			this.menuProjectSave.Size = new System.Drawing.Size(179, 22);
			this.menuProjectSave.Text = "menuProjectSave";
			this.menuProjectSave.Click += new System.EventHandler(this.clickProjectSave);
			// 
			// menuProjectSaveAs
			// 
			this.menuProjectSaveAs.Image = global::DMXGateway2.Properties.Resources.SaveAs;
			this.menuProjectSaveAs.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuProjectSaveAs.Name = "menuProjectSaveAs";
			this.menuProjectSaveAs.Size = new System.Drawing.Size(179, 22);
			this.menuProjectSaveAs.Text = "menuProjectSaveAs";
			this.menuProjectSaveAs.Click += new System.EventHandler(this.clickProjectSaveAs);
			// 
			// toolStripMenuItem14
			// 
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			this.toolStripMenuItem14.Size = new System.Drawing.Size(176, 6);
			// 
			// menuProjectNew
			// 
			this.menuProjectNew.Image = global::DMXGateway2.Properties.Resources.New;
			this.menuProjectNew.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuProjectNew.Name = "menuProjectNew";
			this.menuProjectNew.Size = new System.Drawing.Size(179, 22);
			this.menuProjectNew.Text = "menuProjectNew";
			this.menuProjectNew.Click += new System.EventHandler(this.clickProjectNew);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
			// 
			// menuImport
			// 
			this.menuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportETS3GrpAddr,
            this.menuImportDMXGateProject});
			this.menuImport.Image = global::DMXGateway2.Properties.Resources.Import;
			this.menuImport.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuImport.Name = "menuImport";
			this.menuImport.Size = new System.Drawing.Size(179, 22);
			this.menuImport.Text = "menuImport";
			// 
			// menuImportETS3GrpAddr
			// 
			this.menuImportETS3GrpAddr.Image = global::DMXGateway2.Properties.Resources.Import;
			this.menuImportETS3GrpAddr.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuImportETS3GrpAddr.Name = "menuImportETS3GrpAddr";
			this.menuImportETS3GrpAddr.Size = new System.Drawing.Size(228, 22);
			this.menuImportETS3GrpAddr.Text = "menuImportETS3GrpAddr";
			this.menuImportETS3GrpAddr.Click += new System.EventHandler(this.clickImportETS3GrpAddr);
            // 
            // menuImportDMXGateProject
            //
            this.menuImportDMXGateProject.Image = global::DMXGateway2.Properties.Resources.DMXGate;
            this.menuImportDMXGateProject.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuImportDMXGateProject.Name = "menuImportDMXGateProject";
            this.menuImportDMXGateProject.Size = new System.Drawing.Size(228, 22);
            this.menuImportDMXGateProject.Text = "menuImportDMXGateProject";
            this.menuImportDMXGateProject.Click += new System.EventHandler(this.menuImportDMXGateProject_Click);
            // 
            // menuExport
			// 
			this.menuExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExportETS3GrpAddr});
			this.menuExport.Image = global::DMXGateway2.Properties.Resources.Export;
			this.menuExport.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuExport.Name = "menuExport";
			this.menuExport.Size = new System.Drawing.Size(179, 22);
			this.menuExport.Text = "menuExport";
			// 
			// menuExportETS3GrpAddr
			// 
			this.menuExportETS3GrpAddr.Image = global::DMXGateway2.Properties.Resources.Export;
			this.menuExportETS3GrpAddr.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuExportETS3GrpAddr.Name = "menuExportETS3GrpAddr";
			this.menuExportETS3GrpAddr.Size = new System.Drawing.Size(208, 22);
			this.menuExportETS3GrpAddr.Text = "menuExportETS3GrpAddr";
			this.menuExportETS3GrpAddr.Click += new System.EventHandler(this.menuExportETS3GrpAddr_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(176, 6);
			// 
			// menuDrucken
			// 
			this.menuDrucken.Image = global::DMXGateway2.Properties.Resources.Drucken;
			this.menuDrucken.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDrucken.Name = "menuDrucken";
			this.menuDrucken.Size = new System.Drawing.Size(179, 22);
			this.menuDrucken.Text = "menuDrucken";
			this.menuDrucken.Click += new System.EventHandler(this.clickDrucken);
			// 
			// menuVorAlteProjekte
			// 
			this.menuVorAlteProjekte.Name = "menuVorAlteProjekte";
			this.menuVorAlteProjekte.Size = new System.Drawing.Size(176, 6);
			// 
			// menuOldProjects
			// 
			this.menuOldProjects.Name = "menuOldProjects";
			this.menuOldProjects.Size = new System.Drawing.Size(179, 22);
			this.menuOldProjects.Text = "menuOldProjects";
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(176, 6);
			// 
			// menuBeenden
			// 
			this.menuBeenden.Name = "menuBeenden";
			this.menuBeenden.Size = new System.Drawing.Size(179, 22);
			this.menuBeenden.Text = "menuBeenden";
			this.menuBeenden.Click += new System.EventHandler(this.clickBeenden);
			// 
			// menuGateway
			// 
			this.menuGateway.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDownload,
            this.toolStripMenuItem16,
            this.menuDownloadFirmware});
			this.menuGateway.Name = "menuGateway";
			this.menuGateway.Size = new System.Drawing.Size(95, 20);
			this.menuGateway.Text = "menuGateway";
			// 
			// menuDownload
			// 
			this.menuDownload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDownloadRS232,
            this.menuDownloadIP});
			this.menuDownload.Image = global::DMXGateway2.Properties.Resources.Programmierung;
			this.menuDownload.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDownload.Name = "menuDownload";
			this.menuDownload.Size = new System.Drawing.Size(208, 22);
			this.menuDownload.Text = "menuDownload";
			// 
			// menuDownloadRS232
			// 
			this.menuDownloadRS232.Image = global::DMXGateway2.Properties.Resources.ProgrammierungRS232;
			this.menuDownloadRS232.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDownloadRS232.Name = "menuDownloadRS232";
			this.menuDownloadRS232.Size = new System.Drawing.Size(190, 22);
			this.menuDownloadRS232.Text = "menuDownloadRS232";
			this.menuDownloadRS232.Click += new System.EventHandler(this.clickDownloadRS232);
			// 
			// menuDownloadIP
			// 
			this.menuDownloadIP.Image = global::DMXGateway2.Properties.Resources.ProgrammierungIP;
			this.menuDownloadIP.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDownloadIP.Name = "menuDownloadIP";
			this.menuDownloadIP.Size = new System.Drawing.Size(190, 22);
			this.menuDownloadIP.Text = "menuDownloadIP";
			this.menuDownloadIP.Click += new System.EventHandler(this.clickDownloadIP);
			// 
			// toolStripMenuItem16
			// 
			this.toolStripMenuItem16.Name = "toolStripMenuItem16";
			this.toolStripMenuItem16.Size = new System.Drawing.Size(205, 6);
			// 
			// menuDownloadFirmware
			// 
			this.menuDownloadFirmware.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDownloadFirmwareRS232,
            this.menuDownloadFirmwareIP});
			this.menuDownloadFirmware.Image = global::DMXGateway2.Properties.Resources.DownloadFirmware;
			this.menuDownloadFirmware.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDownloadFirmware.Name = "menuDownloadFirmware";
			this.menuDownloadFirmware.Size = new System.Drawing.Size(208, 22);
			this.menuDownloadFirmware.Text = "menuDownloadFirmware";
			// 
			// menuDownloadFirmwareRS232
			// 
			this.menuDownloadFirmwareRS232.Image = global::DMXGateway2.Properties.Resources.DownloadFirmwareRS232;
			this.menuDownloadFirmwareRS232.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDownloadFirmwareRS232.Name = "menuDownloadFirmwareRS232";
			this.menuDownloadFirmwareRS232.Size = new System.Drawing.Size(239, 22);
			this.menuDownloadFirmwareRS232.Text = "menuDownloadFirmwareRS232";
			this.menuDownloadFirmwareRS232.Click += new System.EventHandler(this.clickDownloadFirmwareRS232);
			// 
			// menuDownloadFirmwareIP
			// 
			this.menuDownloadFirmwareIP.Image = global::DMXGateway2.Properties.Resources.DownloadFirmwareIP;
			this.menuDownloadFirmwareIP.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDownloadFirmwareIP.Name = "menuDownloadFirmwareIP";
			this.menuDownloadFirmwareIP.Size = new System.Drawing.Size(239, 22);
			this.menuDownloadFirmwareIP.Text = "menuDownloadFirmwareIP";
			this.menuDownloadFirmwareIP.Click += new System.EventHandler(this.clickDownloadFirmwareIP);
			// 
			// menuRekonstruktion
			// 
			this.menuRekonstruktion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRekonstruktionRS232,
            this.menuRekonstruktionIP});
			this.menuRekonstruktion.Name = "menuRekonstruktion";
			this.menuRekonstruktion.Size = new System.Drawing.Size(130, 20);
			this.menuRekonstruktion.Text = "menuRekonstruktion";
			// 
			// menuRekonstruktionRS232
			// 
			this.menuRekonstruktionRS232.Image = global::DMXGateway2.Properties.Resources.RekonstruktionRS232;
			this.menuRekonstruktionRS232.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuRekonstruktionRS232.Name = "menuRekonstruktionRS232";
			this.menuRekonstruktionRS232.Size = new System.Drawing.Size(216, 22);
			this.menuRekonstruktionRS232.Text = "menuRekonstruktionRS232";
			this.menuRekonstruktionRS232.Click += new System.EventHandler(this.clickRekonstruktionRS232);
			// 
			// menuRekonstruktionIP
			// 
			this.menuRekonstruktionIP.Image = global::DMXGateway2.Properties.Resources.RekonstruktionIP;
			this.menuRekonstruktionIP.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuRekonstruktionIP.Name = "menuRekonstruktionIP";
			this.menuRekonstruktionIP.Size = new System.Drawing.Size(216, 22);
			this.menuRekonstruktionIP.Text = "menuRekonstruktionIP";
			this.menuRekonstruktionIP.Click += new System.EventHandler(this.clickRekonstruktionIP);
			// 
			// menuSetup
			// 
			this.menuSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGa2Stufig,
            this.menuSprache,
            this.toolStripMenuItem13,
            this.menuSetupInterface,
            this.menuSetupDevice,
            this.toolStripMenuItem15,
            this.menuSetupLoglevel});
			this.menuSetup.Name = "menuSetup";
			this.menuSetup.Size = new System.Drawing.Size(80, 20);
			this.menuSetup.Text = "menuSetup";
			// 
			// menuGa2Stufig
			// 
			this.menuGa2Stufig.Image = global::DMXGateway2.Properties.Resources._2und3stufig;
			this.menuGa2Stufig.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuGa2Stufig.Name = "menuGa2Stufig";
			this.menuGa2Stufig.Size = new System.Drawing.Size(181, 22);
			this.menuGa2Stufig.Text = "menuGa2Stufig";
			this.menuGa2Stufig.Click += new System.EventHandler(this.clickGa2Stufig);
			// 
			// menuSprache
			// 
			this.menuSprache.Image = ((System.Drawing.Image)(resources.GetObject("menuSprache.Image")));
			this.menuSprache.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSprache.Name = "menuSprache";
			this.menuSprache.Size = new System.Drawing.Size(181, 22);
			this.menuSprache.Text = "menuSprache";
			this.menuSprache.Click += new System.EventHandler(this.clickSprache);
			// 
			// toolStripMenuItem13
			// 
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			this.toolStripMenuItem13.Size = new System.Drawing.Size(178, 6);
			// 
			// menuSetupInterface
			// 
			this.menuSetupInterface.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSetupRS232,
            this.menuSetupIP,
            this.toolStripMenuItem17});
			this.menuSetupInterface.Image = global::DMXGateway2.Properties.Resources.SetupInterface;
			this.menuSetupInterface.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupInterface.Name = "menuSetupInterface";
			this.menuSetupInterface.Size = new System.Drawing.Size(181, 22);
			this.menuSetupInterface.Text = "menuSetupInterface";
			// 
			// menuSetupRS232
			// 
			this.menuSetupRS232.Image = global::DMXGateway2.Properties.Resources.ComSetup;
			this.menuSetupRS232.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupRS232.Name = "menuSetupRS232";
			this.menuSetupRS232.Size = new System.Drawing.Size(166, 22);
			this.menuSetupRS232.Text = "menuSetupRS232";
			this.menuSetupRS232.Click += new System.EventHandler(this.clickSetupRS232);
			// 
			// menuSetupIP
			// 
			this.menuSetupIP.Image = global::DMXGateway2.Properties.Resources.IPSetup;
			this.menuSetupIP.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupIP.Name = "menuSetupIP";
			this.menuSetupIP.Size = new System.Drawing.Size(166, 22);
			this.menuSetupIP.Text = "menuSetupIP";
			this.menuSetupIP.Click += new System.EventHandler(this.clickSetupIP);
			// 
			// toolStripMenuItem17
			// 
			this.toolStripMenuItem17.Name = "toolStripMenuItem17";
			this.toolStripMenuItem17.Size = new System.Drawing.Size(163, 6);
			// 
			// menuSetupDevice
			// 
			this.menuSetupDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSetupDeviceIP,
            this.menuSetupDeviceEMail,
            this.menuSetupDeviceDMX,
            this.menuSetupDeviceKNX});
			this.menuSetupDevice.Image = global::DMXGateway2.Properties.Resources.DmxRoot;
			this.menuSetupDevice.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupDevice.Name = "menuSetupDevice";
			this.menuSetupDevice.Size = new System.Drawing.Size(181, 22);
			this.menuSetupDevice.Text = "menuSetupDevice";
			// 
			// menuSetupDeviceIP
			// 
			this.menuSetupDeviceIP.Image = global::DMXGateway2.Properties.Resources.SetupIP;
			this.menuSetupDeviceIP.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupDeviceIP.Name = "menuSetupDeviceIP";
			this.menuSetupDeviceIP.Size = new System.Drawing.Size(199, 22);
			this.menuSetupDeviceIP.Text = "menuSetupDeviceIP";
			this.menuSetupDeviceIP.Click += new System.EventHandler(this.clickSetupDeviceIP);
			// 
			// menuSetupDeviceEMail
			// 
			this.menuSetupDeviceEMail.Image = global::DMXGateway2.Properties.Resources.SetupEMail;
			this.menuSetupDeviceEMail.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupDeviceEMail.Name = "menuSetupDeviceEMail";
			this.menuSetupDeviceEMail.Size = new System.Drawing.Size(199, 22);
			this.menuSetupDeviceEMail.Text = "menuSetupDeviceEMail";
			this.menuSetupDeviceEMail.Click += new System.EventHandler(this.clickSetupDeviceEMail);
			// 
			// menuSetupDeviceDMX
			// 
			this.menuSetupDeviceDMX.Image = global::DMXGateway2.Properties.Resources.SetupDMX;
			this.menuSetupDeviceDMX.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupDeviceDMX.Name = "menuSetupDeviceDMX";
			this.menuSetupDeviceDMX.Size = new System.Drawing.Size(199, 22);
			this.menuSetupDeviceDMX.Text = "menuSetupDeviceDMX";
			this.menuSetupDeviceDMX.Click += new System.EventHandler(this.clickSetupDeviceDMX);
			// 
			// menuSetupDeviceKNX
			// 
			this.menuSetupDeviceKNX.Image = global::DMXGateway2.Properties.Resources.SetupKNX;
			this.menuSetupDeviceKNX.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupDeviceKNX.Name = "menuSetupDeviceKNX";
			this.menuSetupDeviceKNX.Size = new System.Drawing.Size(199, 22);
			this.menuSetupDeviceKNX.Text = "menuSetupDeviceKNX";
			this.menuSetupDeviceKNX.Click += new System.EventHandler(this.clickSetupDeviceKNX);
			// 
			// toolStripMenuItem15
			// 
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			this.toolStripMenuItem15.Size = new System.Drawing.Size(178, 6);
			// 
			// menuSetupLoglevel
			// 
			this.menuSetupLoglevel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSetupLogLevelOff,
            this.menuSetupLogLevelError,
            this.menuSetupLogLevelWarning,
            this.menuSetupLogLevelInfo,
            this.menuSetupLogLevelDebug,
            this.toolStripMenuItem18,
            this.menuShowLogToolStripMenuItem});
			this.menuSetupLoglevel.Image = global::DMXGateway2.Properties.Resources.Log;
			this.menuSetupLoglevel.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupLoglevel.Name = "menuSetupLoglevel";
			this.menuSetupLoglevel.Size = new System.Drawing.Size(181, 22);
			this.menuSetupLoglevel.Text = "menuSetupLoglevel";
			// 
			// menuSetupLogLevelOff
			// 
			this.menuSetupLogLevelOff.Image = global::DMXGateway2.Properties.Resources.LogOff;
			this.menuSetupLogLevelOff.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupLogLevelOff.Name = "menuSetupLogLevelOff";
			this.menuSetupLogLevelOff.Size = new System.Drawing.Size(227, 22);
			this.menuSetupLogLevelOff.Text = "menuSetupLogLevelOff";
			this.menuSetupLogLevelOff.Click += new System.EventHandler(this.clickSetupLogLevel);
			// 
			// menuSetupLogLevelError
			// 
			this.menuSetupLogLevelError.Image = global::DMXGateway2.Properties.Resources.LogError;
			this.menuSetupLogLevelError.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupLogLevelError.Name = "menuSetupLogLevelError";
			this.menuSetupLogLevelError.Size = new System.Drawing.Size(227, 22);
			this.menuSetupLogLevelError.Text = "menuSetupLogLevelError";
			this.menuSetupLogLevelError.Click += new System.EventHandler(this.clickSetupLogLevel);
			// 
			// menuSetupLogLevelWarning
			// 
			this.menuSetupLogLevelWarning.Image = global::DMXGateway2.Properties.Resources.LogWarning;
			this.menuSetupLogLevelWarning.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupLogLevelWarning.Name = "menuSetupLogLevelWarning";
			this.menuSetupLogLevelWarning.Size = new System.Drawing.Size(227, 22);
			this.menuSetupLogLevelWarning.Text = "menuSetupLogLevelWarning";
			this.menuSetupLogLevelWarning.Click += new System.EventHandler(this.clickSetupLogLevel);
			// 
			// menuSetupLogLevelInfo
			// 
			this.menuSetupLogLevelInfo.Image = global::DMXGateway2.Properties.Resources.LogInfo;
			this.menuSetupLogLevelInfo.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupLogLevelInfo.Name = "menuSetupLogLevelInfo";
			this.menuSetupLogLevelInfo.Size = new System.Drawing.Size(227, 22);
			this.menuSetupLogLevelInfo.Text = "menuSetupLogLevelInfo";
			this.menuSetupLogLevelInfo.Click += new System.EventHandler(this.clickSetupLogLevel);
			// 
			// menuSetupLogLevelDebug
			// 
			this.menuSetupLogLevelDebug.Image = global::DMXGateway2.Properties.Resources.LogDebug;
			this.menuSetupLogLevelDebug.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuSetupLogLevelDebug.Name = "menuSetupLogLevelDebug";
			this.menuSetupLogLevelDebug.Size = new System.Drawing.Size(227, 22);
			this.menuSetupLogLevelDebug.Text = "menuSetupLogLevelDebug";
			this.menuSetupLogLevelDebug.Click += new System.EventHandler(this.clickSetupLogLevel);
			// 
			// toolStripMenuItem18
			// 
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			this.toolStripMenuItem18.Size = new System.Drawing.Size(224, 6);
			// 
			// menuShowLogToolStripMenuItem
			// 
			this.menuShowLogToolStripMenuItem.Image = global::DMXGateway2.Properties.Resources.LogAnzeigen;
			this.menuShowLogToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuShowLogToolStripMenuItem.Name = "menuShowLogToolStripMenuItem";
			this.menuShowLogToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.menuShowLogToolStripMenuItem.Text = "menuShowLog";
			this.menuShowLogToolStripMenuItem.Click += new System.EventHandler(this.menuShowLogToolStripMenuItem_Click);
			// 
			// menuDiagnosticToolStripMenuItem
			// 
			this.menuDiagnosticToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGatewayInfoRS232,
            this.menuGatewayInfoIP});
			this.menuDiagnosticToolStripMenuItem.Name = "menuDiagnosticToolStripMenuItem";
			this.menuDiagnosticToolStripMenuItem.Size = new System.Drawing.Size(106, 20);
			this.menuDiagnosticToolStripMenuItem.Text = "menuDiagnostic";
			// 
			// menuGatewayInfoRS232
			// 
			this.menuGatewayInfoRS232.Image = global::DMXGateway2.Properties.Resources.InformationRS232;
			this.menuGatewayInfoRS232.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuGatewayInfoRS232.Name = "menuGatewayInfoRS232";
			this.menuGatewayInfoRS232.Size = new System.Drawing.Size(202, 22);
			this.menuGatewayInfoRS232.Text = "menuGatewayInfoRS232";
			this.menuGatewayInfoRS232.Click += new System.EventHandler(this.clickGatewayInfoRS232);
			// 
			// menuGatewayInfoIP
			// 
			this.menuGatewayInfoIP.Image = global::DMXGateway2.Properties.Resources.InformationIP;
			this.menuGatewayInfoIP.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuGatewayInfoIP.Name = "menuGatewayInfoIP";
			this.menuGatewayInfoIP.Size = new System.Drawing.Size(202, 22);
			this.menuGatewayInfoIP.Text = "menuGatewayInfoIP";
			this.menuGatewayInfoIP.Click += new System.EventHandler(this.clickGatewayInfoIP);
			// 
			// menuHilfe
			// 
			this.menuHilfe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout,
            this.toolStripMenuItem4,
            this.menuDoc,
            this.menuDocEts3GaImport});
			this.menuHilfe.Name = "menuHilfe";
			this.menuHilfe.Size = new System.Drawing.Size(75, 20);
			this.menuHilfe.Text = "menuHilfe";
			// 
			// menuAbout
			// 
			this.menuAbout.Image = global::DMXGateway2.Properties.Resources.GatewayAbout;
			this.menuAbout.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuAbout.Name = "menuAbout";
			this.menuAbout.Size = new System.Drawing.Size(197, 22);
			this.menuAbout.Text = "menuAbout";
			this.menuAbout.Click += new System.EventHandler(this.clickAbout);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(194, 6);
			// 
			// menuDoc
			// 
			this.menuDoc.Image = global::DMXGateway2.Properties.Resources.Hilfe;
			this.menuDoc.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuDoc.Name = "menuDoc";
			this.menuDoc.Size = new System.Drawing.Size(197, 22);
			this.menuDoc.Text = "menuDoc";
			this.menuDoc.Click += new System.EventHandler(this.clickDoc);
			// 
			// menuDocEts3GaImport
			// 
			this.menuDocEts3GaImport.Name = "menuDocEts3GaImport";
			this.menuDocEts3GaImport.Size = new System.Drawing.Size(197, 22);
			this.menuDocEts3GaImport.Text = "menuDocEts3GaImport";
			this.menuDocEts3GaImport.Click += new System.EventHandler(this.menuDocEts3GaImport_Click);
			// 
			// menuDebug
			// 
			this.menuDebug.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.menuDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugAnzeige,
            this.menuDebugHelper,
            this.menuDebugCompiler,
            this.menuDebugUnselect});
			this.menuDebug.Name = "menuDebug";
			this.menuDebug.Size = new System.Drawing.Size(85, 20);
			this.menuDebug.Text = "menuDebug";
			// 
			// menuDebugAnzeige
			// 
			this.menuDebugAnzeige.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugAnzeigeGAs});
			this.menuDebugAnzeige.Name = "menuDebugAnzeige";
			this.menuDebugAnzeige.Size = new System.Drawing.Size(189, 22);
			this.menuDebugAnzeige.Text = "menuDebugAnzeige";
			// 
			// menuDebugAnzeigeGAs
			// 
			this.menuDebugAnzeigeGAs.Name = "menuDebugAnzeigeGAs";
			this.menuDebugAnzeigeGAs.Size = new System.Drawing.Size(203, 22);
			this.menuDebugAnzeigeGAs.Text = "menuDebugAnzeigeGAs";
			this.menuDebugAnzeigeGAs.Click += new System.EventHandler(this.menuDebugAnzeigeGAs_Click);
			// 
			// menuDebugHelper
			// 
			this.menuDebugHelper.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugCreateDMXBasisGruppen,
            this.menuDeugCreateDMXBasisKanaele});
			this.menuDebugHelper.Name = "menuDebugHelper";
			this.menuDebugHelper.Size = new System.Drawing.Size(189, 22);
			this.menuDebugHelper.Text = "menuDebugHelper";
			// 
			// menuDebugCreateDMXBasisGruppen
			// 
			this.menuDebugCreateDMXBasisGruppen.Name = "menuDebugCreateDMXBasisGruppen";
			this.menuDebugCreateDMXBasisGruppen.Size = new System.Drawing.Size(272, 22);
			this.menuDebugCreateDMXBasisGruppen.Text = "menuDebugCreateDMXBasisGruppen";
			this.menuDebugCreateDMXBasisGruppen.Click += new System.EventHandler(this.menuDebugCreateDMXBasisGruppen_Click);
			// 
			// menuDeugCreateDMXBasisKanaele
			// 
			this.menuDeugCreateDMXBasisKanaele.Name = "menuDeugCreateDMXBasisKanaele";
			this.menuDeugCreateDMXBasisKanaele.Size = new System.Drawing.Size(272, 22);
			this.menuDeugCreateDMXBasisKanaele.Text = "menuDeugCreateDMXBasisKanaele";
			this.menuDeugCreateDMXBasisKanaele.Click += new System.EventHandler(this.menuDebugCreateDMXBasisKanaele_Click);
			// 
			// menuDebugCompiler
			// 
			this.menuDebugCompiler.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugCompilerStart});
			this.menuDebugCompiler.Name = "menuDebugCompiler";
			this.menuDebugCompiler.Size = new System.Drawing.Size(189, 22);
			this.menuDebugCompiler.Text = "menuDebugCompiler";
			// 
			// menuDebugCompilerStart
			// 
			this.menuDebugCompilerStart.Name = "menuDebugCompilerStart";
			this.menuDebugCompilerStart.Size = new System.Drawing.Size(213, 22);
			this.menuDebugCompilerStart.Text = "menuDebugCompilerStart";
			this.menuDebugCompilerStart.Click += new System.EventHandler(this.menuDebugCompilerStart_Click);
			// 
			// menuDebugUnselect
			// 
			this.menuDebugUnselect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugUnselectDMX,
            this.menuDebugUnselectKNX,
            this.menuDebugUnselectWork});
			this.menuDebugUnselect.Name = "menuDebugUnselect";
			this.menuDebugUnselect.Size = new System.Drawing.Size(189, 22);
			this.menuDebugUnselect.Text = "menuDebugUnselect";
			// 
			// menuDebugUnselectDMX
			// 
			this.menuDebugUnselectDMX.Name = "menuDebugUnselectDMX";
			this.menuDebugUnselectDMX.Size = new System.Drawing.Size(213, 22);
			this.menuDebugUnselectDMX.Text = "menuDebugUnselectDMX";
			this.menuDebugUnselectDMX.Click += new System.EventHandler(this.menuDebugUnselectDMX_Click);
			// 
			// menuDebugUnselectKNX
			// 
			this.menuDebugUnselectKNX.Name = "menuDebugUnselectKNX";
			this.menuDebugUnselectKNX.Size = new System.Drawing.Size(213, 22);
			this.menuDebugUnselectKNX.Text = "menuDebugUnselectKNX";
			this.menuDebugUnselectKNX.Click += new System.EventHandler(this.menuDebugUnselectKNX_Click);
			// 
			// menuDebugUnselectWork
			// 
			this.menuDebugUnselectWork.Name = "menuDebugUnselectWork";
			this.menuDebugUnselectWork.Size = new System.Drawing.Size(213, 22);
			this.menuDebugUnselectWork.Text = "menuDebugUnselectWork";
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusType,
            this.statusDirty,
            this.statusKNXGrpAddr,
            this.statusKNXObjects,
            this.statusKNXVerbindungen,
            this.statusVerbindung,
            this.statusInfo});
			this.statusStripMain.Location = new System.Drawing.Point(0, 541);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(806, 24);
			this.statusStripMain.TabIndex = 1;
			this.statusStripMain.Text = "statusStripMain";
			// 
			// statusType
			// 
			this.statusType.AutoSize = false;
			this.statusType.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusType.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusType.Name = "statusType";
			this.statusType.Size = new System.Drawing.Size(95, 19);
			this.statusType.Text = "statusType";
			// 
			// statusDirty
			// 
			this.statusDirty.AutoSize = false;
			this.statusDirty.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusDirty.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusDirty.Name = "statusDirty";
			this.statusDirty.Size = new System.Drawing.Size(20, 19);
			this.statusDirty.Text = "statusDirty";
			// 
			// statusKNXGrpAddr
			// 
			this.statusKNXGrpAddr.AutoSize = false;
			this.statusKNXGrpAddr.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusKNXGrpAddr.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusKNXGrpAddr.Name = "statusKNXGrpAddr";
			this.statusKNXGrpAddr.Size = new System.Drawing.Size(120, 19);
			this.statusKNXGrpAddr.Text = "statusKNXGrpAddr";
			// 
			// statusKNXObjects
			// 
			this.statusKNXObjects.AutoSize = false;
			this.statusKNXObjects.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusKNXObjects.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusKNXObjects.Name = "statusKNXObjects";
			this.statusKNXObjects.Size = new System.Drawing.Size(120, 19);
			this.statusKNXObjects.Text = "statusKNXObjects";
			// 
			// statusKNXVerbindungen
			// 
			this.statusKNXVerbindungen.AutoSize = false;
			this.statusKNXVerbindungen.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusKNXVerbindungen.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusKNXVerbindungen.Name = "statusKNXVerbindungen";
			this.statusKNXVerbindungen.Size = new System.Drawing.Size(126, 19);
			this.statusKNXVerbindungen.Text = "statusKNXVerbindungen";
			// 
			// statusVerbindung
			// 
			this.statusVerbindung.AutoSize = false;
			this.statusVerbindung.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusVerbindung.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusVerbindung.Name = "statusVerbindung";
			this.statusVerbindung.Size = new System.Drawing.Size(120, 19);
			this.statusVerbindung.Text = "statusVerbindung";
			this.statusVerbindung.Click += new System.EventHandler(this.statusVerbindung_Click);
			// 
			// statusInfo
			// 
			this.statusInfo.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusInfo.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Size = new System.Drawing.Size(235, 19);
			this.statusInfo.Spring = true;
			this.statusInfo.Text = "statusInfo";
			// 
			// processDoc
			// 
			this.processDoc.StartInfo.Domain = "";
			this.processDoc.StartInfo.LoadUserProfile = false;
			this.processDoc.StartInfo.Password = null;
			this.processDoc.StartInfo.StandardErrorEncoding = null;
			this.processDoc.StartInfo.StandardOutputEncoding = null;
			this.processDoc.StartInfo.UserName = "";
			this.processDoc.SynchronizingObject = this;
			// 
			// timerStatus
			// 
			this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
			// 
			// splitContainerVertikal
			// 
			this.splitContainerVertikal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainerVertikal.Location = new System.Drawing.Point(0, 52);
			this.splitContainerVertikal.Name = "splitContainerVertikal";
			// 
			// splitContainerVertikal.Panel1
			// 
			this.splitContainerVertikal.Panel1.Controls.Add(this.splitContainerHorizontal);
			// 
			// splitContainerVertikal.Panel2
			// 
			this.splitContainerVertikal.Panel2.Controls.Add(this.panelWork);
			this.splitContainerVertikal.Panel2.Controls.Add(this.panelWorkHeader);
			this.splitContainerVertikal.Size = new System.Drawing.Size(806, 488);
			this.splitContainerVertikal.SplitterDistance = 411;
			this.splitContainerVertikal.TabIndex = 2;
			// 
			// splitContainerHorizontal
			// 
			this.splitContainerHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerHorizontal.Location = new System.Drawing.Point(0, 0);
			this.splitContainerHorizontal.Name = "splitContainerHorizontal";
			this.splitContainerHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerHorizontal.Panel1
			// 
			this.splitContainerHorizontal.Panel1.Controls.Add(this.treeViewDmx);
			this.splitContainerHorizontal.Panel1.Controls.Add(this.panelDmxHeader);
			// 
			// splitContainerHorizontal.Panel2
			// 
			this.splitContainerHorizontal.Panel2.Controls.Add(this.treeViewKnx);
			this.splitContainerHorizontal.Panel2.Controls.Add(this.panelKnxHeader);
			this.splitContainerHorizontal.Size = new System.Drawing.Size(411, 488);
			this.splitContainerHorizontal.SplitterDistance = 241;
			this.splitContainerHorizontal.TabIndex = 0;
			// 
			// treeViewDmx
			// 
			this.treeViewDmx.AllowDrop = true;
			this.treeViewDmx.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewDmx.HideSelection = false;
			this.treeViewDmx.Location = new System.Drawing.Point(0, 19);
			this.treeViewDmx.Name = "treeViewDmx";
			this.treeViewDmx.Size = new System.Drawing.Size(411, 222);
			this.treeViewDmx.TabIndex = 1;
			this.treeViewDmx.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewDmx_DragDrop);
			this.treeViewDmx.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewDmx_DragEnter);
			this.treeViewDmx.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewDmx_DragOver);
			// 
			// panelDmxHeader
			// 
			this.panelDmxHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelDmxHeader.Controls.Add(this.labelDmxHeader);
			this.panelDmxHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDmxHeader.Location = new System.Drawing.Point(0, 0);
			this.panelDmxHeader.Name = "panelDmxHeader";
			this.panelDmxHeader.Size = new System.Drawing.Size(411, 19);
			this.panelDmxHeader.TabIndex = 0;
			// 
			// labelDmxHeader
			// 
			this.labelDmxHeader.AutoSize = true;
			this.labelDmxHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDmxHeader.Location = new System.Drawing.Point(12, 1);
			this.labelDmxHeader.Margin = new System.Windows.Forms.Padding(3);
			this.labelDmxHeader.Name = "labelDmxHeader";
			this.labelDmxHeader.Size = new System.Drawing.Size(99, 13);
			this.labelDmxHeader.TabIndex = 0;
			this.labelDmxHeader.Text = "labelDmxHeader";
			// 
			// treeViewKnx
			// 
			this.treeViewKnx.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewKnx.HideSelection = false;
			this.treeViewKnx.ImageIndex = 0;
			this.treeViewKnx.ImageList = this.imageListKNX;
			this.treeViewKnx.Location = new System.Drawing.Point(0, 19);
			this.treeViewKnx.Name = "treeViewKnx";
			this.treeViewKnx.SelectedImageIndex = 0;
			this.treeViewKnx.Size = new System.Drawing.Size(411, 224);
			this.treeViewKnx.TabIndex = 2;
			this.treeViewKnx.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewKnx_ItemDrag);
			// 
			// imageListKNX
			// 
			this.imageListKNX.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListKNX.ImageStream")));
			this.imageListKNX.TransparentColor = System.Drawing.Color.Magenta;
			this.imageListKNX.Images.SetKeyName(0, "GARoot.bmp");
			this.imageListKNX.Images.SetKeyName(1, "GAMain.bmp");
			this.imageListKNX.Images.SetKeyName(2, "GAMiddle.bmp");
			this.imageListKNX.Images.SetKeyName(3, "GASub.bmp");
			this.imageListKNX.Images.SetKeyName(4, "GASubUndef.bmp");
			this.imageListKNX.Images.SetKeyName(5, "Delete.bmp");
			// 
			// panelKnxHeader
			// 
			this.panelKnxHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelKnxHeader.Controls.Add(this.labelKnxHeader);
			this.panelKnxHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelKnxHeader.Location = new System.Drawing.Point(0, 0);
			this.panelKnxHeader.Name = "panelKnxHeader";
			this.panelKnxHeader.Size = new System.Drawing.Size(411, 19);
			this.panelKnxHeader.TabIndex = 1;
			// 
			// labelKnxHeader
			// 
			this.labelKnxHeader.AutoSize = true;
			this.labelKnxHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelKnxHeader.Location = new System.Drawing.Point(12, 1);
			this.labelKnxHeader.Margin = new System.Windows.Forms.Padding(3);
			this.labelKnxHeader.Name = "labelKnxHeader";
			this.labelKnxHeader.Size = new System.Drawing.Size(96, 13);
			this.labelKnxHeader.TabIndex = 0;
			this.labelKnxHeader.Text = "labelKnxHeader";
			// 
			// panelWork
			// 
			this.panelWork.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelWork.Controls.Add(this.dataGridViewWork);
			this.panelWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWork.Location = new System.Drawing.Point(0, 19);
			this.panelWork.Name = "panelWork";
			this.panelWork.Size = new System.Drawing.Size(391, 469);
			this.panelWork.TabIndex = 2;
			// 
			// dataGridViewWork
			// 
			this.dataGridViewWork.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewWork.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewWork.Name = "dataGridViewWork";
			this.dataGridViewWork.Size = new System.Drawing.Size(387, 465);
			this.dataGridViewWork.TabIndex = 0;
			// 
			// panelWorkHeader
			// 
			this.panelWorkHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelWorkHeader.Controls.Add(this.labelWorkHeader);
			this.panelWorkHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWorkHeader.Location = new System.Drawing.Point(0, 0);
			this.panelWorkHeader.Name = "panelWorkHeader";
			this.panelWorkHeader.Size = new System.Drawing.Size(391, 19);
			this.panelWorkHeader.TabIndex = 1;
			// 
			// labelWorkHeader
			// 
			this.labelWorkHeader.AutoSize = true;
			this.labelWorkHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWorkHeader.Location = new System.Drawing.Point(12, 1);
			this.labelWorkHeader.Margin = new System.Windows.Forms.Padding(3);
			this.labelWorkHeader.Name = "labelWorkHeader";
			this.labelWorkHeader.Size = new System.Drawing.Size(105, 13);
			this.labelWorkHeader.TabIndex = 0;
			this.labelWorkHeader.Text = "labelWorkHeader";
			// 
			// imageListDMX
			// 
			this.imageListDMX.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListDMX.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListDMX.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// contextMenuStripRoot
			// 
			this.contextMenuStripRoot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuRootMainAdd,
            this.cmenuRootTrenner,
            this.cmenuRootAktualisieren});
			this.contextMenuStripRoot.Name = "contextMenuStripRoot";
			this.contextMenuStripRoot.Size = new System.Drawing.Size(205, 54);
			// 
			// cmenuRootMainAdd
			// 
			this.cmenuRootMainAdd.Image = global::DMXGateway2.Properties.Resources.GAMain;
			this.cmenuRootMainAdd.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuRootMainAdd.Name = "cmenuRootMainAdd";
			this.cmenuRootMainAdd.Size = new System.Drawing.Size(204, 22);
			this.cmenuRootMainAdd.Text = "cmenuRootMainAdd";
			this.cmenuRootMainAdd.Click += new System.EventHandler(this.cmenuRootMainAdd_Click);
			// 
			// cmenuRootTrenner
			// 
			this.cmenuRootTrenner.Name = "cmenuRootTrenner";
			this.cmenuRootTrenner.Size = new System.Drawing.Size(201, 6);
			// 
			// cmenuRootAktualisieren
			// 
			this.cmenuRootAktualisieren.Name = "cmenuRootAktualisieren";
			this.cmenuRootAktualisieren.Size = new System.Drawing.Size(204, 22);
			this.cmenuRootAktualisieren.Text = "cmenuRootAktualisieren";
			this.cmenuRootAktualisieren.Click += new System.EventHandler(this.cmenuRootAktualisierenToolStripMenuItem_Click);
			// 
			// contextMenuStripMiddle
			// 
			this.contextMenuStripMiddle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuMiddleMiddleEdit,
            this.cmenuMiddleSubAdd,
            this.toolStripMenuItem6,
            this.cmenuMiddleMiddleDel});
			this.contextMenuStripMiddle.Name = "contextMenuStripMiddle";
			this.contextMenuStripMiddle.Size = new System.Drawing.Size(206, 76);
			this.contextMenuStripMiddle.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMiddle_Opening);
			// 
			// cmenuMiddleMiddleEdit
			// 
			this.cmenuMiddleMiddleEdit.Image = global::DMXGateway2.Properties.Resources.GAMiddle;
			this.cmenuMiddleMiddleEdit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMiddleMiddleEdit.Name = "cmenuMiddleMiddleEdit";
			this.cmenuMiddleMiddleEdit.Size = new System.Drawing.Size(205, 22);
			this.cmenuMiddleMiddleEdit.Text = "cmenuMiddleMiddleEdit";
			this.cmenuMiddleMiddleEdit.Click += new System.EventHandler(this.cmenuMiddleMiddleEdit_Click);
			// 
			// cmenuMiddleSubAdd
			// 
			this.cmenuMiddleSubAdd.Image = global::DMXGateway2.Properties.Resources.GASub;
			this.cmenuMiddleSubAdd.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMiddleSubAdd.Name = "cmenuMiddleSubAdd";
			this.cmenuMiddleSubAdd.Size = new System.Drawing.Size(205, 22);
			this.cmenuMiddleSubAdd.Text = "cmenuMiddleSubAdd";
			this.cmenuMiddleSubAdd.Click += new System.EventHandler(this.cmenuMiddleSubAdd_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(202, 6);
			// 
			// cmenuMiddleMiddleDel
			// 
			this.cmenuMiddleMiddleDel.Image = global::DMXGateway2.Properties.Resources.Delete;
			this.cmenuMiddleMiddleDel.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMiddleMiddleDel.Name = "cmenuMiddleMiddleDel";
			this.cmenuMiddleMiddleDel.Size = new System.Drawing.Size(205, 22);
			this.cmenuMiddleMiddleDel.Text = "cmenuMiddleMiddleDel";
			this.cmenuMiddleMiddleDel.Click += new System.EventHandler(this.cmenuMiddleMiddleDel_Click);
			// 
			// contextMenuStripSub
			// 
			this.contextMenuStripSub.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuSubSubEdit,
            this.toolStripMenuItem5,
            this.cmenuSubSubDel});
			this.contextMenuStripSub.Name = "contextMenuStripSub";
			this.contextMenuStripSub.Size = new System.Drawing.Size(172, 54);
			this.contextMenuStripSub.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSub_Opening);
			// 
			// cmenuSubSubEdit
			// 
			this.cmenuSubSubEdit.Image = global::DMXGateway2.Properties.Resources.GASub;
			this.cmenuSubSubEdit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuSubSubEdit.Name = "cmenuSubSubEdit";
			this.cmenuSubSubEdit.Size = new System.Drawing.Size(171, 22);
			this.cmenuSubSubEdit.Text = "cmenuSubSubEdit";
			this.cmenuSubSubEdit.Click += new System.EventHandler(this.cmenuSubSubEdit_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(168, 6);
			// 
			// cmenuSubSubDel
			// 
			this.cmenuSubSubDel.Image = global::DMXGateway2.Properties.Resources.Delete;
			this.cmenuSubSubDel.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuSubSubDel.Name = "cmenuSubSubDel";
			this.cmenuSubSubDel.Size = new System.Drawing.Size(171, 22);
			this.cmenuSubSubDel.Text = "cmenuSubSubDel";
			this.cmenuSubSubDel.Click += new System.EventHandler(this.cmenuSubSubDel_Click);
			// 
			// contextMenuStripMain2stufig
			// 
			this.contextMenuStripMain2stufig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuMainMainEdit2stufig,
            this.cmenuMainSubAdd2stufig,
            this.toolStripSeparator1,
            this.cmenuMainMainDel2stufig});
			this.contextMenuStripMain2stufig.Name = "contextMenuStripMain";
			this.contextMenuStripMain2stufig.Size = new System.Drawing.Size(199, 76);
			// 
			// cmenuMainMainEdit2stufig
			// 
			this.cmenuMainMainEdit2stufig.Image = global::DMXGateway2.Properties.Resources.GAMain;
			this.cmenuMainMainEdit2stufig.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMainMainEdit2stufig.Name = "cmenuMainMainEdit2stufig";
			this.cmenuMainMainEdit2stufig.Size = new System.Drawing.Size(198, 22);
			this.cmenuMainMainEdit2stufig.Text = "Hauptgruppe ändern...";
			this.cmenuMainMainEdit2stufig.Click += new System.EventHandler(this.cmenuMainMainEdit2stufig_Click);
			// 
			// cmenuMainSubAdd2stufig
			// 
			this.cmenuMainSubAdd2stufig.Image = global::DMXGateway2.Properties.Resources.GASub;
			this.cmenuMainSubAdd2stufig.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMainSubAdd2stufig.Name = "cmenuMainSubAdd2stufig";
			this.cmenuMainSubAdd2stufig.Size = new System.Drawing.Size(198, 22);
			this.cmenuMainSubAdd2stufig.Text = "Untergruppe zufügen...";
			this.cmenuMainSubAdd2stufig.Click += new System.EventHandler(this.cmenuMainSubAdd2stufig_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
			// 
			// cmenuMainMainDel2stufig
			// 
			this.cmenuMainMainDel2stufig.Image = global::DMXGateway2.Properties.Resources.Delete;
			this.cmenuMainMainDel2stufig.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMainMainDel2stufig.Name = "cmenuMainMainDel2stufig";
			this.cmenuMainMainDel2stufig.Size = new System.Drawing.Size(198, 22);
			this.cmenuMainMainDel2stufig.Text = "Hauptgruppe löschen...";
			this.cmenuMainMainDel2stufig.Click += new System.EventHandler(this.cmenuMainMainDel2stufig_Click);
			// 
			// contextMenuStripMain3stufig
			// 
			this.contextMenuStripMain3stufig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuMainMainEdit,
            this.cmenuMainMiddleAdd,
            this.toolStripMenuItem7,
            this.cmenuMainMainDel3stufig});
			this.contextMenuStripMain3stufig.Name = "contextMenuStripMain";
			this.contextMenuStripMain3stufig.Size = new System.Drawing.Size(199, 76);
			this.contextMenuStripMain3stufig.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMain3stufig_Opening);
			// 
			// cmenuMainMainEdit
			// 
			this.cmenuMainMainEdit.Image = global::DMXGateway2.Properties.Resources.GAMain;
			this.cmenuMainMainEdit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMainMainEdit.Name = "cmenuMainMainEdit";
			this.cmenuMainMainEdit.Size = new System.Drawing.Size(198, 22);
			this.cmenuMainMainEdit.Text = "Hauptgruppe ändern...";
			this.cmenuMainMainEdit.Click += new System.EventHandler(this.cmenuMainMainEdit3stufig_Click);
			// 
			// cmenuMainMiddleAdd
			// 
			this.cmenuMainMiddleAdd.Image = global::DMXGateway2.Properties.Resources.GAMiddle;
			this.cmenuMainMiddleAdd.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMainMiddleAdd.Name = "cmenuMainMiddleAdd";
			this.cmenuMainMiddleAdd.Size = new System.Drawing.Size(198, 22);
			this.cmenuMainMiddleAdd.Text = "Mittelgruppe zufügen...";
			this.cmenuMainMiddleAdd.Click += new System.EventHandler(this.cmenuMainMiddleAdd_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(195, 6);
			// 
			// cmenuMainMainDel3stufig
			// 
			this.cmenuMainMainDel3stufig.Image = global::DMXGateway2.Properties.Resources.Delete;
			this.cmenuMainMainDel3stufig.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuMainMainDel3stufig.Name = "cmenuMainMainDel3stufig";
			this.cmenuMainMainDel3stufig.Size = new System.Drawing.Size(198, 22);
			this.cmenuMainMainDel3stufig.Text = "Hauptgruppe löschen...";
			this.cmenuMainMainDel3stufig.Click += new System.EventHandler(this.cmenuMainMainDel_Click);
			// 
			// contextMenuStripDmxRoot
			// 
			this.contextMenuStripDmxRoot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuDmxRootGroupAdd,
            this.toolStripSeparator2,
            this.cmenuDmxRootAktualisieren,
            this.toolStripMenuItem11,
            this.cmenuDmxRootExpandAll,
            this.cmenuDmxRootExpand,
            this.cmenuDmxRootCollapse});
			this.contextMenuStripDmxRoot.Name = "contextMenuStripRoot";
			this.contextMenuStripDmxRoot.Size = new System.Drawing.Size(229, 126);
			// 
			// cmenuDmxRootGroupAdd
			// 
			this.cmenuDmxRootGroupAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmenuDmxRootGroupAdd.Image")));
			this.cmenuDmxRootGroupAdd.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxRootGroupAdd.Name = "cmenuDmxRootGroupAdd";
			this.cmenuDmxRootGroupAdd.Size = new System.Drawing.Size(228, 22);
			this.cmenuDmxRootGroupAdd.Text = "cmenuDmxRootGroupAdd";
			this.cmenuDmxRootGroupAdd.Click += new System.EventHandler(this.cmenuDmxRootGroupAdd_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(225, 6);
			// 
			// cmenuDmxRootAktualisieren
			// 
			this.cmenuDmxRootAktualisieren.Name = "cmenuDmxRootAktualisieren";
			this.cmenuDmxRootAktualisieren.Size = new System.Drawing.Size(228, 22);
			this.cmenuDmxRootAktualisieren.Text = "cmenuDmxRootAktualisieren";
			this.cmenuDmxRootAktualisieren.Click += new System.EventHandler(this.cmenuDmxRootAktualisieren_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(225, 6);
			// 
			// cmenuDmxRootExpandAll
			// 
			this.cmenuDmxRootExpandAll.Image = global::DMXGateway2.Properties.Resources.ExpandAll;
			this.cmenuDmxRootExpandAll.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxRootExpandAll.Name = "cmenuDmxRootExpandAll";
			this.cmenuDmxRootExpandAll.Size = new System.Drawing.Size(228, 22);
			this.cmenuDmxRootExpandAll.Text = "cmenuDmxRootExpandAll";
			this.cmenuDmxRootExpandAll.Click += new System.EventHandler(this.cmenuDmxRootExpandAllToolStripMenuItem_Click);
			// 
			// cmenuDmxRootExpand
			// 
			this.cmenuDmxRootExpand.Image = global::DMXGateway2.Properties.Resources.Expand;
			this.cmenuDmxRootExpand.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxRootExpand.Name = "cmenuDmxRootExpand";
			this.cmenuDmxRootExpand.Size = new System.Drawing.Size(228, 22);
			this.cmenuDmxRootExpand.Text = "cmenuDmxRootExpand";
			this.cmenuDmxRootExpand.Click += new System.EventHandler(this.cmenuDmxRootExpand_Click);
			// 
			// cmenuDmxRootCollapse
			// 
			this.cmenuDmxRootCollapse.Image = global::DMXGateway2.Properties.Resources.Collapse;
			this.cmenuDmxRootCollapse.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxRootCollapse.Name = "cmenuDmxRootCollapse";
			this.cmenuDmxRootCollapse.Size = new System.Drawing.Size(228, 22);
			this.cmenuDmxRootCollapse.Text = "cmenuDmxRootCollapse";
			this.cmenuDmxRootCollapse.Click += new System.EventHandler(this.cmenuDmxRootCollapse_Click);
			// 
			// contextMenuStripDmxChannel
			// 
			this.contextMenuStripDmxChannel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuDmxChannelEdit,
            this.toolStripMenuItem9,
            this.cmenuDmxChannelDel});
			this.contextMenuStripDmxChannel.Name = "contextMenuStripDmxChannel";
			this.contextMenuStripDmxChannel.Size = new System.Drawing.Size(200, 54);
			// 
			// cmenuDmxChannelEdit
			// 
			this.cmenuDmxChannelEdit.Image = global::DMXGateway2.Properties.Resources.DmxKanal;
			this.cmenuDmxChannelEdit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxChannelEdit.Name = "cmenuDmxChannelEdit";
			this.cmenuDmxChannelEdit.Size = new System.Drawing.Size(199, 22);
			this.cmenuDmxChannelEdit.Text = "cmenuDmxChannelEdit";
			this.cmenuDmxChannelEdit.Click += new System.EventHandler(this.cmenuDmxChannelEdit_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(196, 6);
			// 
			// cmenuDmxChannelDel
			// 
			this.cmenuDmxChannelDel.Image = global::DMXGateway2.Properties.Resources.Delete;
			this.cmenuDmxChannelDel.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxChannelDel.Name = "cmenuDmxChannelDel";
			this.cmenuDmxChannelDel.Size = new System.Drawing.Size(199, 22);
			this.cmenuDmxChannelDel.Text = "cmenuDmxChannelDel";
			this.cmenuDmxChannelDel.Click += new System.EventHandler(this.cmenuDmxChannelDel_Click);
			// 
			// contextMenuStripDmxGroup
			// 
			this.contextMenuStripDmxGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuDmxGroupEdit,
            this.cmenuDmxChannelAdd,
            this.toolStripMenuItem8,
            this.cmenuDmxGroupDel,
            this.toolStripMenuItem10,
            this.cmenuDmxGroupExpandAll,
            this.cmenuDmxGroupExpand,
            this.cmenuDmxGroupCollapse});
			this.contextMenuStripDmxGroup.Name = "contextMenuStripDmxGroup";
			this.contextMenuStripDmxGroup.Size = new System.Drawing.Size(221, 148);
			// 
			// cmenuDmxGroupEdit
			// 
			this.cmenuDmxGroupEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmenuDmxGroupEdit.Image")));
			this.cmenuDmxGroupEdit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxGroupEdit.Name = "cmenuDmxGroupEdit";
			this.cmenuDmxGroupEdit.Size = new System.Drawing.Size(220, 22);
			this.cmenuDmxGroupEdit.Text = "cmenuDmxGroupEdit";
			this.cmenuDmxGroupEdit.Click += new System.EventHandler(this.cmenuDmxGroupEdit_Click);
			// 
			// cmenuDmxChannelAdd
			// 
			this.cmenuDmxChannelAdd.Image = global::DMXGateway2.Properties.Resources.DmxKanal;
			this.cmenuDmxChannelAdd.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxChannelAdd.Name = "cmenuDmxChannelAdd";
			this.cmenuDmxChannelAdd.Size = new System.Drawing.Size(220, 22);
			this.cmenuDmxChannelAdd.Text = "cmenuDmxChannelAdd";
			this.cmenuDmxChannelAdd.Click += new System.EventHandler(this.cmenuDmxChannelAdd_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(217, 6);
			// 
			// cmenuDmxGroupDel
			// 
			this.cmenuDmxGroupDel.Image = global::DMXGateway2.Properties.Resources.Delete;
			this.cmenuDmxGroupDel.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxGroupDel.Name = "cmenuDmxGroupDel";
			this.cmenuDmxGroupDel.Size = new System.Drawing.Size(220, 22);
			this.cmenuDmxGroupDel.Text = "cmenuDmxGroupDel";
			this.cmenuDmxGroupDel.Click += new System.EventHandler(this.cmenuDmxGroupDel_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(217, 6);
			// 
			// cmenuDmxGroupExpandAll
			// 
			this.cmenuDmxGroupExpandAll.Image = global::DMXGateway2.Properties.Resources.ExpandAll;
			this.cmenuDmxGroupExpandAll.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxGroupExpandAll.Name = "cmenuDmxGroupExpandAll";
			this.cmenuDmxGroupExpandAll.Size = new System.Drawing.Size(220, 22);
			this.cmenuDmxGroupExpandAll.Text = "cmenuDmxGroupExpandAll";
			this.cmenuDmxGroupExpandAll.Click += new System.EventHandler(this.cmenuDmxGroupExpandAll_Click);
			// 
			// cmenuDmxGroupExpand
			// 
			this.cmenuDmxGroupExpand.Image = global::DMXGateway2.Properties.Resources.Expand;
			this.cmenuDmxGroupExpand.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxGroupExpand.Name = "cmenuDmxGroupExpand";
			this.cmenuDmxGroupExpand.Size = new System.Drawing.Size(220, 22);
			this.cmenuDmxGroupExpand.Text = "cmenuDmxGroupExpand";
			this.cmenuDmxGroupExpand.Click += new System.EventHandler(this.cmenuDmxGroupExpand_Click);
			// 
			// cmenuDmxGroupCollapse
			// 
			this.cmenuDmxGroupCollapse.Image = global::DMXGateway2.Properties.Resources.Collapse;
			this.cmenuDmxGroupCollapse.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxGroupCollapse.Name = "cmenuDmxGroupCollapse";
			this.cmenuDmxGroupCollapse.Size = new System.Drawing.Size(220, 22);
			this.cmenuDmxGroupCollapse.Text = "cmenuDmxGroupCollapse";
			this.cmenuDmxGroupCollapse.Click += new System.EventHandler(this.cmenuDmxGroupCollapse_Click);
			// 
			// contextMenuKNXObject
			// 
			this.contextMenuKNXObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuKNXObjectEdit,
            this.cmenuDmxKnxGAAdd});
			this.contextMenuKNXObject.Name = "contextMenuKNXObject";
			this.contextMenuKNXObject.Size = new System.Drawing.Size(193, 48);
			this.contextMenuKNXObject.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuKNXObject_Opening);
			// 
			// cmenuKNXObjectEdit
			// 
			this.cmenuKNXObjectEdit.Image = global::DMXGateway2.Properties.Resources.KNXObject;
			this.cmenuKNXObjectEdit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuKNXObjectEdit.Name = "cmenuKNXObjectEdit";
			this.cmenuKNXObjectEdit.Size = new System.Drawing.Size(192, 22);
			this.cmenuKNXObjectEdit.Text = "cmenuKNXObjectEdit";
			this.cmenuKNXObjectEdit.Click += new System.EventHandler(this.cmenuKNXObjectEdit_Click);
			// 
			// cmenuDmxKnxGAAdd
			// 
			this.cmenuDmxKnxGAAdd.Image = global::DMXGateway2.Properties.Resources.GASub;
			this.cmenuDmxKnxGAAdd.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxKnxGAAdd.Name = "cmenuDmxKnxGAAdd";
			this.cmenuDmxKnxGAAdd.Size = new System.Drawing.Size(192, 22);
			this.cmenuDmxKnxGAAdd.Text = "cmenuDmxKnxGAAdd";
			this.cmenuDmxKnxGAAdd.Click += new System.EventHandler(this.cmenuDmxKnxGAAdd_Click);
			// 
			// contextMenuStripDmxKNXGrpAddr
			// 
			this.contextMenuStripDmxKNXGrpAddr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuDmxSubGrpMakeTx,
            this.cmenuDmxSubGrpEdit,
            this.cmenuDmxSubGrpDel});
			this.contextMenuStripDmxKNXGrpAddr.Name = "contextMenuStripDmxKNXGrpAddr";
			this.contextMenuStripDmxKNXGrpAddr.Size = new System.Drawing.Size(216, 92);
			// 
			// cmenuDmxSubGrpMakeTx
			// 
			this.cmenuDmxSubGrpMakeTx.Image = global::DMXGateway2.Properties.Resources.GASubTx;
			this.cmenuDmxSubGrpMakeTx.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxSubGrpMakeTx.Name = "cmenuDmxSubGrpMakeTx";
			this.cmenuDmxSubGrpMakeTx.Size = new System.Drawing.Size(215, 22);
			this.cmenuDmxSubGrpMakeTx.Text = "cmenuDmxSubGrpMakeTx";
			this.cmenuDmxSubGrpMakeTx.Click += new System.EventHandler(this.cmenuDmxSubGrpMakeTx_Click);
			// 
			// cmenuDmxSubGrpEdit
			// 
			this.cmenuDmxSubGrpEdit.Image = global::DMXGateway2.Properties.Resources.GASub;
			this.cmenuDmxSubGrpEdit.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxSubGrpEdit.Name = "cmenuDmxSubGrpEdit";
			this.cmenuDmxSubGrpEdit.Size = new System.Drawing.Size(215, 22);
			this.cmenuDmxSubGrpEdit.Text = "cmenuDmxSubGrpEdit";
			this.cmenuDmxSubGrpEdit.Click += new System.EventHandler(this.cmenuDmxSubGrpEdit_Click);
			// 
			// cmenuDmxSubGrpDel
			// 
			this.cmenuDmxSubGrpDel.Image = global::DMXGateway2.Properties.Resources.Delete;
			this.cmenuDmxSubGrpDel.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuDmxSubGrpDel.Name = "cmenuDmxSubGrpDel";
			this.cmenuDmxSubGrpDel.Size = new System.Drawing.Size(215, 22);
			this.cmenuDmxSubGrpDel.Text = "cmenuDmxSubGrpDel";
			this.cmenuDmxSubGrpDel.Click += new System.EventHandler(this.cmenuDmxSubGrpDel_Click);
			// 
			// toolstripMain
			// 
			this.toolstripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tstripProjectNew,
            this.tstripProjectOpen,
            this.tstripProjectSave,
            this.tstripProjectSaveAs,
            this.toolStripSeparator3,
            this.tstripDrucken,
            this.toolStripSeparator4,
            this.tstripDownloadRS232,
            this.tstripDownloadIP,
            this.toolStripSeparator5,
            this.tstripRekonstruktionRS232,
            this.tstripRekonstruktionIP,
            this.toolStripSeparator6,
            this.tstripGa2Stufig,
            this.tstripSprache,
            this.toolStripSeparator7,
            this.tstripIPorRS232,
            this.tstripSetupRS232,
            this.tstripSetupIP,
            this.toolStripSeparator8,
            this.tstripSetupDeviceIP,
            this.tstripSetupDeviceEMail,
            this.tstripSetupDeviceDMX,
            this.tstripSetupDeviceKNX,
            this.toolStripSeparator9,
            this.tstripGatewayInfoRS232,
            this.tstripGatewayInfoIP,
            this.toolStripSeparator10,
            this.tstripDoc,
            this.tstripAbout});
			this.toolstripMain.Location = new System.Drawing.Point(0, 24);
			this.toolstripMain.Name = "toolstripMain";
			this.toolstripMain.Size = new System.Drawing.Size(806, 25);
			this.toolstripMain.TabIndex = 10;
			this.toolstripMain.Text = "toolstripMain";
			// 
			// tstripProjectNew
			// 
			this.tstripProjectNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripProjectNew.Image = global::DMXGateway2.Properties.Resources.New;
			this.tstripProjectNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripProjectNew.Name = "tstripProjectNew";
			this.tstripProjectNew.Size = new System.Drawing.Size(23, 22);
			this.tstripProjectNew.Text = "tstripProjectNew";
			this.tstripProjectNew.Click += new System.EventHandler(this.clickProjectNew);
			// 
			// tstripProjectOpen
			// 
			this.tstripProjectOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripProjectOpen.Image = global::DMXGateway2.Properties.Resources.Open;
			this.tstripProjectOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripProjectOpen.Name = "tstripProjectOpen";
			this.tstripProjectOpen.Size = new System.Drawing.Size(23, 22);
			this.tstripProjectOpen.Text = "tstripProjectOpen";
			this.tstripProjectOpen.Click += new System.EventHandler(this.clickProjectOpen);
			// 
			// tstripProjectSave
			// 
			this.tstripProjectSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripProjectSave.Image = global::DMXGateway2.Properties.Resources.Save;
			this.tstripProjectSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripProjectSave.Name = "tstripProjectSave";
			this.tstripProjectSave.Size = new System.Drawing.Size(23, 22);
			this.tstripProjectSave.Text = "tstripProjectSave";
			this.tstripProjectSave.Click += new System.EventHandler(this.clickProjectSave);
			// 
			// tstripProjectSaveAs
			// 
			this.tstripProjectSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripProjectSaveAs.Image = global::DMXGateway2.Properties.Resources.SaveAs;
			this.tstripProjectSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripProjectSaveAs.Name = "tstripProjectSaveAs";
			this.tstripProjectSaveAs.Size = new System.Drawing.Size(23, 22);
			this.tstripProjectSaveAs.Text = "tstripProjectSaveAs";
			this.tstripProjectSaveAs.Click += new System.EventHandler(this.clickProjectSaveAs);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripDrucken
			// 
			this.tstripDrucken.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripDrucken.Image = global::DMXGateway2.Properties.Resources.Drucken;
			this.tstripDrucken.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripDrucken.Name = "tstripDrucken";
			this.tstripDrucken.Size = new System.Drawing.Size(23, 22);
			this.tstripDrucken.Text = "tstripDrucken";
			this.tstripDrucken.Click += new System.EventHandler(this.clickDrucken);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripDownloadRS232
			// 
			this.tstripDownloadRS232.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripDownloadRS232.Image = global::DMXGateway2.Properties.Resources.ProgrammierungRS232;
			this.tstripDownloadRS232.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripDownloadRS232.Name = "tstripDownloadRS232";
			this.tstripDownloadRS232.Size = new System.Drawing.Size(23, 22);
			this.tstripDownloadRS232.Text = "tstripDownloadRS232";
			this.tstripDownloadRS232.Click += new System.EventHandler(this.clickDownloadRS232);
			// 
			// tstripDownloadIP
			// 
			this.tstripDownloadIP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripDownloadIP.Image = global::DMXGateway2.Properties.Resources.ProgrammierungIP;
			this.tstripDownloadIP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripDownloadIP.Name = "tstripDownloadIP";
			this.tstripDownloadIP.Size = new System.Drawing.Size(23, 22);
			this.tstripDownloadIP.Text = "tstripDownloadIP";
			this.tstripDownloadIP.Click += new System.EventHandler(this.clickDownloadIP);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripRekonstruktionRS232
			// 
			this.tstripRekonstruktionRS232.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripRekonstruktionRS232.Image = global::DMXGateway2.Properties.Resources.RekonstruktionRS232;
			this.tstripRekonstruktionRS232.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripRekonstruktionRS232.Name = "tstripRekonstruktionRS232";
			this.tstripRekonstruktionRS232.Size = new System.Drawing.Size(23, 22);
			this.tstripRekonstruktionRS232.Text = "tstripRekonstruktionRS232";
			this.tstripRekonstruktionRS232.Click += new System.EventHandler(this.clickRekonstruktionRS232);
			// 
			// tstripRekonstruktionIP
			// 
			this.tstripRekonstruktionIP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripRekonstruktionIP.Image = global::DMXGateway2.Properties.Resources.RekonstruktionIP;
			this.tstripRekonstruktionIP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripRekonstruktionIP.Name = "tstripRekonstruktionIP";
			this.tstripRekonstruktionIP.Size = new System.Drawing.Size(23, 22);
			this.tstripRekonstruktionIP.Text = "tstripRekonstruktionIP";
			this.tstripRekonstruktionIP.Click += new System.EventHandler(this.clickRekonstruktionIP);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripGa2Stufig
			// 
			this.tstripGa2Stufig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripGa2Stufig.Image = global::DMXGateway2.Properties.Resources._2und3stufig;
			this.tstripGa2Stufig.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripGa2Stufig.Name = "tstripGa2Stufig";
			this.tstripGa2Stufig.Size = new System.Drawing.Size(23, 22);
			this.tstripGa2Stufig.Text = "tstripGa2Stufig";
			this.tstripGa2Stufig.Click += new System.EventHandler(this.clickGa2Stufig);
			// 
			// tstripSprache
			// 
			this.tstripSprache.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripSprache.Image = global::DMXGateway2.Properties.Resources.Sprache;
			this.tstripSprache.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripSprache.Name = "tstripSprache";
			this.tstripSprache.Size = new System.Drawing.Size(23, 22);
			this.tstripSprache.Text = "tstripSprache";
			this.tstripSprache.Click += new System.EventHandler(this.clickSprache);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripIPorRS232
			// 
			this.tstripIPorRS232.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripIPorRS232.Image = global::DMXGateway2.Properties.Resources.InterfaceRS232orIP1;
			this.tstripIPorRS232.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripIPorRS232.Name = "tstripIPorRS232";
			this.tstripIPorRS232.Size = new System.Drawing.Size(23, 22);
			this.tstripIPorRS232.Text = "tstripIPorRS232";
			this.tstripIPorRS232.Click += new System.EventHandler(this.clickIPorRS232);
			// 
			// tstripSetupRS232
			// 
			this.tstripSetupRS232.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripSetupRS232.Image = global::DMXGateway2.Properties.Resources.ComSetup;
			this.tstripSetupRS232.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripSetupRS232.Name = "tstripSetupRS232";
			this.tstripSetupRS232.Size = new System.Drawing.Size(23, 22);
			this.tstripSetupRS232.Text = "tstripSetupRS232";
			this.tstripSetupRS232.Click += new System.EventHandler(this.clickSetupRS232);
			// 
			// tstripSetupIP
			// 
			this.tstripSetupIP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripSetupIP.Image = global::DMXGateway2.Properties.Resources.IPSetup;
			this.tstripSetupIP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripSetupIP.Name = "tstripSetupIP";
			this.tstripSetupIP.Size = new System.Drawing.Size(23, 22);
			this.tstripSetupIP.Text = "tstripSetupIP";
			this.tstripSetupIP.Click += new System.EventHandler(this.clickSetupIP);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripSetupDeviceIP
			// 
			this.tstripSetupDeviceIP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripSetupDeviceIP.Image = global::DMXGateway2.Properties.Resources.SetupIP;
			this.tstripSetupDeviceIP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripSetupDeviceIP.Name = "tstripSetupDeviceIP";
			this.tstripSetupDeviceIP.Size = new System.Drawing.Size(23, 22);
			this.tstripSetupDeviceIP.Text = "tstripSetupDeviceIP";
			this.tstripSetupDeviceIP.Click += new System.EventHandler(this.clickSetupDeviceIP);
			// 
			// tstripSetupDeviceEMail
			// 
			this.tstripSetupDeviceEMail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripSetupDeviceEMail.Image = global::DMXGateway2.Properties.Resources.SetupEMail;
			this.tstripSetupDeviceEMail.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripSetupDeviceEMail.Name = "tstripSetupDeviceEMail";
			this.tstripSetupDeviceEMail.Size = new System.Drawing.Size(23, 22);
			this.tstripSetupDeviceEMail.Text = "tstripSetupDeviceEMail";
			this.tstripSetupDeviceEMail.Click += new System.EventHandler(this.clickSetupDeviceEMail);
			// 
			// tstripSetupDeviceDMX
			// 
			this.tstripSetupDeviceDMX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripSetupDeviceDMX.Image = global::DMXGateway2.Properties.Resources.SetupDMX;
			this.tstripSetupDeviceDMX.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripSetupDeviceDMX.Name = "tstripSetupDeviceDMX";
			this.tstripSetupDeviceDMX.Size = new System.Drawing.Size(23, 22);
			this.tstripSetupDeviceDMX.Text = "tstripSetupDeviceDMX";
			this.tstripSetupDeviceDMX.Click += new System.EventHandler(this.clickSetupDeviceDMX);
			// 
			// tstripSetupDeviceKNX
			// 
			this.tstripSetupDeviceKNX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripSetupDeviceKNX.Image = global::DMXGateway2.Properties.Resources.SetupKNX;
			this.tstripSetupDeviceKNX.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripSetupDeviceKNX.Name = "tstripSetupDeviceKNX";
			this.tstripSetupDeviceKNX.Size = new System.Drawing.Size(23, 22);
			this.tstripSetupDeviceKNX.Text = "tstripSetupDeviceKNX";
			this.tstripSetupDeviceKNX.Click += new System.EventHandler(this.clickSetupDeviceKNX);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripGatewayInfoRS232
			// 
			this.tstripGatewayInfoRS232.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripGatewayInfoRS232.Image = global::DMXGateway2.Properties.Resources.InformationRS232;
			this.tstripGatewayInfoRS232.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripGatewayInfoRS232.Name = "tstripGatewayInfoRS232";
			this.tstripGatewayInfoRS232.Size = new System.Drawing.Size(23, 22);
			this.tstripGatewayInfoRS232.Text = "tstripGatewayInfoRS232";
			this.tstripGatewayInfoRS232.Click += new System.EventHandler(this.clickGatewayInfoRS232);
			// 
			// tstripGatewayInfoIP
			// 
			this.tstripGatewayInfoIP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripGatewayInfoIP.Image = global::DMXGateway2.Properties.Resources.InformationIP;
			this.tstripGatewayInfoIP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripGatewayInfoIP.Name = "tstripGatewayInfoIP";
			this.tstripGatewayInfoIP.Size = new System.Drawing.Size(23, 22);
			this.tstripGatewayInfoIP.Text = "tstripGatewayInfoIP";
			this.tstripGatewayInfoIP.Click += new System.EventHandler(this.clickGatewayInfoIP);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
			// 
			// tstripDoc
			// 
			this.tstripDoc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripDoc.Image = global::DMXGateway2.Properties.Resources.Hilfe;
			this.tstripDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripDoc.Name = "tstripDoc";
			this.tstripDoc.Size = new System.Drawing.Size(23, 22);
			this.tstripDoc.Text = "tstripDoc";
			this.tstripDoc.Click += new System.EventHandler(this.clickDoc);
			// 
			// tstripAbout
			// 
			this.tstripAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tstripAbout.Image = global::DMXGateway2.Properties.Resources.GatewayAbout;
			this.tstripAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tstripAbout.Name = "tstripAbout";
			this.tstripAbout.Size = new System.Drawing.Size(23, 22);
			this.tstripAbout.Text = "tstripAbout";
			this.tstripAbout.Click += new System.EventHandler(this.clickAbout);
			// 
			// processLog
			// 
			this.processLog.StartInfo.Domain = "";
			this.processLog.StartInfo.LoadUserProfile = false;
			this.processLog.StartInfo.Password = null;
			this.processLog.StartInfo.StandardErrorEncoding = null;
			this.processLog.StartInfo.StandardOutputEncoding = null;
			this.processLog.StartInfo.UserName = "";
			this.processLog.SynchronizingObject = this;
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "DMXGate2";
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// timerStartup
			// 
			this.timerStartup.Tick += new System.EventHandler(this.timerStartup_Tick);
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
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(806, 565);
			this.Controls.Add(this.toolstripMain);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuStripMain);
			this.Controls.Add(this.splitContainerVertikal);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStripMain;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormMain";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.splitContainerVertikal.Panel1.ResumeLayout(false);
			this.splitContainerVertikal.Panel2.ResumeLayout(false);
			this.splitContainerVertikal.ResumeLayout(false);
			this.splitContainerHorizontal.Panel1.ResumeLayout(false);
			this.splitContainerHorizontal.Panel2.ResumeLayout(false);
			this.splitContainerHorizontal.ResumeLayout(false);
			this.panelDmxHeader.ResumeLayout(false);
			this.panelDmxHeader.PerformLayout();
			this.panelKnxHeader.ResumeLayout(false);
			this.panelKnxHeader.PerformLayout();
			this.panelWork.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewWork)).EndInit();
			this.panelWorkHeader.ResumeLayout(false);
			this.panelWorkHeader.PerformLayout();
			this.contextMenuStripRoot.ResumeLayout(false);
			this.contextMenuStripMiddle.ResumeLayout(false);
			this.contextMenuStripSub.ResumeLayout(false);
			this.contextMenuStripMain2stufig.ResumeLayout(false);
			this.contextMenuStripMain3stufig.ResumeLayout(false);
			this.contextMenuStripDmxRoot.ResumeLayout(false);
			this.contextMenuStripDmxChannel.ResumeLayout(false);
			this.contextMenuStripDmxGroup.ResumeLayout(false);
			this.contextMenuKNXObject.ResumeLayout(false);
			this.contextMenuStripDmxKNXGrpAddr.ResumeLayout(false);
			this.toolstripMain.ResumeLayout(false);
			this.toolstripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
