/*
 * Builds a project the way the main form does and checks the model around it. It saves and reloads
 * the project file, compiles it into memory tables and reads them back with the reconstruction
 * form, imports a binary DGT file through the import form, and checks how the resource manager
 * assigns object and connection numbers. The helpers in the last regions create profiles, language
 * and temporary folders. They also reach private fields and handlers of the forms through
 * reflection. Each profile and each file gets its own new temporary folder, so the tests share no
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.Compiler;
using DMXGateway2.DMX;
using DMXGateway2.DMXGate;
using DMXGateway2.KNX;
using KNXBasics;
using ProfileInfo;
using Xunit;

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Das Modell des Programms, wie FormMain es zusammensetzt: Projektdatei, Compiler,
    /// DMXGate-Import und die Vergabe der Objekt- und Verbindungsnummern.
    /// </summary>
    public class ModellTests
    {
        /// <summary>
        /// The language files are loaded from this folder. CodeBase is a URI, so it goes through
        /// Uri.LocalPath before the directory is taken.
        /// </summary>
        internal static readonly string ExeVerzeichnis = Path.GetDirectoryName(new Uri(typeof(FormMain).Assembly.CodeBase).LocalPath);
        /// <summary>
        /// With main group 1 and middle group 0, these five addresses appear in hex as 0801 to 0805
        /// in the assertions below.
        /// </summary>
        private static readonly ushort GaMaster = GroupAddrs.BuildSubgroupValue(1, 0, 1);
        private static readonly ushort GaDimmen = GroupAddrs.BuildSubgroupValue(1, 0, 2);
        private static readonly ushort GaWert = GroupAddrs.BuildSubgroupValue(1, 0, 3);
        private static readonly ushort GaSchalten = GroupAddrs.BuildSubgroupValue(1, 0, 4);
        private static readonly ushort GaRueckmeldung = GroupAddrs.BuildSubgroupValue(1, 0, 5);

        [Fact]
        public void ProjektdateiBehaeltAdressenGruppenKanaeleUndGeraeteparameter()
        {
            // The project comes from the same helper the compiler tests use, so it holds one group
            // with four channels and five subgroup addresses.
            DMX2Projekt projekt = NeuesProjekt(true, NeuerRessourcenManager(""));
            string sDatei = Path.Combine(NeuesVerzeichnis(), "Buehne.dmxgw2");

            Assert.True(projekt.SaveToFile(sDatei), projekt.ErrorText);
            DMX2Projekt geladen = new DMX2Projekt(string.Empty);
            Assert.True(geladen.LoadFromFile(sDatei), geladen.ErrorText);

            // Beschreibe covers device, XPort, group address and channel data, so one comparison
            // checks that the whole round trip kept its data.
            Assert.Equal(Beschreibe(projekt.Daten), Beschreibe(geladen.Daten));
            Assert.Equal("10.0.0.5", geladen.Daten.DeviceParameter.XPort.IPAddr);
            // Each entry is name, offset, object type and addresses. The Master channel has offset
            // -1. The Wert channel also carries 0805 without S: only the first address added to a
            // channel shows as sender here.
            Assert.Equal(new[] { "Master -1 Master 0801S", "Dimmer 0 Dimmer 0802S", "Wert 1 Wert 0803S,0805", "Schalter 2 Schalter 0804S" },
                geladen.Daten.DMXGruppen[0].liKanal.Select(k => string.Join(" ", k.Name, k.OffsetKanalNr, k.knxObject.Type,
                    string.Join(",", k.knxAddrs.Select(r => r.Value.ToString("X4") + (r.IsSender ? "S" : ""))))));
            Assert.Equal(sDatei, geladen.Daten.Projekt);
            Assert.False(geladen.IsDirty);

            // Eine kaputte Datei wird gemeldet und lässt die geladenen Daten stehen.
            File.WriteAllText(sDatei, "<DMX2ProjektDaten><DMXGruppen>");
            // The truncated XML must fail to load, set ErrorText and leave the data loaded earlier
            // unchanged, which the next two assertions check.
            Assert.False(geladen.LoadFromFile(sDatei));
            Assert.False(string.IsNullOrEmpty(geladen.ErrorText));
            Assert.Equal(Beschreibe(projekt.Daten), Beschreibe(geladen.Daten));
        }

        [Fact]
        public void CompilerMasterTabellenGebenDasProjektWieder()
        {
            KNXRessourcenManager ressourcen = NeuerRessourcenManager("");
            DMX2Projekt projekt = NeuesProjekt(true, ressourcen);

            // The compiler works on the project's device parameters and groups. It uses the same
            // resource manager that assigned the numbers in NeuesProjekt.
            DMXCompiler compiler = new DMXCompiler(new Log(), projekt.Daten.DeviceParameter, projekt.Daten.DMXGruppen, ressourcen);
            Assert.True(compiler.Execute());

            // The master build produces seven memory areas in this download order. Downloadkette
            // also checks that their byte counts add up to BytesToDownload.
            Assert.Equal(new[] { "AddressTabelle", "VerbindungsTabelle", "KNXObjectTabelle", "KanalGruppenParameter",
                                 "KanalGruppenListe", "DeviceParameter", "XPortParameter" }, Downloadkette(compiler));
            // The areas are read back as if they had been uploaded from the device, so device,
            // channels and typed addresses must match the project.
            DMX2ProjektDaten gelesen = Rekonstruiere(compiler, true);
            Assert.Equal(Geraet(projekt.Daten), Geraet(gelesen));
            Assert.Equal(Kanaele(projekt.Daten), Kanaele(gelesen));
            Assert.Equal(Adressen(projekt.Daten, true), Adressen(gelesen, true));
            DMXGruppe gruppe = Assert.Single(gelesen.DMXGruppen);
            Assert.Equal(new[] { "DMXKanalMaster", "DMXKanal4Bit", "DMXKanal8Bit", "DMXKanal1Bit" }, gruppe.liKanal.Select(k => k.KanalName));
            // StartKanal 10 is the value set on the selection form. AnzahlKanal 3 matches the
            // three channels with offsets 0 to 2, without the Master.
            Assert.Equal(10, gruppe.StartKanal);
            Assert.Equal(3, gruppe.AnzahlKanal);
            Assert.Equal("5 200 3 40", string.Format("{0} {1} {2} {3}", gruppe.Parameter.MinWert, gruppe.Parameter.MaxWert,
                gruppe.Parameter.DimGeschwAuf, gruppe.Parameter.DimGeschwAb));

            // Mehr Objekte, als die Objekttabelle fasst, brechen das Übersetzen ab
            KNXObjectTabelle objekte = new KNXObjectTabelle(compiler.MemoryKNXObjectTabelle.AddrStart, compiler.MemoryKNXObjectTabelle.AddrEnde);
            // A table over the compiler's own address range is given 1025 objects. Phase1 accepts
            // them, and Phase2 must throw because they do not fit.
            objekte.Phase1(Enumerable.Range(0, 1025).Select(i => new KNXObjectToDMXAddress { knxObject = new KNXObject() }).ToList());
            Assert.Throws<Exception>(() => objekte.Phase2());
        }

        [Fact]
        public void CompilerSlaveTabelleOhneMasterGibtDieKanaeleWieder()
        {
            KNXRessourcenManager ressourcen = NeuerRessourcenManager("");
            DMX2Projekt projekt = NeuesProjekt(false, ressourcen);
            // In slave mode the selection form offers no Master channel, so the group holds only
            // Dimmer, Wert and Schalter.
            Assert.DoesNotContain(projekt.Daten.DMXGruppen[0].liKanal, k => k.knxObject.Type == KNXObjectType.Master);

            DMXCompiler compiler = new DMXCompiler(new Log(), projekt.Daten.DeviceParameter, projekt.Daten.DMXGruppen, ressourcen);
            Assert.True(compiler.Execute());

            // The slave build replaces the KNX object table and both group tables with a
            // DMXObjectTabelle.
            Assert.Equal(new[] { "AddressTabelle", "VerbindungsTabelle", "DMXObjectTabelle", "DeviceParameter", "XPortParameter" },
                Downloadkette(compiler));
            DMX2ProjektDaten gelesen = Rekonstruiere(compiler, false);
            Assert.Equal(Geraet(projekt.Daten), Geraet(gelesen));
            Assert.Equal(Kanaele(projekt.Daten), Kanaele(gelesen));
            // The slave build has no Master channel and no extra Rückmeldung address. So only the
            // three addresses in use come back, and their types are not checked.
            Assert.Equal(new[] { "0802", "0803", "0804" }, Adressen(gelesen, false));
        }

        [Fact]
        public void DMXGateImportLiestAdressenUndBildetGruppenAusFortlaufendenKanaelen()
        {
            string sDatei = Path.Combine(NeuesVerzeichnis(), "Theater.DGT");
            // Each entry is group address, KNX type, DMX channel and name. The 0xFFFF entry must
            // not show up in any result below. Channels 0/1 and 164/165 are the two runs of
            // consecutive channels.
            SchreibeDgt(sDatei, false, 200,
                new object[] { GroupAddrs.BuildSubgroupValue(1, 1, 1), 1, 0, "Decke" },
                new object[] { GroupAddrs.BuildSubgroupValue(1, 1, 2), 2, 1, "Wand" },
                new object[] { 0xFFFF, 2, 2, "frei" },
                // Kanal 164 steht im Wort als Byte 0xA4.
                new object[] { GroupAddrs.BuildSubgroupValue(2, 3, 4), 2, 164, "Bühne links" },
                new object[] { GroupAddrs.BuildSubgroupValue(2, 3, 5), 1, 165, "Bühne rechts" });
            DMX2Sprache sprache = Sprache();
            DMX2Projekt projekt = new DMX2Projekt(string.Empty);
            // IsMaster is set before the import so that the false value asserted afterwards can
            // only come from the file.
            projekt.Daten.DeviceParameter.IsMaster = true;
            int iImportiert = 0;
            string sFehler = string.Empty;

            using (FormDMXGateImport frm = new FormDMXGateImport(Profil(""), sprache, new DMX2Texte(sprache), projekt))
            {
                // Every Importiert event is counted. The test expects two, the same as the number
                // of groups built from the two channel runs.
                frm.Importiert += (s, e) => iImportiert++;
                // Errors from the private data reader are collected so that a failed wait can show
                // why the import stopped.
                Feld<global::ALBEZO.DMXGate.DMXGateData>(frm, "m_DMXGateData").Error += (s, e) => sFehler += e.Code + ": " + e.Info;
                frm.Show();
                Feld<TextBox>(frm, "textBoxFile").Text = sDatei;
                // The private click handler is called directly with a null sender, the same way
                // the button would start it.
                Rufe(frm, "buttonStart_Click", null, EventArgs.Empty);
                // The form hides itself when the import is done. The wait gives up after 10
                // seconds, and the next assertion then reports the collected errors.
                GeraeteJobTests.Warte(() => !frm.Visible, 10000);
                Assert.False(frm.Visible, "Der Import hat nicht zu Ende gefunden. " + sFehler);
            }

            Assert.Equal(2, iImportiert);
            // The project path takes the DGT file's folder and base name and swaps the extension
            // for the program's default one.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(sDatei), "Theater." + new DMX2Texte(sprache).DefaultExt), projekt.Daten.Projekt);
            Assert.False(projekt.Daten.DeviceParameter.IsMaster);
            Assert.Equal(200, projekt.Daten.DeviceParameter.AnzahlSendekanal);
            Assert.Equal(new[] { "1/1/1 Decke Schalter", "1/1/2 Wand Wert", "2/3/4 Bühne links Wert", "2/3/5 Bühne rechts Schalter" },
                projekt.Daten.GrpAddr.liSubGroup.Select(g => g.AddrToString(false) + " " + g.Name + " " + g.Type));
            // The addresses are in hex: 2/3/4 gives (2 << 11) + (3 << 8) + 4 = 0x1304. Every
            // imported channel gets the flags C, W and T and marks its address as sender.
            Assert.Equal(new[] { "0 Schalter uCrwTi 0901S", "1 Wert uCrwTi 0902S", "164 Wert uCrwTi 1304S", "165 Schalter uCrwTi 1305S" },
                Kanaele(projekt.Daten));
            Assert.Equal(new[] { "DMXKanal1Bit", "DMXKanal8Bit", "DMXKanal8Bit", "DMXKanal1Bit" },
                projekt.Daten.DMXGruppen.SelectMany(g => g.liKanal).Select(k => k.KanalName));
            Assert.Equal(new[] { 0, 164 }, projekt.Daten.DMXGruppen.Select(g => g.StartKanal));
            Assert.Equal(new[] { 2, 2 }, projekt.Daten.DMXGruppen.Select(g => g.AnzahlKanal));
        }

        [Fact]
        public void DMXGateImportZeigtDenFehlerEinerDateiOhneKennung()
        {
            string sDatei = Path.Combine(NeuesVerzeichnis(), "Kein.DGT");
            // Two hundred bytes of 'x' contain no valid header, so the reader must stop at
            // DATA_HEADER.
            File.WriteAllText(sDatei, new string('x', 200));
            DMX2Sprache sprache = Sprache();

            using (FormDMXGateImport frm = new FormDMXGateImport(Profil(""), sprache, new DMX2Texte(sprache), new DMX2Projekt(string.Empty)))
            {
                frm.Show();
                Feld<TextBox>(frm, "textBoxFile").Text = sDatei;
                Rufe(frm, "buttonStart_Click", null, EventArgs.Empty);
                RichTextBox info = Feld<RichTextBox>(frm, "richTextBoxInfo");
                // The error text is written into the form's rich text box. The form must stay
                // open, so the user can still see it.
                Assert.True(GeraeteJobTests.Warte(() => info.Text.Contains("Read: DATA_HEADER"), 10000), info.Text);
                Assert.True(frm.Visible);
            }
        }

        [Fact]
        public void RessourcenManagerVergibtBisZumMaximumUndNimmtFreigegebeneNummernWieder()
        {
            // The limits come from the profile's defaults section. With two objects and two
            // connections, the third request of each kind fails.
            KNXRessourcenManager ressourcen = NeuerRessourcenManager("MaxObjekte=2\nMaxVerbindungen=2\n");
            KNXRessourceObjectChanged letzteAnzeige = null;
            ressourcen.KNXRessourceObjectChangedEvent += (s, e) => letzteAnzeige = e;
            DMXKanal a = new DMXKanal(), b = new DMXKanal(), c = new DMXKanal();

            Assert.True(ressourcen.GetObjectNumberFor(a));
            Assert.True(ressourcen.GetObjectNumberFor(b));
            Assert.False(ressourcen.GetObjectNumberFor(c));
            // A request that fails leaves ObjectNr at -1. The change event reports the count and
            // the maximum, here 2/2.
            Assert.Equal(new[] { 0, 1, -1 }, new[] { a.knxObject.ObjectNr, b.knxObject.ObjectNr, c.knxObject.ObjectNr });
            Assert.Equal("2/2", letzteAnzeige.cntKNXObject + "/" + letzteAnzeige.maxKNXObject);

            Assert.True(ressourcen.FreeObjectNumber(a));
            // Freeing a's number 0 lets c take that same number.
            Assert.True(ressourcen.GetObjectNumberFor(c));
            Assert.Equal(0, c.knxObject.ObjectNr);

            KNXGrpAddrRef ga1 = b.AddKnxAddr(new SubGroup("x", GaDimmen));
            KNXGrpAddrRef ga2 = b.AddKnxAddr(new SubGroup("y", GaWert));
            KNXGrpAddrRef ga3 = c.AddKnxAddr(new SubGroup("z", GaWert));
            Assert.Equal(0, ressourcen.GetVerbindungsNumberFor(b.knxObject, ga1));
            Assert.Equal(1, ressourcen.GetVerbindungsNumberFor(b.knxObject, ga2));
            // Asking again for the same object and address returns the same number, 1, and uses up
            // no new slot.
            Assert.Equal(1, ressourcen.GetVerbindungsNumberFor(b.knxObject, ga2));
            // Both connection numbers are taken, so c gets -1 until Delete frees b's connection to
            // GaWert. Then c receives number 1.
            Assert.Equal(-1, ressourcen.GetVerbindungsNumberFor(c.knxObject, ga3));
            ressourcen.Delete(b.knxObject, GaWert);
            Assert.Equal(1, ressourcen.GetVerbindungsNumberFor(c.knxObject, ga3));
        }

        #region Aufbau wie in FormMain

        /// <summary>
        /// Ein neues Projekt wie FormMain.NewProject, eine Gruppe über FormSelectDMXGruppe und
        /// TreeViewDMXManager.Add wie FormMain.DMXGroupAdd, die Gruppenadressen an den Kanälen und
        /// danach die Ressourcen wie nach dem Laden (SetupNachProjektaustausch).
        /// </summary>
        private static DMX2Projekt NeuesProjekt(bool _IsMaster, KNXRessourcenManager _Ressourcen)
        {
            DMX2Sprache sprache = Sprache();
            DMX2Projekt projekt = new DMX2Projekt(string.Empty);
            // Clear sets up an empty project, as a new project does in the main form.
            projekt.Clear();
            projekt.Daten.DeviceParameter.IsMaster = _IsMaster;
            DMX2DeviceParameter dp = projekt.Daten.DeviceParameter;
            // All device and XPort fields are set away from their defaults, so the round trip
            // shows they were really stored.
            dp.StartByte = 7;
            dp.AnzahlSendekanal = 100;
            dp.Delay = 30;
            dp.UpdateCounter = 12;
            dp.PhysAddr.Value = 0x1105;
            dp.XPort.DHCP = false;
            dp.XPort.IPFix = true;
            dp.XPort.IPAddr = "10.0.0.5";
            dp.XPort.NameDHCP = "Buehne";
            dp.XPort.PortDaten = 10002;

            GroupAddrs ga = projekt.Daten.GrpAddr;
            ga.Add(new MainGroup("Licht", GroupAddrs.BuildMaingroupValue(1)));
            ga.Add(new SubGroup("Master", GaMaster, KNXObjectType.Master));
            ga.Add(new SubGroup("Dimmen", GaDimmen, KNXObjectType.Dimmer));
            ga.Add(new SubGroup("Wert", GaWert, KNXObjectType.Wert));
            ga.Add(new SubGroup("Schalten", GaSchalten, KNXObjectType.Schalter));
            ga.Add(new SubGroup("Rückmeldung", GaRueckmeldung, KNXObjectType.Wert));

            // The template group holds one channel per object type. Its KanalName values give the
            // names checked after reconstruction.
            DMXBasisGruppen basis = new DMXBasisGruppen();
            DMXGruppe vorlage = new DMXGruppe();
            vorlage.GruppenName = "DMXGruppeMix";
            vorlage.Name = "Mischung";
            foreach (KNXObjectType typ in new[] { KNXObjectType.Master, KNXObjectType.Dimmer, KNXObjectType.Wert, KNXObjectType.Schalter })
            {
                DMXKanal kanal = new DMXKanal();
                kanal.KanalName = "DMXKanal" + typ;
                kanal.Name = typ.ToString();
                kanal.knxObject.Name = "KNXObjekt" + typ;
                kanal.knxObject.Type = typ;
                vorlage.Add(kanal);
            }
            basis.Gruppen.Add(vorlage);

            using (TreeView baum = new TreeView())
            {
                TreeViewDMXManager dmx = new TreeViewDMXManager(new DMXManagerTexte(sprache), new KNXObjectTexte(sprache), baum);
                // Init runs on the still empty group list before the group is added, so numbering
                // starts from nothing.
                _Ressourcen.Init(projekt.Daten.DMXGruppen);
                dmx.IsMaster = _IsMaster;
                dmx.DMXGruppen = projekt.Daten.DMXGruppen;
                dmx.GroupAddrs = projekt.Daten.GrpAddr;
                dmx.DeviceParameter = projekt.Daten.DeviceParameter;

                DMXGruppe gruppe;
                int iStartkanal;
                // The form needs Show before a list entry is picked. Selected is read after index
                // 0 is set on the private list box.
                using (FormSelectDMXGruppe frm = new FormSelectDMXGruppe(Profil(""), sprache, _IsMaster, basis))
                {
                    frm.Startkanal = 10;
                    frm.AnzahlSendeKanal = dp.AnzahlSendekanal;
                    frm.Show();
                    Feld<ListBox>(frm, "listBoxSelect").SelectedIndex = 0;
                    gruppe = frm.Selected;
                    iStartkanal = frm.Startkanal;
                    frm.Close();
                }
                // The group's objects get their numbers before the tree manager adds the group at
                // the chosen start channel.
                Assert.True(_Ressourcen.GetObjectNumberFor(gruppe));
                Assert.True(dmx.Add(gruppe, iStartkanal));
                gruppe.Parameter.MinWert = 5;
                gruppe.Parameter.MaxWert = 200;
                gruppe.Parameter.DimGeschwAuf = 3;
                gruppe.Parameter.DimGeschwAb = 40;
            }

            foreach (DMXKanal kanal in projekt.Daten.DMXGruppen[0].liKanal)
            {
                ushort uGa = kanal.knxObject.Type == KNXObjectType.Master ? GaMaster
                    : kanal.knxObject.Type == KNXObjectType.Dimmer ? GaDimmen
                    : kanal.knxObject.Type == KNXObjectType.Wert ? GaWert : GaSchalten;
                // Adding an address a second time returns null. The Null assertion on the next
                // line checks that duplicates are refused.
                Assert.NotNull(kanal.AddKnxAddr(ga.Find(uGa)));
                Assert.Null(kanal.AddKnxAddr(ga.Find(uGa)));
                // Auf dem Master darf ein Objekt weitere Adressen empfangen, auf dem Slave nicht.
                if (_IsMaster && kanal.knxObject.Type == KNXObjectType.Wert)
                {
                    Assert.NotNull(kanal.AddKnxAddr(ga.Find(GaRueckmeldung)));
                }
            }
            // Init runs again after the addresses are attached, so the manager counts them as it
            // would after a project is loaded.
            _Ressourcen.Init(projekt.Daten.DMXGruppen);
            return projekt;
        }

        /// <summary>
        /// ProfileInfo4 bildet seine beiden Dateipfade aus Application.CompanyName/ProductName; im
        /// Testhost gibt es keine Einstiegsassembly, beide sind leer und der Konstruktor wirft. Der
        /// Test gibt dem Profil daher nur seine zwei Dateien selbst, Open und das Lesen (Benutzerwert
        /// vor Vorgabe) bleiben der Code des Programms. _Vorgaben steht im Abschnitt des
        /// KNXRessourcenManager in der Vorgabedatei.
        /// </summary>
        internal static ProfileInfo4 Profil(string _Vorgaben)
        {
            string sDir = NeuesVerzeichnis();
            string sInit = Path.Combine(sDir, "Vorgabe.ini");
            File.WriteAllText(sInit, "[DMXGateway2.KNX.KNXRessourcenManager]\n" + _Vorgaben);
            // GetUninitializedObject skips the constructor, which throws in the test host. Both
            // profile files are then set in by hand.
            ProfileInfo4 profil = (ProfileInfo4)FormatterServices.GetUninitializedObject(typeof(ProfileInfo4));
            // The driver type is looked up by name through reflection and created with non-public
            // binding flags.
            Type tTreiber = typeof(ProfileInfo4).Assembly.GetType("ProfileInfo.ProfileInfo4Treiber");
            BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            object init = Activator.CreateInstance(tTreiber, bf, null, new object[] { sInit }, null);
            object data = Activator.CreateInstance(tTreiber, bf, null, new object[] { Path.Combine(sDir, "Benutzer.ini") }, null);
            // Only the user file is writable, which matches the rule that user values are read
            // before defaults.
            tTreiber.GetProperty("ReadWrite").SetValue(data, true);
            typeof(ProfileInfo4).GetField("m_ProfileInit", bf).SetValue(profil, init);
            typeof(ProfileInfo4).GetField("m_ProfileData", bf).SetValue(profil, data);
            profil.Open();
            return profil;
        }

        private static KNXRessourcenManager NeuerRessourcenManager(string _Vorgaben)
        {
            // Each manager gets its own new profile, so limits such as MaxObjekte apply only to
            // that test.
            return new KNXRessourcenManager(Profil(_Vorgaben));
        }

        internal static DMX2Sprache Sprache()
        {
            DMX2Sprache sprache = new DMX2Sprache(ExeVerzeichnis);
            // The German texts are loaded because the file import test waits for a message from
            // this language.
            sprache.Load("deutsch");
            return sprache;
        }

        /// <summary>
        /// Liest die übersetzten Speicherflächen mit den Rekonstruktionslesern von FormRekonstruktion,
        /// als wären sie vom Gerät hochgeladen.
        /// </summary>
        private static DMX2ProjektDaten Rekonstruiere(DMXCompiler _Compiler, bool _IsMaster)
        {
            DMX2ProjektDaten daten = new DMX2ProjektDaten();
            using (FormRekonstruktion frm = new FormRekonstruktion(new Log(), Profil(""), Sprache(), daten, false))
            {
                // The compiler's memory areas are put into the form's private fields, and the
                // reconstruction method for the chosen mode then reads them into daten.
                Setze(frm, "m_AddressTabelle", _Compiler.MemoryAddressTabelle);
                Setze(frm, "m_VerbindungsTabelle", _Compiler.MemoryVerbindungsTabelle);
                Setze(frm, "m_KNXObjectTabelle", _Compiler.MemoryKNXObjectTabelle);
                Setze(frm, "m_DMXObjectTabelle", _Compiler.MemoryDMXObjectTabelle);
                Setze(frm, "m_KanalGruppenParameter", _Compiler.MemoryKanalGruppenParameter);
                Setze(frm, "m_KanalGruppenListe", _Compiler.MemoryKanalGruppenListe);
                Setze(frm, "m_DeviceParameter", _Compiler.MemoryDeviceParameter);
                Rufe(frm, _IsMaster ? "RekonstruktionMaster" : "RekonstruktionSlave");
            }
            return daten;
        }

        private static string[] Downloadkette(DMXCompiler _Compiler)
        {
            List<string> kette = new List<string>();
            int iSumme = 0;
            // The chain is walked from GetFirstMemory through GetNextMemory until null, and each
            // area is recorded by its type name.
            for (Speicherflaeche m = _Compiler.GetFirstMemory(); m != null; m = _Compiler.GetNextMemory(m))
            {
                kette.Add(m.GetType().Name);
                iSumme += m.cbData;
            }
            Assert.Equal(_Compiler.BytesToDownload, iSumme);
            return kette.ToArray();
        }

        private static void SchreibeDgt(string _Datei, bool _IsMaster, int _AnzahlKanaele, params object[][] _Gruppen)
        {
            // ISO-8859-15 stores each character of names such as "Bühne" as one byte, which fits
            // the fixed-width fields.
            Encoding latin = Encoding.GetEncoding("iso-8859-15");
            List<byte> d = new List<byte>();
            // Words are written little-endian: 0x1304 becomes the bytes 04 13.
            Action<int> wort = w => { d.Add((byte)w); d.Add((byte)(w >> 8)); };
            // Each text is copied into a zeroed buffer of n bytes, so shorter texts are padded
            // with zeros.
            Action<string, int> text = (s, n) => { byte[] b = new byte[n]; latin.GetBytes(s).CopyTo(b, 0); d.AddRange(b); };
            // DATA_HEADER: nullterminierte Kennung, Version 1.00
            text("* ZALNOVIO: EibGate.EXE © (Wk.kh)(ret.fr) 1996 *", 49);
            wort(100);
            // PROJ_DATA: Name[80], BOOL, StartKanal, AnzahlKanaele, IsMaster, HGLOBAL, NextMain/Middle/Sub
            text("Theater", 80);
            // The eight words follow the PROJ_DATA layout in the comment above, with channel count
            // and master flag in the third and fourth places.
            foreach (int w in new[] { 0, 0, _AnzahlKanaele, _IsMaster ? 1 : 0, 0, 1, 2, 3 }) wort(w);
            foreach (object[] g in _Gruppen)
            {
                // DATA_GRUPPE: KNXGrpAddr, KNXTyp, DMXKanal, ADR, ReadOnInit, Name[33], 5 Füllbytes
                wort(1);
                // Convert.ToInt32 takes the boxed ushort addresses and the int 0xFFFF alike. A
                // direct (int) cast would throw when unboxing a ushort.
                foreach (int w in new[] { Convert.ToInt32(g[0]), (int)g[1], (int)g[2], 0, 0 }) wort(w);
                // The name is padded to 38 bytes, which covers Name[33] and the five filler bytes.
                text((string)g[3], 33 + 5);
            }
            wort(0xFFFF);
            File.WriteAllBytes(_Datei, d.ToArray());
        }

        #endregion

        #region Vergleich

        internal static string Geraet(DMX2ProjektDaten _Daten)
        {
            DMX2DeviceParameter dp = _Daten.DeviceParameter;
            // The six device values go into one string, so a mismatch shows every field at once in
            // the assertion message.
            return string.Format("{0} {1} {2} {3} {4} {5}", dp.IsMaster, dp.StartByte, dp.AnzahlSendekanal, dp.Delay, dp.PhysAddr, dp.UpdateCounter);
        }

        /// <summary>
        /// Je Kanal: absolute DMX-Nummer (Master: "Master"), Typ, Flags UCRWTI und die Gruppenadressen (S = Sender).
        /// </summary>
        internal static string[] Kanaele(DMX2ProjektDaten _Daten)
        {
            List<string> liste = new List<string>();
            foreach (DMXGruppe g in _Daten.DMXGruppen)
            {
                foreach (DMXKanal k in g.liKanal)
                {
                    KNXObjectFlags f = k.knxObject.Flags;
                    string sFlags = (f.Update ? "U" : "u") + (f.Communication ? "C" : "c") + (f.Read ? "R" : "r")
                        + (f.Write ? "W" : "w") + (f.Transmit ? "T" : "t") + (f.ReadOnInit ? "I" : "i");
                    // The absolute channel is StartKanal plus offset. For start 10 and offset 2
                    // that gives 12.
                    liste.Add(string.Format("{0} {1} {2} {3}", k.OffsetKanalNr < 0 ? "Master" : (g.StartKanal + k.OffsetKanalNr).ToString(),
                        k.knxObject.Type, sFlags, string.Join(",", k.knxAddrs.Select(r => r.Value.ToString("X4") + (r.IsSender ? "S" : "")))));
                }
            }
            return liste.ToArray();
        }

        internal static string[] Adressen(DMX2ProjektDaten _Daten, bool _MitTyp)
        {
            // The subgroups are sorted by address value, so the result does not depend on the
            // order they were added or read back.
            return _Daten.GrpAddr.liSubGroup.OrderBy(s => s.Value).Select(s => s.Value.ToString("X4") + (_MitTyp ? " " + s.Type : "")).ToArray();
        }

        private static string Beschreibe(DMX2ProjektDaten _Daten)
        {
            StringBuilder sb = new StringBuilder();
            XPortConfig x = _Daten.DeviceParameter.XPort;
            sb.AppendLine(Geraet(_Daten));
            // Every XPort field is listed, so a round trip that drops one of them changes the
            // text.
            sb.AppendLine(string.Join(" ", x.DHCP, x.AutoIP, x.BootP, x.IPFix, x.IPAddr, x.NetMask, x.Gateway, x.TelnetEnabled, x.NameDHCP, x.PortDaten));
            foreach (MainGroup m in _Daten.GrpAddr.liMainGroup) sb.AppendLine(m.Value + " " + m.Name);
            foreach (MiddleGroup m in _Daten.GrpAddr.liMiddleGroup) sb.AppendLine(m.Value + " " + m.Name);
            foreach (SubGroup s in _Daten.GrpAddr.liSubGroup) sb.AppendLine(s.Value + " " + s.Name + " " + s.Type);
            foreach (DMXGruppe g in _Daten.DMXGruppen)
            {
                sb.AppendLine(string.Join(" ", g.Name, g.GruppenName, g.StartKanal, g.AnzahlKanal,
                    g.Parameter.MinWert, g.Parameter.MaxWert, g.Parameter.DimGeschwAuf, g.Parameter.DimGeschwAb));
                foreach (DMXKanal k in g.liKanal)
                {
                    sb.AppendLine(string.Join(" ", k.Name, k.OffsetKanalNr, k.KanalName, k.knxObject.Name, k.knxObject.Priority));
                }
            }
            // The channel lines from Kanaele are added as well, so flags and addresses are part of
            // the comparison too.
            sb.AppendLine(string.Join("; ", Kanaele(_Daten)));
            return sb.ToString();
        }

        #endregion

        #region Hilfen

        internal static string NeuesVerzeichnis()
        {
            // Each call makes its own folder under the temp path named by a new GUID. The folders
            // are not deleted afterwards.
            string sDir = Path.Combine(Path.GetTempPath(), "ModellTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        internal static T Feld<T>(object _Objekt, string _Name)
        {
            // The field is looked up on the runtime type as a private instance field. A wrong name
            // gives null and fails when the value is read.
            return (T)_Objekt.GetType().GetField(_Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_Objekt);
        }

        private static void Setze(object _Objekt, string _Name, object _Wert)
        {
            _Objekt.GetType().GetField(_Name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_Objekt, _Wert);
        }

        private static void Rufe(object _Objekt, string _Name, params object[] _Argumente)
        {
            // Invoke wraps any exception from the called method in a TargetInvocationException.
            _Objekt.GetType().GetMethod(_Name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_Objekt, _Argumente);
        }

        #endregion
    }
}
