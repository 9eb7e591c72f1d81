/*
 * Drives the whole program through its real window. Each test saves a small project with
 * ProjektSpeichern and starts the program on it with ProgrammLaeuft, handing over steps that run
 * on the program's UI thread once the main form is visible. The steps reach controls and handlers
 * by name. Before each call that opens a modal dialog they arm a WennOffen watcher, because that
 * call returns only after the dialog is closed. Values are mostly copied into locals and asserted
 * after the program has shut down; an exception in the steps is caught, the main form is still
 * closed, and the error is rethrown afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.DMX;
using DMXGateway2.IP;
using DMXGateway2.KNX;
using DMXGateway2.RS232;
using KNXBasics;
using Xunit;
using static DMXGateway2.Tests.ModellTests;

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Das ganze Programm: Start mit Projektdatei, ETS3-Export aus dem Menü, Einstellung der
    /// Schnittstellen. Jeder Test startet DMXGateway2.exe wie "mono DMXGateway2.exe projekt":
    /// Program.Main über ExecuteAssembly (damit ist DMXGateway2.exe die Entry-Assembly, aus deren
    /// Attributen ProfileInfo4 Firma und Produkt liest) und mit der exe als Aufrufargument 0 (daraus
    /// liest Application.ExecutablePath den Ordner von deutsch.lan). Die Dialoge beantwortet ein
    /// Timer im Thread des Programms, so wie ein Anwender sie bedient.
    /// </summary>
    public class ProgrammTests : IDisposable
    {
        /// <summary>
        /// "__Internal" binds to a function of the running Mono runtime itself, so these tests only
        /// run under Mono; it replaces the argument list the runtime reports as the program's
        /// command line.
        /// </summary>
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// This per-test folder holds the config home, the saved project and exported files, and
        /// Dispose removes it.
        /// </summary>
        private readonly string m_Ordner;
        /// <summary>
        /// The previous XDG_CONFIG_HOME, possibly null, which Dispose puts back.
        /// </summary>
        private readonly string m_AltConfig;

        public ProgrammTests()
        {
            // Profil und Log des Programms (ApplicationData) in einen eigenen Ordner
            m_Ordner = Path.Combine(Path.GetTempPath(), "ProgrammTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Ordner);
            m_AltConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // xUnit creates a fresh instance for every test, so each run starts with an empty
            // profile; the variable is process-wide and stays changed until Dispose.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_Ordner);
        }

        public void Dispose()
        {
            // Setting the saved value back, null included, removes the override again.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_AltConfig);
            // Cleanup errors are ignored so that they cannot turn a passed test into a failure.
            try { Directory.Delete(m_Ordner, true); } catch { }
        }

        [Fact]
        public void StartMitProjektdateiZeigtAdressenUndDMXGruppen()
        {
            // The project has group Bühne at stored start 10 with channels for 1/2/3 and 1/2/4;
            // the tree shows channels one higher, so offsets 0 and 1 appear as DMX 11 and DMX 12.
            string sProjekt = ProjektSpeichern();

            string[] asKnx = null, asDmx = null, asDmxGeloescht = null;
            int nZeilen = 0;
            KNXObjectType typGruen = KNXObjectType.Wert;
            string sKopfAdressen = null;
            bool bHauptgruppeBearbeitet = false;
            ProgrammLaeuft(new string[] { sProjekt }, main =>
            {
                TreeView tvKnx = Feld<TreeView>(main, "treeViewKnx");
                asKnx = Knoten(tvKnx.Nodes);
                TreeView tvDmx = Feld<TreeView>(main, "treeViewDmx");
                asDmx = Knoten(tvDmx.Nodes);
                // Die Auswahl der Gruppe zeigt ihre Kanäle in der Arbeitstabelle
                DataGridView dgv = Feld<DataGridView>(main, "dataGridViewWork");
                // The path is root, then group Bühne; its two channels must fill two grid rows
                // besides the new-row placeholder.
                tvDmx.SelectedNode = tvDmx.Nodes[0].Nodes[0];
                nZeilen = dgv.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                // Die Wurzel der Adressen zeigt die Hauptgruppen: Spalte 0 hält die Adresse
                tvKnx.SelectedNode = tvKnx.Nodes[0];
                sKopfAdressen = dgv.Columns[0].HeaderText + "=" + dgv.Rows[0].Cells[0].Value;
                // Danach die Liste der DMX-Gruppen: ein Doppelklick bearbeitet keine Hauptgruppe,
                // und das Kontextmenü öffnet auf der Wurzel ohne Fehler
                tvDmx.SelectedNode = tvDmx.Nodes[0];
                // This watcher stays armed for the rest of the run if no dialog appears, so the
                // flag would also catch an edit dialog opened by a later step.
                WennOffen<FormEditGroupaddress>(dlg => { bHauptgruppeBearbeitet = true; dlg.Close(); });
                dgv.Rows[0].Selected = true;
                // Handlers are called directly, with the grid as sender, instead of simulating
                // mouse input.
                Rufe(Feld<DataGridViewManager>(main, "m_DataGridViewManager"), "m_DataGridView_DoubleClick", dgv, EventArgs.Empty);
                Rufe(main, "contextMenuKNXObject_Opening", null, new CancelEventArgs());
                // Löschen aus dem Kontextmenü nimmt den Kanal aus dem Baum
                tvDmx.SelectedNode = tvDmx.Nodes[0].Nodes[0].Nodes[1];
                Rufe(main, "cmenuDmxChannelDel_Click");
                asDmxGeloescht = Knoten(tvDmx.Nodes);
                // 1/2/4 hing nur an diesem Kanal
                typGruen = Feld<DMX2Projekt>(main, "m_DMX2Projekt").Daten.GrpAddr.GetSubGroupByValue(GroupAddrs.BuildSubgroupValue(1, 2, 4)).Type;
                // The message box is matched as a plain Form by its class name. Armed last, this
                // watcher answers No to the question raised while main.Close runs after these
                // steps, so closing does not wait for a user.
                WennOffen<Form>(mb => mb.DialogResult = DialogResult.No, "MessageBoxForm");
            });

            Assert.Contains("(1/-/-) 'Licht'", asKnx);
            Assert.Contains("(1/2/3) 'Rot'", asKnx);
            Assert.Contains("(1/2/4) 'Grün'", asKnx);
            Assert.Contains("DMX 11..12: Bühne", asDmx);
            Assert.Contains("DMX 11: Rot", asDmx);
            Assert.Contains("DMX 12: Grün", asDmx);
            Assert.Equal(2, nZeilen);
            Assert.Equal("Adresse=1/-/-", sKopfAdressen);
            Assert.False(bHauptgruppeBearbeitet);
            Assert.Contains("DMX 11: Rot", asDmxGeloescht);
            Assert.DoesNotContain("DMX 12: Grün", asDmxGeloescht);
            Assert.Equal(KNXObjectType.undefined, typGruen);
        }

        [Fact]
        public void NeueUntergruppeBeginntBeimLetztenWertIhrerMittelgruppe()
        {
            string sProjekt = ProjektSpeichern();

            decimal dVorschlag = 0;
            ProgrammLaeuft(new string[] { sProjekt }, main =>
            {
                TreeView tvKnx = Feld<TreeView>(main, "treeViewKnx");
                // The path is root, main group Licht, then its only middle group 1/2, which Add
                // created with the default name.
                tvKnx.SelectedNode = tvKnx.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal("(1/2/-) '" + GroupAddrs.DefaultGroupName + "'", tvKnx.SelectedNode.Text);
                // Hinzufügen ohne OK, wie ein Anwender mehrere Adressen nacheinander anlegt
                WennOffen<FormEditGroupaddress>(dlg =>
                {
                    // Sub part 7 under 1/2 gives 1/2/7. buttonAdd_Click adds without closing, so
                    // the action closes the dialog itself.
                    Feld<NumericUpDown>(dlg, "numericUpDownSub").Value = 7;
                    Rufe(dlg, "buttonAdd_Click");
                    dlg.Close();
                });
                // This blocks until the first watcher has closed the dialog. Only then is the
                // second watcher armed, because arming it earlier would let it grab the first
                // dialog too.
                Rufe(main, "cmenuMiddleSubAdd_Click");
                // The second dialog must propose 7, the sub value last added under 1/2.
                WennOffen<FormEditGroupaddress>(dlg => { dVorschlag = Feld<NumericUpDown>(dlg, "numericUpDownSub").Value; dlg.Close(); });
                Rufe(main, "cmenuMiddleSubAdd_Click");
                WennOffen<Form>(mb => mb.DialogResult = DialogResult.No, "MessageBoxForm");
            });

            Assert.Equal(7, dVorschlag);
        }

        [Fact]
        public void DMXGruppeEndetSpaetestensAmLetztenKanal()
        {
            string sProjekt = ProjektSpeichern();

            DMXGruppe gruppe = null;
            ProgrammLaeuft(new string[] { sProjekt }, main =>
            {
                TreeView tvDmx = Feld<TreeView>(main, "treeViewDmx");
                tvDmx.SelectedNode = tvDmx.Nodes[0].Nodes[0];
                // The Tag holds the group object itself. The test keeps this reference and checks
                // it after the program closed, so the dialog must change this very object.
                gruppe = (DMXGruppe)tvDmx.SelectedNode.Tag;
                WennOffen<FormEditDmxGruppenParameter>(dlg =>
                {
                    // Like 10 shown as DMX 11, 501 is expected back as stored start 500. The count
                    // set to the spinner's maximum is expected to be cut so that start plus count
                    // ends exactly at Festwerte.AnzahlSendekanalMAX.
                    Feld<NumericUpDown>(dlg, "numericUpDownStartKanal").Value = 501;
                    NumericUpDown anzahl = Feld<NumericUpDown>(dlg, "numericUpDownAnzahlKanal");
                    anzahl.Value = anzahl.Maximum;
                    // The action does not close the dialog, so buttonOk_Click has to end it for
                    // the menu call to return.
                    Rufe(dlg, "buttonOk_Click");
                });
                Rufe(main, "cmenuDmxGroupEdit_Click");
                WennOffen<Form>(mb => mb.DialogResult = DialogResult.No, "MessageBoxForm");
            });

            Assert.Equal(500, gruppe.StartKanal);
            Assert.Equal(Festwerte.AnzahlSendekanalMAX, gruppe.StartKanal + gruppe.AnzahlKanal);
        }

        [Fact]
        public void ZuletztBenutztesProjektFragtVorDemWechselNachDemSpeichern()
        {
            string sProjekt = ProjektSpeichern();

            string sFrage = null, sErwartet = null;
            bool bNochGeaendert = false;
            ProgrammLaeuft(new string[] { sProjekt }, main =>
            {
                sErwartet = Feld<DMX2Texte>(main, "m_DMX2Texte").SaveBecauseProjektIsDirty;
                // This marks the project as changed without editing anything, so switching
                // projects must ask whether to save.
                Feld<DMX2Projekt>(main, "m_DMX2Projekt").IsDirty = true;
                // Abbrechen behält das geänderte Projekt
                WennOffen<Form>(mb => { sFrage = Feld<string>(mb, "msgbox_text"); mb.DialogResult = DialogResult.Cancel; }, "MessageBoxForm");
                // This calls the handler of the recently used list as if the entry for sProjekt
                // had been picked.
                Rufe(main, "m_LastProjects_LastProjecEvent", null, new LastProjectArgs(sProjekt));
                bNochGeaendert = Feld<DMX2Projekt>(main, "m_DMX2Projekt").IsDirty;
                // The project is still dirty, so closing asks again, and No ends the program
                // without saving.
                WennOffen<Form>(mb => mb.DialogResult = DialogResult.No, "MessageBoxForm");
            });

            Assert.Equal(sErwartet, sFrage);
            Assert.True(bNochGeaendert);
        }

        [Fact]
        public void Ets3ExportLiestSichZurueckUndVorhandeneDateiWirdAbgewiesen()
        {
            string sProjekt = ProjektSpeichern();
            // The export target lies in the test folder, so Dispose removes it.
            string sCsv = Path.Combine(m_Ordner, "ga.csv");

            GroupAddrs gaProjekt = null;
            string sMeldung = null, sDateiVorhanden = null;
            DialogResult drZweiter = DialogResult.OK;
            ProgrammLaeuft(new string[] { sProjekt }, main =>
            {
                gaProjekt = Feld<DMX2Projekt>(main, "m_DMX2Projekt").Daten.GrpAddr;
                sDateiVorhanden = Feld<DMX2Texte>(main, "m_DMX2Texte").FileExist;

                // Format 3/1, Tabulator und Kopfzeile stellt der Dialog beim Laden ein
                WennOffen<FormEts3GrpAddrExport>(dlg =>
                {
                    Feld<TextBox>(dlg, "textBoxDateiname").Text = sCsv;
                    // The action leaves the dialog open, so buttonStart_Click must write the file
                    // and end the dialog itself for the menu call to return.
                    Rufe(dlg, "buttonStart_Click");
                });
                Rufe(main, "menuExportETS3GrpAddr_Click");

                // Nochmals auf dieselbe Datei: Meldung, der Dialog bleibt offen
                WennOffen<FormEts3GrpAddrExport>(dlg =>
                {
                    Feld<TextBox>(dlg, "textBoxDateiname").Text = sCsv;
                    // This watcher is armed inside the dialog before the button call because the
                    // file-exists message is modal: buttonStart_Click returns only after this
                    // action has closed it.
                    WennOffen<Form>(mb => { sMeldung = Feld<string>(mb, "msgbox_text"); mb.Close(); }, "MessageBoxForm");
                    Rufe(dlg, "buttonStart_Click");
                    // None means the handler left the dialog open instead of ending it with a
                    // result; the test then closes it itself.
                    drZweiter = dlg.DialogResult;
                    dlg.Close();
                });
                Rufe(main, "menuExportETS3GrpAddr_Click");
            });

            GroupAddrs gaGelesen = new GroupAddrs();
            // Reading the export back with the tab separator must succeed and yield both sub
            // groups of the project.
            Assert.True(gaGelesen.EtsImportFromFile(sCsv, ETS3ImportFormat.Format31, ETS3ImportTrennzeichen.Tabulator, true));
            Assert.Equal(2, gaGelesen.liSubGroup.Count);
            // Value and name are compared position by position, so the export must keep the order
            // of each list.
            Assert.Equal(gaProjekt.liMainGroup.Select(g => g.Value + g.Name), gaGelesen.liMainGroup.Select(g => g.Value + g.Name));
            Assert.Equal(gaProjekt.liMiddleGroup.Select(g => g.Value + g.Name), gaGelesen.liMiddleGroup.Select(g => g.Value + g.Name));
            Assert.Equal(gaProjekt.liSubGroup.Select(g => g.Value + g.Name), gaGelesen.liSubGroup.Select(g => g.Value + g.Name));

            Assert.Equal(sDateiVorhanden, sMeldung);
            Assert.Equal(DialogResult.None, drZweiter);
        }

        [Fact]
        public void SchnittstellenDialogeGebenDieEinstellungAnsProjekt()
        {
            string sProjekt = ProjektSpeichern();
            // Die Baudrate darf nur mit diesem Profilschalter geändert werden
            string sProfil = Path.Combine(m_Ordner, "Musterfirma", "DMXGateway2", "DMXGateway2.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(sProfil));
            // EditBaudrateEnabled=1 unlocks the baud rate box, which the test checks before
            // changing it.
            File.WriteAllText(sProfil, "[FormRS232Setup]\r\nEditBaudrateEnabled=1\r\n");

            RS232Setup com = null;
            TCPSetup ip = null;
            bool bDirty = false, bBaudrateFrei = false;
            ProgrammLaeuft(new string[] { sProjekt }, main =>
            {
                WennOffen<FormRS232Setup>(dlg =>
                {
                    Feld<ComboBox>(dlg, "comboBoxPortName").Text = "/dev/ttyS1";
                    bBaudrateFrei = Feld<ComboBox>(dlg, "comboBoxBaudrate").Enabled;
                    Feld<ComboBox>(dlg, "comboBoxBaudrate").SelectedItem = 115200;
                    Rufe(dlg, "buttonOk_Click");
                });
                // This opens the serial setup dialog; OK is expected to hand the values to the
                // project's ComSetup.
                Rufe(main, "clickSetupRS232");

                WennOffen<FormIPSetup>(dlg =>
                {
                    Feld<TextBox>(dlg, "textBoxIPAddr").Text = "127.0.0.2";
                    Feld<NumericUpDown>(dlg, "numericUpDownIPPort").Value = 10002;
                    Feld<TextBox>(dlg, "textBoxIPInterface").Text = "127.0.0.1";
                    Feld<CheckBox>(dlg, "checkBoxDirectedBroadcast").Checked = false;
                    Rufe(dlg, "buttonOk_Click");
                });
                Rufe(main, "clickSetupIP");

                // These are read after both dialogs: each OK must write into project.Daten and
                // mark the project as changed.
                DMX2Projekt projekt = Feld<DMX2Projekt>(main, "m_DMX2Projekt");
                com = projekt.Daten.ComSetup;
                ip = projekt.Daten.IPSetup;
                bDirty = projekt.IsDirty;
                // Beim Schließen fragt das Programm nach dem Speichern: Nein
                WennOffen<Form>(mb => mb.DialogResult = DialogResult.No, "MessageBoxForm");
            });

            Assert.True(bBaudrateFrei);
            Assert.Equal("/dev/ttyS1", com.PortName);
            Assert.Equal(115200, com.Baudrate);
            Assert.Equal("127.0.0.2", ip.IPAddr);
            Assert.Equal(10002, ip.IPPort);
            Assert.Equal("127.0.0.1", ip.IPInterface);
            Assert.False(ip.DirectedBroadcast);
            Assert.True(bDirty);
        }

        #region Hilfen

        /// <summary>
        /// Ein Projekt mit Gruppenadressen 1/2/3 und 1/2/4 und einer DMX-Gruppe ab Kanal 11 mit zwei
        /// Kanälen, die je eine dieser Adressen senden.
        /// </summary>
        private string ProjektSpeichern()
        {
            // Every test has its own folder, so the fixed name cannot collide.
            string sDatei = Path.Combine(m_Ordner, "Buehne.dmxgw2");
            DMX2Projekt projekt = new DMX2Projekt(sDatei);
            GroupAddrs ga = projekt.Daten.GrpAddr;
            ga.Add(new MainGroup("Licht", GroupAddrs.BuildMaingroupValue(1)));
            SubGroup sugRot = new SubGroup("Rot", GroupAddrs.BuildSubgroupValue(1, 2, 3), KNXObjectType.Wert);
            SubGroup sugGruen = new SubGroup("Grün", GroupAddrs.BuildSubgroupValue(1, 2, 4), KNXObjectType.Wert);
            ga.Add(sugRot);
            ga.Add(sugGruen);

            DMXGruppe gruppe = new DMXGruppe();
            gruppe.Name = "Bühne";
            // Stored start 10 is shown as DMX 11..12.
            gruppe.StartKanal = 10;
            gruppe.AnzahlKanal = 2;
            int nOffset = 0;
            foreach (SubGroup sug in new SubGroup[] { sugRot, sugGruen })
            {
                DMXKanal kanal = new DMXKanal();
                kanal.Name = sug.Name;
                kanal.knxObject.Type = KNXObjectType.Wert;
                // Offsets 0 and 1 within the group become channels 11 and 12 in the tree.
                kanal.ggfSetOffsetKanalNr(nOffset++);
                // This links the channel to its group address. The first test relies on this
                // channel being the only user of 1/2/4.
                kanal.AddKnxAddr(sug);
                gruppe.liKanal.Add(kanal);
            }
            projekt.Daten.DMXGruppen.Add(gruppe);

            // ErrorText becomes the assert message when saving fails.
            Assert.True(projekt.SaveToFile(), projekt.ErrorText);
            // Relativ zum Arbeitsordner, in dem das Programm läuft: ein erstes Argument, das mit "/"
            // beginnt, nimmt FormMain_Load als Option (FormMain.cs), also jeden absoluten Pfad unter
            // Linux.
            return Path.GetFileName(sDatei);
        }

        /// <summary>
        /// Startet DMXGateway2.exe mit den Argumenten in einem eigenen STA-Thread, im Testordner als
        /// Arbeitsordner; führt die Schritte aus, sobald das Hauptfenster steht, und schließt es dann.
        /// Ein nicht übersetzter Text öffnet FormSpracheTextNeu modal: der wird geschlossen und
        /// gemeldet (und deutsch.lan, die das Programm dann beim Beenden ergänzt, zurückgesetzt); nach
        /// einer Minute bricht der Test ab, statt zu hängen.
        /// </summary>
        internal void ProgrammLaeuft(string[] _Args, Action<FormMain> _Schritte)
        {
            string sExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DMXGateway2.exe");
            string sLan = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "deutsch.lan");
            // The bytes are kept so deutsch.lan can be restored after the program has appended to
            // it on exit.
            byte[] abLan = File.ReadAllBytes(sLan);
            // The current argument list, restored after the run.
            string[] asAlt = Environment.GetCommandLineArgs();
            string sAltOrdner = Environment.CurrentDirectory;
            Exception fehler = null;
            string sUnbekannt = null;

            Thread thread = new Thread(() =>
            {
                try
                {
                    // The variable is declared before it is assigned so the lambda can re-arm
                    // itself. Each untranslated-text dialog is closed and a new watcher waits for
                    // the next one; only the first path is kept for the report.
                    Action<FormSpracheTextNeu> textNeu = null;
                    textNeu = f => { sUnbekannt = sUnbekannt ?? f.Pfad; f.Close(); WennOffen(textNeu); };
                    WennOffen(textNeu);
                    // Both watchers are created on this thread before the program starts, so their
                    // timers tick in the program's message loop once it runs.
                    WennOffen<FormMain>(main =>
                    {
                        // The catch makes sure main.Close still runs; otherwise the program would
                        // stay open until the one-minute limit.
                        try { _Schritte(main); }
                        catch (Exception ex) { fehler = ex; }
                        main.Close();
                    });
                    // This runs Program.Main of the exe on this thread and returns only after it
                    // ends, that is, after main.Close and the answers to any questions asked on
                    // closing.
                    AppDomain.CurrentDomain.ExecuteAssembly(sExe, _Args);
                }
                catch (Exception ex)
                {
                    // An error from the steps takes precedence over a later one from the program.
                    if (fehler == null) fehler = ex;
                }
            });
            // Windows Forms needs a single-threaded apartment for its UI thread.
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread, a hung program does not keep the test process alive after
            // the timeout.
            thread.IsBackground = true;

            // The folder is set before the start so the relative project name from
            // ProjektSpeichern resolves inside m_Ordner.
            Environment.CurrentDirectory = m_Ordner;
            // Argument 0 is the exe path followed by the test arguments, as when the program is
            // started from a shell.
            mono_runtime_set_main_args(_Args.Length + 1, new string[] { sExe }.Concat(_Args).ToArray());
            try
            {
                thread.Start();
                // 60000 ms is the one-minute limit; the finally block still restores the
                // arguments, the folder and deutsch.lan.
                Assert.True(thread.Join(60000), "Das Programm hat sich nicht beendet");
            }
            finally
            {
                mono_runtime_set_main_args(asAlt.Length, asAlt);
                Environment.CurrentDirectory = sAltOrdner;
                // The file is written back only when its bytes differ.
                if (!File.ReadAllBytes(sLan).SequenceEqual(abLan)) File.WriteAllBytes(sLan, abLan);
            }
            // This is checked before the program error, so a missing translation is reported
            // first.
            Assert.True(sUnbekannt == null, "Text fehlt in deutsch.lan: " + sUnbekannt);
            if (fehler != null) throw new Exception("Fehler im Programm", fehler);
        }

        /// <summary>
        /// Führt die Aktion einmal aus, sobald ein Formular des Typs (und, falls angegeben, dieses
        /// Klassennamens) sichtbar ist; der Timer läuft auch in modalen Dialogen des Threads weiter.
        /// </summary>
        internal static void WennOffen<T>(Action<T> _Aktion, string _Klasse = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // The timer polls every 50 ms. A Windows Forms timer ticks on the creating thread's
            // message loop, which a modal dialog keeps pumping.
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                // Only visible forms count, and the class name is compared without namespace. If
                // nothing matches, the timer keeps polling for as long as the thread runs.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (_Klasse == null || f.GetType().Name == _Klasse));
                if (form == null) return;
                // The timer stops before the action because the action may open a modal dialog,
                // whose message loop would otherwise tick this timer again and run the action
                // twice.
                timer.Stop();
                _Aktion(form);
            };
            timer.Start();
        }

        internal static void Rufe(object _Objekt, string _Methode, params object[] _Argumente)
        {
            // Only non-public instance methods are searched. Without arguments the handler gets
            // null and EventArgs.Empty like an event handler, and its exceptions arrive wrapped in
            // TargetInvocationException.
            _Objekt.GetType().GetMethod(_Methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_Objekt,
                _Argumente.Length == 0 ? new object[] { null, EventArgs.Empty } : _Argumente);
        }

        private static string[] Knoten(TreeNodeCollection _Knoten)
        {
            // The tree is flattened depth first, with each node's text before those of its
            // children, so "DMX 11..12: Bühne" is followed by "DMX 11: Rot" and "DMX 12: Grün".
            return _Knoten.Cast<TreeNode>().SelectMany(k => new string[] { k.Text }.Concat(Knoten(k.Nodes))).ToArray();
        }

        #endregion
    }
}
