/*
 * Runs the device dialogs end to end against a separate gateway process that GatewayStandInProzess
 * starts for each test, then checks what comes back. The download and reconstruction tests build a
 * project through the same forms the program uses, compile it and download it. They then read it
 * back into an empty project that holds only the interface settings, so matching strings show a
 * full round trip. Every dialog test clicks a button and pumps the message loop through Warte
 * until a completion check holds. MessageBoxen is created before each dialog, so any box that
 * appears is closed and recorded, and the tests expect that list to be empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.Compiler;
using DMXGateway2.DMX;
using DMXGateway2.IP;
using DMXGateway2.KNX;
using KNXBasics;
using ProfileInfo;
using Xunit;
using static DMXGateway2.Tests.ModellTests;

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Die Gerätejobs über ihre Dialoge gegen den Stand-in, so wie die Menü-Handler von FormMain sie
    /// anlegen (clickDownloadIP, clickRekonstruktionIP, clickDownloadFirmwareIP, clickGatewayInfoIP,
    /// FormIPSetup.buttonSuche_Click). Die Dialoge laufen nicht modal: Show, Start-Knopf, dann
    /// Application.DoEvents, bis der Dialog seinen Endtext zeigt. MessageBoxen schließt ein Timer
    /// und merkt sich ihren Text.
    /// </summary>
    public class GeraeteJobTests
    {
        /// <summary>
        /// Upper limit for every pumped wait; a wait that reaches it makes the test fail through
        /// Assert.True instead of hanging.
        /// </summary>
        const int WARTEZEIT_MS = 20000;
        /// <summary>
        /// The text that the download, reconstruction and firmware dialogs leave in textBoxInfo at
        /// the end of their job; the wait checks compare it exactly.
        /// </summary>
        const string FERTIG = "Fertig";
        /// <summary>
        /// NeuesProjekt binds the Master channel to GaMaster, Dimmer channels to GaDimmen, and
        /// value channels in order to red, green and blue; the slave test expects the last four
        /// back as 0802, 0803, 0804 and 0901.
        /// </summary>
        static readonly ushort GaMaster = GroupAddrs.BuildSubgroupValue(1, 0, 1);
        static readonly ushort GaRot = GroupAddrs.BuildSubgroupValue(1, 0, 2);
        static readonly ushort GaGruen = GroupAddrs.BuildSubgroupValue(1, 0, 3);
        static readonly ushort GaBlau = GroupAddrs.BuildSubgroupValue(1, 0, 4);
        static readonly ushort GaDimmen = GroupAddrs.BuildSubgroupValue(1, 1, 1);

        [Fact]
        public void DownloadUndRekonstruktionEinesMastersGebenAdressenGruppenUndKanaeleWieder()
        {
            DMX2ProjektDaten projekt, gelesen;
            DownloadUndRekonstruktion(true, out projekt, out gelesen);

            Assert.Equal(Geraet(projekt), Geraet(gelesen));
            Assert.Equal(Adressen(projekt, true), Adressen(gelesen, true));
            Assert.Equal(Kanaele(projekt), Kanaele(gelesen));
            // Each group is compared as start channel, channel count, min, max, dim speed up and
            // dim speed down; only the first group carries the values NeuesProjekt wrote into
            // DMXGruppen[0].
            Assert.Equal(new[] { "10 3 5 200 3 40", "20 1 0 255 20 20" }, gelesen.DMXGruppen.Select(g => string.Join(" ",
                g.StartKanal, g.AnzahlKanal, g.Parameter.MinWert, g.Parameter.MaxWert, g.Parameter.DimGeschwAuf, g.Parameter.DimGeschwAb)));
        }

        [Fact]
        public void DownloadUndRekonstruktionEinesSlavesGebenAdressenUndKanaeleWieder()
        {
            DMX2ProjektDaten projekt, gelesen;
            DownloadUndRekonstruktion(false, out projekt, out gelesen);

            Assert.Equal(Geraet(projekt), Geraet(gelesen));
            // Der Slave hat keine Objekttabelle: die Adressen kommen ohne Typ zurück, ohne den
            // Master (auf dem Slave fällt der Masterkanal weg) und alle Kanäle in einer Gruppe.
            Assert.Equal(new[] { "0802", "0803", "0804", "0901" }, Adressen(gelesen, false));
            Assert.Equal(Kanaele(projekt), Kanaele(gelesen));
            Assert.Single(gelesen.DMXGruppen);
        }

        [Fact]
        public void FirmwareWirdSeitenweiseInDenStandInGeschrieben()
        {
            // Zwei Datensätze zu 16 Byte in zwei Flash-Seiten zu 256 Byte (Seitengröße des Stand-ins).
            byte[] d1 = Enumerable.Range(1, 16).Select(i => (byte)(i * 3)).ToArray();
            byte[] d2 = Enumerable.Range(1, 16).Select(i => (byte)(0xA0 + i)).ToArray();
            string sHex = Path.Combine(NeuesVerzeichnis(), "Firmware.hex");
            // Three records: 16 bytes at 0x00F0 at the end of page 0x000000, 16 bytes at 0x0100 at
            // the start of page 0x000100, then an end record of type 0x01, so two separate pages
            // must be written.
            File.WriteAllLines(sHex, new[] { HexZeile(0x00F0, 0x00, d1), HexZeile(0x0100, 0x00, d2), HexZeile(0, 0x01, new byte[0]) });
            // Prüfsumme des Stand-ins über beide geschriebenen Seiten: Daten und gelöschte Zellen (0xFF).
            int iPruefsumme = (d1.Sum(b => b) + d2.Sum(b => b) + (512 - 32) * 0xFF) & 0xFFFF;

            // Each using block owns its own gateway process on a fresh TCP port, and disposing it
            // ends the process before the next test starts.
            using (var gw = new GatewayStandInProzess())
            using (var mb = new MessageBoxen())
            {
                ProfileInfo4 profil = Profil("");
                // The HEX file path is placed in the profile before the form is created, so
                // labelFileStatus already shows the file range right after Show.
                profil.setString("FirmwareDownload", "File", sHex);
                List<string> texte = new List<string>();
                using (FormFirmwareDownload frm = new FormFirmwareDownload(new Log(), profil, Sprache(), Projekt(gw.Port), false))
                {
                    // Every text of textBoxInfo is collected because the dialog overwrites it step
                    // by step; the page lines and the checksum line are checked once the job is
                    // done.
                    Feld<TextBox>(frm, "textBoxInfo").TextChanged += (s, e) => texte.Add(((TextBox)s).Text);
                    frm.Show();
                    // The range runs from the first record's address 0x00F0 to the last data byte,
                    // 0x0100 + 15 = 0x010F.
                    Assert.Equal("0x0000F0..0x00010F", Feld<Label>(frm, "labelFileStatus").Text);
                    Starte(frm, () => texte.LastOrDefault() == FERTIG, mb);
                    // Only the 32 data bytes count here, not the erased filler of the two pages.
                    Assert.Equal("32/32 Byte", Feld<Label>(frm, "labelSummeStatus").Text);
                    frm.Close();
                }
                // With 256-byte pages, 0x00F0 falls in page 0x000000 and 0x0100 in page 0x000100,
                // and each page must be written exactly once.
                Assert.Equal(new[] { "Flash-Seite (0x000000..0000FF) schreiben", "Flash-Seite (0x000100..0001FF) schreiben" },
                    texte.Where(t => t.EndsWith("schreiben")));
                // Worked value: 408 + 2696 + 480 × 255 = 125504, masked to 16 bits gives 59968, so
                // the expected line is "Prüfsumme: 0xEA40".
                Assert.Contains("Prüfsumme: 0x" + iPruefsumme.ToString("X"), texte);
            }
        }

        [Fact]
        public void GatewayInformationZeigtVersionUndKonfigurationUndQuittiertDenRestart()
        {
            using (var gw = new GatewayStandInProzess())
            using (var mb = new MessageBoxen())
            using (FormGatewayInformationIP frm = new FormGatewayInformationIP(Sprache(), Projekt(gw.Port).IPSetup))
            {
                frm.Show();
                TextBox ergebnis = Feld<TextBox>(frm, "textBoxResult");
                foreach (string sKnopf in new[] { "buttonVersion", "buttonInfo", "buttonRestart" })
                {
                    // The line count taken before each click is the baseline, so the wait ends on
                    // the first new line of that button's reply.
                    int iZeilen = ergebnis.Lines.Length;
                    Feld<Button>(frm, sKnopf).PerformClick();
                    Assert.True(Warte(() => ergebnis.Lines.Length > iZeilen, WARTEZEIT_MS), "keine Anzeige nach " + sKnopf);
                }
                frm.Close();
                // Any recorded MessageBox would mean that one of the three exchanges failed.
                Assert.Empty(mb.Texte);
                // Konfiguration des gelöschten Speichers: 0x6300 Byte zu 0xFF ergeben 0x9D00.
                Assert.Equal("Version: 1.00\r\nFlash: 0x0000..0x62FF\r\nRAM: 0x0000..0x62FF\r\nChecksumme: 0x9D00\r\nACK\r\n", ergebnis.Text);
            }
        }

        [Fact]
        public void DownloadOhneGegenstelleMeldetDassDieIPVerbindungNichtGeoeffnetWird()
        {
            KNXRessourcenManager ressourcen = new KNXRessourcenManager(Profil(""));
            // FreierPort returns a port with no listener and no gateway process is started, so
            // opening the connection has to fail.
            DMX2ProjektDaten projekt = NeuesProjekt(true, GatewayStandInProzess.FreierPort(), ressourcen);
            DMXCompiler compiler = new DMXCompiler(new Log(), projekt.DeviceParameter, projekt.DMXGruppen, ressourcen);
            Assert.True(compiler.Execute());

            using (var mb = new MessageBoxen())
            using (FormDownload frm = new FormDownload(new Log(), Profil(""), Sprache(), projekt, compiler, false))
            {
                frm.Show();
                // The dialog closes itself after the error, so the wait accepts either a disposed
                // form or a hidden one.
                Assert.True(Warte(() => frm.IsDisposed || !frm.Visible, WARTEZEIT_MS));
                Assert.Equal(DialogResult.Abort, frm.DialogResult);
                Assert.Equal(new[] { "Die IP-Verbindung konnte nicht geöffnet werden." }, mb.Texte);
            }
        }

        [Fact]
        public void XPortSucheFindetDenStandInUndLiestSeinenDatenport()
        {
            using (var gw = new GatewayStandInProzess())
            using (var mb = new MessageBoxen())
            using (FormXPortDiscover frm = new FormXPortDiscover(Sprache(), true))
            {
                // Wie FormIPSetup.buttonSuche_Click mit eingetragener Schnittstelle 127.0.0.1: gerichteter
                // Broadcast an die Suchadresse von lo (127.255.255.255).
                frm.Interface = IPAddress.Loopback;
                frm.Show();
                Assert.Equal("127.0.0.1", Feld<ComboBox>(frm, "comboBoxInterface").SelectedItem.ToString());
                Button ok = Feld<Button>(frm, "buttonOk");
                // The test treats an enabled buttonOk as proof that at least one device answered
                // the search.
                Assert.True(Warte(() => ok.Enabled, WARTEZEIT_MS), "nichts gefunden");
                ok.PerformClick();
                // After OK the form reads Record00 of the chosen device, and DialogResult OK is
                // taken to mean that this read succeeded.
                Assert.True(Warte(() => frm.DialogResult == DialogResult.OK, WARTEZEIT_MS), "Record00 nicht gelesen");
                Assert.Equal("127.0.0.1", frm.Result.IPAddr.ToString());
                // At start-up the gateway process writes its TCP port into Record00 at offset 0x14
                // as a little-endian value, so OwnIPPort must match gw.Port.
                Assert.Equal(gw.Port, frm.Result.OwnIPPort);
                Assert.Equal("127.0.0.1", frm.Interface.ToString());
                frm.Close();
                Assert.Empty(mb.Texte);
            }
        }

        #region Jobs wie in FormMain

        /// <summary>
        /// clickDownloadIP (Compiler, FormDownload) und danach clickRekonstruktionIP (neues leeres
        /// Projekt mit den Schnittstellen-Einstellungen, FormRekonstruktion) gegen einen Stand-in.
        /// </summary>
        private static void DownloadUndRekonstruktion(bool _IsMaster, out DMX2ProjektDaten _Projekt, out DMX2ProjektDaten _Gelesen)
        {
            // Both phases talk to one gateway process, and its memory outlives each TCP
            // connection, so the reconstruction reads exactly what the download wrote.
            using (var gw = new GatewayStandInProzess())
            using (var mb = new MessageBoxen())
            {
                KNXRessourcenManager ressourcen = new KNXRessourcenManager(Profil(""));
                _Projekt = NeuesProjekt(_IsMaster, gw.Port, ressourcen);
                DMXCompiler compiler = new DMXCompiler(new Log(), _Projekt.DeviceParameter, _Projekt.DMXGruppen, ressourcen);
                // The compiler must succeed first, because FormDownload sends its output and the
                // byte total is checked against BytesToDownload.
                Assert.True(compiler.Execute());
                using (FormDownload frm = new FormDownload(new Log(), Profil(""), Sprache(), _Projekt, compiler, false))
                {
                    frm.Show();
                    TextBox info = Feld<TextBox>(frm, "textBoxInfo");
                    Starte(frm, () => info.Text == FERTIG, mb);
                    // Every compiled byte must have been sent; for example, a BytesToDownload of
                    // 300 must show as "300/300 Byte".
                    Assert.Equal(string.Format("{0}/{0} Byte", compiler.BytesToDownload), Feld<Label>(frm, "labelSummeStatus").Text);
                    frm.Close();
                }

                // The new project carries only the cloned interface settings, so every value
                // compared afterwards must come from the device.
                _Gelesen = new DMX2ProjektDaten();
                _Gelesen.IPSetup = _Projekt.IPSetup.Clone();
                _Gelesen.IsInterfaceIP = _Projekt.IsInterfaceIP;
                using (FormRekonstruktion frm = new FormRekonstruktion(new Log(), Profil(""), Sprache(), _Gelesen, false))
                {
                    frm.Show();
                    TextBox info = Feld<TextBox>(frm, "textBoxInfo");
                    Starte(frm, () => info.Text == FERTIG, mb);
                    frm.Close();
                }
                Assert.Equal(gw.Port, _Gelesen.IPSetup.IPPort);
            }
        }

        /// <summary>
        /// Ein Projekt wie FormMain es aufbaut: Gruppenadressen, die Vorlagen RGB (ab Kanal 11)
        /// und 4Bit (ab Kanal 21) über FormSelectDMXGruppe und TreeViewDMXManager.Add (DMXGroupAdd),
        /// an jedem Kanal eine Adresse (SubGroupToKNXObject), die Geräteparameter und als Ziel
        /// 127.0.0.1:_Port.
        /// </summary>
        private static DMX2ProjektDaten NeuesProjekt(bool _IsMaster, int _Port, KNXRessourcenManager _Ressourcen)
        {
            DMX2Sprache sprache = Sprache();
            DMX2ProjektDaten projekt = new DMX2ProjektDaten();
            projekt.IsInterfaceIP = true;
            projekt.IPSetup.IPAddr = "127.0.0.1";
            projekt.IPSetup.IPPort = _Port;
            DMX2DeviceParameter dp = projekt.DeviceParameter;
            dp.IsMaster = _IsMaster;
            dp.StartByte = 7;
            dp.AnzahlSendekanal = 100;
            dp.Delay = 30;
            dp.UpdateCounter = 12;
            dp.PhysAddr.Value = 0x1105;
            // A fixed IP, with DHCP, AutoIP and BootP turned off; the data port is set to the TCP
            // port of the gateway process.
            dp.XPort.DHCP = dp.XPort.AutoIP = dp.XPort.BootP = false;
            dp.XPort.IPFix = true;
            dp.XPort.IPAddr = "127.0.0.1";
            dp.XPort.PortDaten = (ushort)_Port;

            GroupAddrs ga = projekt.GrpAddr;
            ga.Add(new SubGroup("Master", GaMaster, KNXObjectType.Master));
            ga.Add(new SubGroup("Rot", GaRot, KNXObjectType.Wert));
            ga.Add(new SubGroup("Grün", GaGruen, KNXObjectType.Wert));
            ga.Add(new SubGroup("Blau", GaBlau, KNXObjectType.Wert));
            ga.Add(new SubGroup("Dimmen", GaDimmen, KNXObjectType.Dimmer));

            DMXBasisGruppen basis = new DMXBasisGruppen();
            // The group templates are read from the executable's directory and translated before
            // FormSelectDMXGruppe lists them.
            Assert.True(basis.ReadFromDir(ExeVerzeichnis));
            basis.Translate(sprache);
            using (TreeView baum = new TreeView())
            {
                TreeViewDMXManager dmx = new TreeViewDMXManager(new DMXManagerTexte(sprache), new KNXObjectTexte(sprache), baum);
                // The resource manager is given the project's group list before any group is
                // numbered or added.
                _Ressourcen.Init(projekt.DMXGruppen);
                dmx.IsMaster = _IsMaster;
                dmx.DMXGruppen = projekt.DMXGruppen;
                dmx.GroupAddrs = projekt.GrpAddr;
                dmx.DeviceParameter = dp;
                // Start channels 10 and 20 come back unchanged as StartKanal in the group strings
                // of the master test.
                foreach (var vorlage in new[] { Tuple.Create("DMXGruppeRGB", 10), Tuple.Create("DMXGruppe4Bit", 20) })
                {
                    using (FormSelectDMXGruppe frm = new FormSelectDMXGruppe(Profil(""), sprache, _IsMaster, basis))
                    {
                        frm.Startkanal = vorlage.Item2;
                        frm.AnzahlSendeKanal = dp.AnzahlSendekanal;
                        frm.Show();
                        // frm.Selected is read only after the template has been chosen by its
                        // GruppenName in listBoxSelect.
                        Feld<ListBox>(frm, "listBoxSelect").SelectedItem = basis.Gruppen.Single(g => g.GruppenName == vorlage.Item1);
                        DMXGruppe gruppe = frm.Selected;
                        // Each group needs its object numbers before TreeViewDMXManager.Add places
                        // it at the start channel, and both calls must succeed.
                        Assert.True(_Ressourcen.GetObjectNumberFor(gruppe));
                        Assert.True(dmx.Add(gruppe, frm.Startkanal));
                        frm.Close();
                    }
                }
            }
            // Only the first group, the RGB one, gets changed parameters, and the master test
            // expects 5, 200, 3 and 40 back.
            projekt.DMXGruppen[0].Parameter.MinWert = 5;
            projekt.DMXGruppen[0].Parameter.MaxWert = 200;
            projekt.DMXGruppen[0].Parameter.DimGeschwAuf = 3;
            projekt.DMXGruppen[0].Parameter.DimGeschwAb = 40;

            // Value channels take the colour addresses in queue order, so only three value
            // channels can be served; a fourth would make Dequeue throw on the empty queue.
            Queue<ushort> farben = new Queue<ushort>(new[] { GaRot, GaGruen, GaBlau });
            foreach (DMXKanal kanal in projekt.DMXGruppen.SelectMany(g => g.liKanal))
            {
                ushort uGa = kanal.knxObject.Type == KNXObjectType.Master ? GaMaster
                    : kanal.knxObject.Type == KNXObjectType.Dimmer ? GaDimmen : farben.Dequeue();
                KNXGrpAddrRef referenz = kanal.AddKnxAddr(ga.Find(uGa));
                Assert.NotNull(referenz);
                // A connection number is reserved for each channel's new address reference, which
                // joins the KNX object to its group address.
                _Ressourcen.GetVerbindungsNumberFor(kanal.knxObject, referenz);
            }
            return projekt;
        }

        /// <summary>
        /// A minimal project holding only the interface target, for dialogs that need nothing but
        /// the connection.
        /// </summary>
        private static DMX2ProjektDaten Projekt(int _Port)
        {
            DMX2ProjektDaten projekt = new DMX2ProjektDaten();
            projekt.IsInterfaceIP = true;
            projekt.IPSetup.IPAddr = "127.0.0.1";
            projekt.IPSetup.IPPort = _Port;
            return projekt;
        }

        /// <summary>
        /// Drückt Start und pumpt, bis _Fertig gilt; eine MessageBox unterwegs ist ein Fehler.
        /// </summary>
        private static void Starte(Form _Dialog, Func<bool> _Fertig, MessageBoxen _Mb)
        {
            Feld<Button>(_Dialog, "buttonStart").PerformClick();
            // The wait also ends at the first MessageBox, so an error box stops it early and
            // Assert.Empty then fails showing that box's text.
            Assert.True(Warte(() => _Fertig() || _Mb.Texte.Count > 0, WARTEZEIT_MS),
                _Dialog.Name + " nicht fertig: " + Feld<TextBox>(_Dialog, "textBoxInfo").Text);
            Assert.Empty(_Mb.Texte);
        }

        internal static bool Warte(Func<bool> _Bis, int _ms)
        {
            // Pumps the message loop about every 5 ms, so form timers, control updates and the
            // MessageBoxen timer all run on the test thread; it returns false once _ms has passed
            // without _Bis holding.
            DateTime ende = DateTime.Now.AddMilliseconds(_ms);
            while (!_Bis())
            {
                if (DateTime.Now > ende)
                    return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>
        /// Schließt jede MessageBox (unter Mono ein MessageBoxForm), die während des Pumpens
        /// erscheint, und merkt sich ihren Text.
        /// </summary>
        private class MessageBoxen : IDisposable
        {
            /// <summary>
            /// The text of each closed box, in the order the boxes appeared.
            /// </summary>
            public List<string> Texte = new List<string>();
            private System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();

            public MessageBoxen()
            {
                // A Windows Forms timer fires only while the message loop is pumped, so boxes are
                // caught during Warte every 50 ms.
                m_Timer.Interval = 50;
                m_Timer.Tick += delegate
                {
                    // The copy made by ToList is needed because Close changes
                    // Application.OpenForms, which would break an enumeration running over it
                    // directly.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            Texte.Add(Feld<string>(f, "msgbox_text"));
                            f.Close();
                        }
                    }
                };
                m_Timer.Start();
            }

            public void Dispose()
            {
                // After Dispose no more boxes are closed, so a box appearing later stays open.
                m_Timer.Dispose();
            }
        }

        #endregion

        #region Hilfen

        /// <summary>
        /// Intel-HEX-Zeile: Länge, Adresse, Typ, Daten, Prüfsumme (Zweierkomplement der Summe).
        /// </summary>
        private static string HexZeile(int _Addr, byte _Typ, byte[] _Daten)
        {
            // Only the low 16 bits of _Addr are used; for example HexZeile(0, 0x01, empty) gives
            // the bytes 00 00 00 01 with a sum of 1, a checksum of 0xFF and the line
            // ":00000001FF".
            byte[] satz = new[] { (byte)_Daten.Length, (byte)(_Addr >> 8), (byte)_Addr, _Typ }.Concat(_Daten).ToArray();
            byte pruefsumme = (byte)(0x100 - satz.Sum(b => b) & 0xFF);
            return ":" + string.Concat(satz.Concat(new[] { pruefsumme }).Select(b => b.ToString("X2")));
        }

        #endregion
    }
}
