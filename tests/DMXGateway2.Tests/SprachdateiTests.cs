/*
 * Checks that the language files next to the exe translate the main window, every translating
 * dialog and the DMX templates, and that a second language file can be chosen. Each test starts
 * the program through ProgrammTests.ProgrammLaeuft and reads results from FormMain's private
 * fields via Feld, calls its handlers via Rufe or Aufrufen, and uses WennOffen to act on a window
 * once it appears. Values are captured inside the callback and asserted only after the program has
 * finished, so assertions never run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.DMX;
using DMXGateway2.IP;
using ProfileInfo;
using Xunit;
using static DMXGateway2.Tests.ModellTests;
using static DMXGateway2.Tests.ProgrammTests;

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Die Dateien neben der exe: deutsch.lan übersetzt Hauptfenster und Dialoge, eine zweite
    /// Sprachdatei wird über den Sprach-Dialog gewählt, die DMX-Vorlagen werden geladen und
    /// übersetzt. Das Programm läuft wie in ProgrammTests, mit leerem Profil.
    /// </summary>
    public class SprachdateiTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so each test gets its own ProgrammTests,
        /// and Dispose releases it after that test.
        /// </summary>
        private readonly ProgrammTests m_Programm = new ProgrammTests();

        public void Dispose()
        {
            m_Programm.Dispose();
        }

        [Fact]
        public void HauptfensterUndAlleDialogeKennenJedenText()
        {
            // Jeder Dialog, der übersetzt, so geöffnet, wie das Programm ihn öffnet (Menü-Handler
            // oder die Methode dahinter); zwei Dialoge öffnet das Programm nirgends: sie werden mit
            // den Parametern ihrer Geschwister gebaut.
            Tuple<string, Action<FormMain>, string>[] aDialoge =
            {
                // die Frage nach einem neuen Projekt beim Start
                Dialog("FormMasterSlave", m => Rufe(m, "timerStartup_Tick")),
                Dialog("FormAbout", m => Rufe(m, "clickAbout")),
                Dialog("FormSpracheAuswahl", m => Rufe(m, "clickSprache")),
                Dialog("FormDMXGateImport", m => Rufe(m, "menuImportDMXGateProject_Click")),
                Dialog("FormEts3GrpAddrImport", m => Rufe(m, "clickImportETS3GrpAddr")),
                Dialog("FormEts3GrpAddrExport", m => Rufe(m, "menuExportETS3GrpAddr_Click")),
                Dialog("FormRS232Setup", m => Rufe(m, "clickSetupRS232")),
                Dialog("FormIPSetup", m => Rufe(m, "clickSetupIP")),
                Dialog("FormXPortDiscover", m =>
                {
                    // Registered before clickSetupIP because the setup dialog is modal: once it
                    // opens, the search button opens FormXPortDiscover, which the outer handler
                    // closes, and then the setup dialog is closed so the main flow continues.
                    WennOffen<FormIPSetup>(dlg => { Rufe(dlg, "buttonSuche_Click"); dlg.Close(); });
                    Rufe(m, "clickSetupIP");
                }),
                // RS232 öffnet Mono hier nicht: der Dialog übersetzt, meldet den Fehler und schließt sich
                Dialog("FormGatewayInformation", m => Rufe(m, "clickGatewayInfoRS232"), "MessageBoxForm"),
                Dialog("FormGatewayInformationIP", m => Rufe(m, "clickGatewayInfoIP")),
                Dialog("FormEditGroupaddress", m => Rufe(m, "cmenuRootMainAdd_Click")),
                Dialog("FormEditParameterIP", m => Rufe(m, "clickSetupDeviceIP")),
                Dialog("FormEditParameterDMXMaster", m => { Projekt(m).Daten.DeviceParameter.IsMaster = true; Rufe(m, "clickSetupDeviceDMX"); }),
                Dialog("FormEditParameterDMXSlave", m => { Projekt(m).Daten.DeviceParameter.IsMaster = false; Rufe(m, "clickSetupDeviceDMX"); }),
                Dialog("FormEditParameterKNX", m => Rufe(m, "clickSetupDeviceKNX")),
                Dialog("FormEditParameterDMX", m => new FormEditParameterDMX(Sprache(m), Feld<ProfileInfo4>(m, "m_Profile"), Projekt(m).Daten.DeviceParameter).ShowDialog()),
                Dialog("FormEditDmxDeviceParameter", m => new FormEditDmxDeviceParameter(Sprache(m), Projekt(m).Daten.DeviceParameter, Projekt(m).Daten.IsInterfaceIP).ShowDialog()),
                Dialog("FormSelectDMXGruppe", m => Aufrufen(m, "DMXGroupAdd", Feld<DMXBasisGruppen>(m, "m_DMXBasisGruppen"))),
                Dialog("FormSelectDMXKanal", m => Aufrufen(m, "DMXKanalAdd", Feld<DMXBasisKanal>(m, "m_DMXBasisKanal"), true)),
                Dialog("FormEditDmxGruppenParameter", m => Aufrufen(m, "DMXGruppeEdit", Vorlage(m))),
                Dialog("FormEditDmxKanalParameter", m => Aufrufen(m, "DMXKanalEdit", Vorlage(m), Vorlage(m).liKanal[1])),
                Dialog("FormEditKNXObject", m => Aufrufen(m, "KNXObjectEdit", Vorlage(m).liKanal[1].knxObject)),
                Dialog("FormSelectGroupaddress", m => Aufrufen(m, "KNXObjektAddGA", Vorlage(m).liKanal[1].knxObject)),
                Dialog("FormDownload", m => Rufe(m, "clickDownloadIP")),
                Dialog("FormFirmwareDownload", m => Rufe(m, "clickDownloadFirmwareIP")),
                Dialog("FormRekonstruktion", m => Rufe(m, "clickRekonstruktionIP")),
            };

            // Holds the first form, in list order, after whose opening WroteUnknownStrings was
            // true; later forms do not overwrite it.
            string sErsterMitLuecke = null;
            List<string> liNichtGeoeffnet = new List<string>();
            using (GatewayStandInProzess gw = new GatewayStandInProzess())
            {
                // No start arguments, so the startup asks for a new project, which the
                // FormMasterSlave entry relies on.
                m_Programm.ProgrammLaeuft(new string[0], main =>
                {
                    // Die Verbindungsdialoge sprechen mit dem Stand-in, die XPort-Suche bleibt auf
                    // 127.255.255.255
                    TCPSetup ip = Projekt(main).Daten.IPSetup;
                    // The connection dialogs are pointed at loopback and the port of the process
                    // held by gw.
                    ip.IPAddr = "127.0.0.1";
                    ip.IPPort = gw.Port;
                    ip.IPInterface = "127.0.0.1";
                    // Checked before any dialog is opened, so a gap in the main window is reported
                    // as FormMain and not as the first dialog.
                    if (Sprache(main).WroteUnknownStrings) sErsterMitLuecke = "FormMain";

                    foreach (Tuple<string, Action<FormMain>, string> dialog in aDialoge)
                    {
                        bool bGeoeffnet = false;
                        // Geschlossen wird erst, wenn der Dialog wieder bedienbar ist (die XPort-Suche
                        // sperrt ihn, bis ihr Ergebnis da ist)
                        Action<Form> schliessen = null;
                        // Assigned after the declaration so the lambda can pass itself to
                        // WennOffen again.
                        schliessen = f =>
                        {
                            // A disabled form is not closed; the handler registers itself again
                            // for the same window, so closing waits until the form is usable.
                            if (!f.Enabled) { WennOffen(schliessen, dialog.Item3); return; }
                            bGeoeffnet = true;
                            f.Close();
                        };
                        // Registered before opening, because opening is modal and returns only
                        // after the window is closed.
                        WennOffen(schliessen, dialog.Item3);
                        dialog.Item2(main);
                        // If the handler never ran, the opening action showed no matching window,
                        // and the form's name is collected.
                        if (!bGeoeffnet) liNichtGeoeffnet.Add(dialog.Item1);
                        if (Sprache(main).WroteUnknownStrings && sErsterMitLuecke == null) sErsterMitLuecke = dialog.Item1;
                    }
                });
            }

            // A non-null value names the first window with a missing text.
            Assert.Null(sErsterMitLuecke);
            Assert.Empty(liNichtGeoeffnet);
        }

        [Fact]
        public void ZweiteSpracheWirdGewaehltUndUebersetztDasHauptfenster()
        {
            // Eine zweite Sprachdatei neben der exe: deutsch.lan mit anderem Namen, Titel und Menütexten
            string sOrdner = AppDomain.CurrentDomain.BaseDirectory;
            // The file name without extension is what the program stores as the selected language,
            // as the last assertion expects.
            string sTest = Path.Combine(sOrdner, "testsprache.lan");
            XmlDocument xd = new XmlDocument();
            xd.Load(Path.Combine(sOrdner, "deutsch.lan"));
            XmlElement root = xd.DocumentElement;
            // key, english and native are changed so the copy differs from deutsch.lan; native is
            // what the list box shows.
            root.SetAttribute("key", "en-GB");
            root.SetAttribute("english", "Test language");
            root.SetAttribute("native", "Testsprache");
            ((XmlElement)root.SelectSingleNode("texts/FormMain[@input='Caption']")).SetAttribute("output", "DMXGateway2 (Test)");
            ((XmlElement)root.SelectSingleNode("objects/FormMain/menuSprache")).SetAttribute("text", "&Language...");
            ((XmlElement)root.SelectSingleNode("objects/FormMain/menuHilfe")).SetAttribute("text", "&Help");
            // Written before the program starts so the language dialog lists it.
            xd.Save(sTest);

            string sMenuVorher = null, sMenuNachher = null, sHilfeNachher = null, sTitel = null, sGewaehlt = null;
            try
            {
                // "/master": Start ohne die Frage nach einem neuen Projekt
                m_Programm.ProgrammLaeuft(new string[] { "/master" }, main =>
                {
                    sMenuVorher = Feld<ToolStripMenuItem>(main, "menuSprache").Text;
                    WennOffen<FormSpracheAuswahl>(dlg =>
                    {
                        // Selected by its native name, then confirmed through the OK handler
                        // registered before clickSprache opens the dialog.
                        Feld<ListBox>(dlg, "listBoxSprache").SelectedItem = "Testsprache";
                        Rufe(dlg, "buttonOk_Click");
                    });
                    Rufe(main, "clickSprache");
                    sMenuNachher = Feld<ToolStripMenuItem>(main, "menuSprache").Text;
                    sHilfeNachher = Feld<ToolStripMenuItem>(main, "menuHilfe").Text;
                    sTitel = main.Text;
                    sGewaehlt = Feld<ProfileInfo4>(main, "m_Profile").getString("Language", "Selected", "");
                });
            }
            finally
            {
                // Deleted even when the program run fails, so other tests do not see an extra
                // language.
                File.Delete(sTest);
            }

            // Before switching, the menu still shows the text from deutsch.lan.
            Assert.Equal("&Sprache...", sMenuVorher);
            Assert.Equal("&Language...", sMenuNachher);
            Assert.Equal("&Help", sHilfeNachher);
            Assert.Equal("DMXGateway2 (Test)", sTitel);
            Assert.Equal("testsprache", sGewaehlt);
        }

        [Fact]
        public void VorlagenWerdenGeladenUndUebersetzt()
        {
            string[] asGruppen = null, asGruppenKanaele = null, asKanaele = null;
            m_Programm.ProgrammLaeuft(new string[] { "/master" }, main =>
            {
                List<DMXGruppe> liGruppen = Feld<DMXBasisGruppen>(main, "m_DMXBasisGruppen").Gruppen;
                asGruppen = liGruppen.Select(g => g.Name).OrderBy(s => s).ToArray();
                // Single throws unless exactly one group has this name; its channel names stay in
                // template order, unlike the sorted lists.
                asGruppenKanaele = liGruppen.Single(g => g.GruppenName == "DMXGruppeRGBW").liKanal.Select(k => k.Name).ToArray();
                asKanaele = Feld<DMXBasisKanal>(main, "m_DMXBasisKanal").Kanaele.Select(k => k.Name).OrderBy(s => s).ToArray();
            });

            // Group and channel names are sorted, so the comparison does not depend on load order.
            Assert.Equal(new string[] { "Dimmer (4 Bit)", "RGB", "RGBW", "Schalter (1 Bit)", "Wert (8 Bit)" }, asGruppen);
            Assert.Equal(new string[] { "Master", "Rot", "Grün", "Blau", "Weiß" }, asGruppenKanaele);
            Assert.Equal(new string[] { "Dimmen", "Master", "Schalten", "Wert" }, asKanaele);
        }

        #region Hilfen

        /// <summary>
        /// Ein Formular, wie es geöffnet wird, und das Fenster, das dann erscheint und geschlossen
        /// wird (sonst das Formular selbst).
        /// </summary>
        private static Tuple<string, Action<FormMain>, string> Dialog(string _Formular, Action<FormMain> _Oeffnen, string _Fenster = null)
        {
            // Without a third argument the window to close is the form itself.
            return Tuple.Create(_Formular, _Oeffnen, _Fenster ?? _Formular);
        }

        private static DMX2Sprache Sprache(FormMain _Main)
        {
            return Feld<DMX2Sprache>(_Main, "m_Sprache");
        }

        private static DMX2Projekt Projekt(FormMain _Main)
        {
            return Feld<DMX2Projekt>(_Main, "m_DMX2Projekt");
        }

        /// <summary>
        /// Die RGB-Vorlage: eine Gruppe mit Master- und Farbkanälen.
        /// </summary>
        private static DMXGruppe Vorlage(FormMain _Main)
        {
            // Looks up the group by GruppenName, not by the translated Name, so the lookup does
            // not depend on the language.
            return Feld<DMXBasisGruppen>(_Main, "m_DMXBasisGruppen").Gruppen.Single(g => g.GruppenName == "DMXGruppeRGB");
        }

        private static void Aufrufen(FormMain _Main, string _Methode, params object[] _Argumente)
        {
            // GetMethod returns null for an unknown name, and Invoke on null then throws; the
            // params array is passed as the method's argument list, so count and types must match
            // the private method.
            typeof(FormMain).GetMethod(_Methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_Main, _Argumente);
        }

        #endregion
    }
}
