/*
 * Holds the program's fixed interface texts in one object, filled from a DMX2Sprache source so
 * other code can read them as plain string fields. The constructor keeps the language source and
 * calls Load at once, so every field holds a translation as soon as the object exists. Load asks
 * for each text under section "Text" with a key spelled the same as its field. Calling Load again
 * overwrites every field with whatever the source returns at that moment.
 */
using System.Windows.Forms;
using DMXGateway2.DMX;
using DMXGateway2.ALBEZO;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.KNX;

namespace DMXGateway2
{
    /// <summary>
    /// To add a text, add a field and a matching line in Load; a field with no line in Load stays
    /// null.
    /// </summary>
    public class DMX2Texte
    {
        /// <summary>
        /// Kept after construction so that later calls to Load read from the same language source.
        /// </summary>
        private DMX2Sprache m_Sprache;

        /// <summary>
        /// General message words and file-state notices, each loaded under its own name.
        /// </summary>
        public string Error;
        public string Attention;
        public string FileExist;
        public string FileNotExist;
        public string InputIsEmpty;
        public string PdfDocument;
        public string PdfEts3ImportHilfe;
        public string Master;
        public string Slave;
        public string Project;
        /// <summary>
        /// Texts for KNX group addressing and the main, middle and sub group levels.
        /// </summary>
        public string KnxGrp3Stufig;
        public string KnxGrp2Stufig;
        public string NeueHauptgruppe;
        public string NeueMittelgruppe;
        public string NeueUntergruppe;
        public string Eigenschaften;
        public string Hauptgruppen;
        public string Mittelgruppen;
        public string Untergruppen;
        /// <summary>
        /// These three fields share their names with types the program uses, such as DMXGruppe in
        /// the dialog and KNXObject in RekoDMXGruppe; inside this class the simple name resolves to
        /// the string field, so using such a type here needs a qualified name.
        /// </summary>
        public string DMXGruppen;
        public string DMXGruppe;
        public string DMXKanal;
        public string KNXObject;
        public string StatusKNXVerbindungen;
        public string StatusKNXObjects;
        public string TreeViewKNXRoot;
        /// <summary>
        /// Texts read under the KNX_DGV_col key family, one per field.
        /// </summary>
        public string KNX_DGV_colName;
        public string KNX_DGV_colValue;
        public string KNX_DGV_colType;
        public string KNX_DGV_colKanalNr;
        public string KNX_DGV_colFlags;
        public string KNX_DGV_colPriority;
        public string KNX_DGV_colDMXGruppe;
        public string KNX_DGV_colDMXKanal;
        public string KNX_DGV_colKNXObjekt;
        public string KNX_DGV_colDMXName;
        public string KNX_DGV_colDMXVon;
        public string KNX_DGV_colDMXBis;
        /// <summary>
        /// One text for each KNX object type; the names follow the cases of KNXObjectType seen in
        /// the group dialog's filter.
        /// </summary>
        public string KNXGaTypeUndefined;
        public string KNXGaTypeSchalter;
        public string KNXGaTypeDimmer;
        public string KNXGaTypeWert;
        /// <summary>
        /// Texts for file dialogs, the project file extension and the filter strings.
        /// </summary>
        public string DefaultExt;
        public string FileDialogProjectFilter;
        public string FileDialogCSVFilter;
        public string openFileDialogProjectTitle;
        public string openFileDialogImportGATitle;
        public string openFileDialogExportGATitle;
        public string saveFileDialogProjectTitle;
        /// <summary>
        /// Project and group-address messages; Load assigns ErrorImport and ErrorExport before the
        /// group-exists texts, an order that does not matter because each assignment stands alone.
        /// </summary>
        public string SaveBecauseProjektIsDirty;
        public string ErrorSaveProject;
        public string ErrorLoadProject;
        public string MainGroupIstVorhanden;
        public string MiddleGroupIstVorhanden;
        public string SubGroupIstVorhanden;
        public string SubGroup0IstUnzulaessig;
        public string ErrorImport;
        public string ErrorExport;
        /// <summary>
        /// Texts read under keys beginning with Printer; the fields whose names end in Format are
        /// loaded exactly like the rest, with no processing here.
        /// </summary>
        public string PrinterDateTimeFormat;
        public string PrinterPageFormat;
        public string PrinterEinstellungenPC;
        public string PrinterComSetup;
        public string PrinterBaudrateFormat;
        public string PrinterPortNameFormat;
        public string PrinterIPSetup;
        public string PrinterIPSetupIPAddrFormat;
        public string PrinterIPSetupIPPortFormat;
        public string PrinterKommunikation;
        public string PrinterInterfaceIP;
        public string PrinterInterfaceRS232;
        public string PrinterGatewayParameter;
        public string PrinterDMX;
        public string PrinterDeviceMaster;
        public string PrinterDeviceSlave;
        public string PrinterKNX;
        public string PrinterKnxPhysAddr;
        public string PrinterEthernetIP;
        public string PrinterXportDHCP;
        public string PrinterXportAutoIP;
        public string PrinterXportBootP;
        public string PrinterXportFixIP;
        public string PrinterXportIPAddrFormat;
        public string PrinterXportNetMaskFormat;
        public string PrinterXportGatewayFormat;
        public string PrinterXportIPPortFormat;
        public string PrinterXportNameFormat;
        public string PrinterDMXGruppen;
        public string PrinterDMXGruppe;
        public string PrinterDMXStartKanalFormat;
        public string PrinterDMXAnzahlKanalFormat;
        public string PrinterDMXMinWertFormat;
        public string PrinterDMXMaxWertFormat;
        public string PrinterDMXDimAufFormat;
        public string PrinterDMXDimAbFormat;
        public string PrinterDMXKanalNr;
        public string PrinterDMXKanalName;
        public string PrinterDMXKanalTyp;
        public string PrinterKnxFlags;
        public string PrinterEIN;
        public string PrinterAUS;
        /// <summary>
        /// Texts for the import path, loaded last in Load.
        /// </summary>
        public string ImportDMXGateTitle;
        public string ImportDMXGateFilter;
        public string ImportDMXGateProjektName;
        public string ImportDMXGateDMXKanaele;
        public string ImportDMXGateDMXTyp;

        /// <summary>
        /// Load runs inside the constructor, so no field is read before it has been translated
        /// once.
        /// </summary>
        public DMX2Texte(DMX2Sprache _Sprache)
        {
            m_Sprache = _Sprache;
            Load();
        }

        /// <summary>
        /// Each line makes a separate TranslateText call, so a key the source does not know affects
        /// only its own field; what is returned in that case is decided by DMX2Sprache.
        /// </summary>
        public void Load()
        {
            Error = m_Sprache.TranslateText("Text", "Error");
            Attention = m_Sprache.TranslateText("Text", "Attention");
            FileExist = m_Sprache.TranslateText("Text", "FileExist");
            FileNotExist = m_Sprache.TranslateText("Text", "FileNotExist");
            InputIsEmpty = m_Sprache.TranslateText("Text", "InputIsEmpty");
            PdfDocument = m_Sprache.TranslateText("Text", "PdfDocument");
            PdfEts3ImportHilfe = m_Sprache.TranslateText("Text", "PdfEts3ImportHilfe");
            Master = m_Sprache.TranslateText("Text", "Master");
            Slave = m_Sprache.TranslateText("Text", "Slave");
            Project = m_Sprache.TranslateText("Text", "Project");
            KnxGrp3Stufig = m_Sprache.TranslateText("Text", "KnxGrp3Stufig");
            KnxGrp2Stufig = m_Sprache.TranslateText("Text", "KnxGrp2Stufig");
            NeueHauptgruppe = m_Sprache.TranslateText("Text", "NeueHauptgruppe");
            NeueMittelgruppe = m_Sprache.TranslateText("Text", "NeueMittelgruppe");
            NeueUntergruppe = m_Sprache.TranslateText("Text", "NeueUntergruppe");
            Eigenschaften = m_Sprache.TranslateText("Text", "Eigenschaften");
            Hauptgruppen = m_Sprache.TranslateText("Text", "Hauptgruppen");
            Mittelgruppen = m_Sprache.TranslateText("Text", "Mittelgruppen");
            Untergruppen = m_Sprache.TranslateText("Text", "Untergruppen");
            DMXGruppen = m_Sprache.TranslateText("Text", "DMXGruppen");
            DMXGruppe = m_Sprache.TranslateText("Text", "DMXGruppe");
            DMXKanal = m_Sprache.TranslateText("Text", "DMXKanal");
            KNXObject = m_Sprache.TranslateText("Text", "KNXObject");
            StatusKNXVerbindungen = m_Sprache.TranslateText("Text", "StatusKNXVerbindungen");
            StatusKNXObjects = m_Sprache.TranslateText("Text", "StatusKNXObjects");
            TreeViewKNXRoot = m_Sprache.TranslateText("Text", "TreeViewKNXRoot");
            KNX_DGV_colName = m_Sprache.TranslateText("Text", "KNX_DGV_colName");
            KNX_DGV_colValue = m_Sprache.TranslateText("Text", "KNX_DGV_colValue");
            KNX_DGV_colType = m_Sprache.TranslateText("Text", "KNX_DGV_colType");
            KNX_DGV_colKanalNr = m_Sprache.TranslateText("Text", "KNX_DGV_colKanalNr");
            KNX_DGV_colFlags = m_Sprache.TranslateText("Text", "KNX_DGV_colFlags");
            KNX_DGV_colPriority = m_Sprache.TranslateText("Text", "KNX_DGV_colPriority");
            KNX_DGV_colDMXGruppe = m_Sprache.TranslateText("Text", "KNX_DGV_colDMXGruppe");
            KNX_DGV_colDMXKanal = m_Sprache.TranslateText("Text", "KNX_DGV_colDMXKanal");
            KNX_DGV_colKNXObjekt = m_Sprache.TranslateText("Text", "KNX_DGV_colKNXObjekt");
            KNX_DGV_colDMXName = m_Sprache.TranslateText("Text", "KNX_DGV_colDMXName");
            KNX_DGV_colDMXVon = m_Sprache.TranslateText("Text", "KNX_DGV_colDMXVon");
            KNX_DGV_colDMXBis = m_Sprache.TranslateText("Text", "KNX_DGV_colDMXBis");
            KNXGaTypeUndefined = m_Sprache.TranslateText("Text", "KNXGaTypeUndefined");
            KNXGaTypeSchalter = m_Sprache.TranslateText("Text", "KNXGaTypeSchalter");
            KNXGaTypeDimmer = m_Sprache.TranslateText("Text", "KNXGaTypeDimmer");
            KNXGaTypeWert = m_Sprache.TranslateText("Text", "KNXGaTypeWert");
            DefaultExt = m_Sprache.TranslateText("Text", "DefaultExt");
            FileDialogProjectFilter = m_Sprache.TranslateText("Text", "FileDialogProjectFilter");
            FileDialogCSVFilter = m_Sprache.TranslateText("Text", "FileDialogCSVFilter");
            openFileDialogProjectTitle = m_Sprache.TranslateText("Text", "openFileDialogProjectTitle");
            openFileDialogImportGATitle = m_Sprache.TranslateText("Text", "openFileDialogImportGATitle");
            openFileDialogExportGATitle = m_Sprache.TranslateText("Text", "openFileDialogExportGATitle");
            saveFileDialogProjectTitle = m_Sprache.TranslateText("Text", "saveFileDialogProjectTitle");
            SaveBecauseProjektIsDirty = m_Sprache.TranslateText("Text", "SaveBecauseProjektIsDirty");
            ErrorSaveProject = m_Sprache.TranslateText("Text", "ErrorSaveProject");
            ErrorLoadProject = m_Sprache.TranslateText("Text", "ErrorLoadProject");
            ErrorImport = m_Sprache.TranslateText("Text", "ErrorImport");
            ErrorExport = m_Sprache.TranslateText("Text", "ErrorExport");
            MainGroupIstVorhanden = m_Sprache.TranslateText("Text", "MainGroupIstVorhanden");
            MiddleGroupIstVorhanden = m_Sprache.TranslateText("Text", "MiddleGroupIstVorhanden");
            SubGroupIstVorhanden = m_Sprache.TranslateText("Text", "SubGroupIstVorhanden");
            SubGroup0IstUnzulaessig = m_Sprache.TranslateText("Text", "SubGroup0IstUnzulaessig");
            PrinterDateTimeFormat = m_Sprache.TranslateText("Text", "PrinterDateTimeFormat");
            PrinterPageFormat = m_Sprache.TranslateText("Text", "PrinterPageFormat");
            PrinterEinstellungenPC = m_Sprache.TranslateText("Text", "PrinterEinstellungenPC");
            PrinterComSetup = m_Sprache.TranslateText("Text", "PrinterComSetup");
            PrinterBaudrateFormat = m_Sprache.TranslateText("Text", "PrinterBaudrateFormat");
            PrinterPortNameFormat = m_Sprache.TranslateText("Text", "PrinterPortNameFormat");
            PrinterIPSetup = m_Sprache.TranslateText("Text", "PrinterIPSetup");
            PrinterIPSetupIPAddrFormat = m_Sprache.TranslateText("Text", "PrinterIPSetupIPAddrFormat");
            PrinterIPSetupIPPortFormat = m_Sprache.TranslateText("Text", "PrinterIPSetupIPPortFormat");
            PrinterKommunikation = m_Sprache.TranslateText("Text", "PrinterKommunikation");
            PrinterInterfaceIP = m_Sprache.TranslateText("Text", "PrinterInterfaceIP");
            PrinterInterfaceRS232 = m_Sprache.TranslateText("Text", "PrinterInterfaceRS232");
            PrinterGatewayParameter = m_Sprache.TranslateText("Text", "PrinterGatewayParameter");
            PrinterDMX = m_Sprache.TranslateText("Text", "PrinterDMX");
            PrinterDeviceMaster = m_Sprache.TranslateText("Text", "PrinterDeviceMaster");
            PrinterDeviceSlave = m_Sprache.TranslateText("Text", "PrinterDeviceSlave");
            PrinterKNX = m_Sprache.TranslateText("Text", "PrinterKNX");
            PrinterKnxPhysAddr = m_Sprache.TranslateText("Text", "PrinterKnxPhysAddr");
            PrinterEthernetIP = m_Sprache.TranslateText("Text", "PrinterEthernetIP");
            PrinterXportDHCP = m_Sprache.TranslateText("Text", "PrinterXportDHCP");
            PrinterXportAutoIP = m_Sprache.TranslateText("Text", "PrinterXportAutoIP");
            PrinterXportBootP = m_Sprache.TranslateText("Text", "PrinterXportBootP");
            PrinterXportFixIP = m_Sprache.TranslateText("Text", "PrinterXportFixIP");
            PrinterXportIPAddrFormat = m_Sprache.TranslateText("Text", "PrinterXportIPAddrFormat");
            PrinterXportNetMaskFormat = m_Sprache.TranslateText("Text", "PrinterXportNetMaskFormat");
            PrinterXportGatewayFormat = m_Sprache.TranslateText("Text", "PrinterXportGatewayFormat");
            PrinterXportIPPortFormat = m_Sprache.TranslateText("Text", "PrinterXportIPPortFormat");
            PrinterXportNameFormat = m_Sprache.TranslateText("Text", "PrinterXportNameFormat");
            PrinterDMXGruppen = m_Sprache.TranslateText("Text", "PrinterDMXGruppen");
            PrinterDMXGruppe = m_Sprache.TranslateText("Text", "PrinterDMXGruppe");
            PrinterDMXStartKanalFormat = m_Sprache.TranslateText("Text", "PrinterDMXStartKanalFormat");
            PrinterDMXAnzahlKanalFormat = m_Sprache.TranslateText("Text", "PrinterDMXAnzahlKanalFormat");
            PrinterDMXMinWertFormat = m_Sprache.TranslateText("Text", "PrinterDMXMinWertFormat");
            PrinterDMXMaxWertFormat = m_Sprache.TranslateText("Text", "PrinterDMXMaxWertFormat");
            PrinterDMXDimAufFormat = m_Sprache.TranslateText("Text", "PrinterDMXDimAufFormat");
            PrinterDMXDimAbFormat = m_Sprache.TranslateText("Text", "PrinterDMXDimAbFormat");
            PrinterDMXKanalNr = m_Sprache.TranslateText("Text", "PrinterDMXKanalNr");
            PrinterDMXKanalName = m_Sprache.TranslateText("Text", "PrinterDMXKanalName");
            PrinterDMXKanalTyp = m_Sprache.TranslateText("Text", "PrinterDMXKanalTyp");
            PrinterKnxFlags = m_Sprache.TranslateText("Text", "PrinterKnxFlags");
            PrinterEIN = m_Sprache.TranslateText("Text", "PrinterEIN");
            PrinterAUS = m_Sprache.TranslateText("Text", "PrinterAUS");
            ImportDMXGateTitle = m_Sprache.TranslateText("Text", "ImportDMXGateTitle");
            ImportDMXGateFilter = m_Sprache.TranslateText("Text", "ImportDMXGateFilter");
            ImportDMXGateProjektName = m_Sprache.TranslateText("Text", "ImportDMXGateProjektName");
            ImportDMXGateDMXKanaele = m_Sprache.TranslateText("Text", "ImportDMXGateDMXKanaele");
            ImportDMXGateDMXTyp = m_Sprache.TranslateText("Text", "ImportDMXGateDMXTyp");
        }
    }
}
