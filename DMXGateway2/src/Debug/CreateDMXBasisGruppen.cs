/*
 * Writes five XML template files into the executable's folder, one for each basic DMX group kind:
 * switch, dimmer, 8-bit value, RGB and RGBW. Execute first calls Setup to fill DesDir. Each Build
 * method then takes a freshly cleared path from CreateDatei, assembles a DMXGruppe from its
 * DMXKanal entries and hands both to Speichern, which serializes the group with XmlSerializer.
 * Every output file shares the extension given to the constructor.
 */
using System;
using DMXGateway2.DMX;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using KNXBasics;

namespace DMXGateway2.Debug
{
    public class CreateDMXBasisGruppen
    {
        private string EinfachLinie;
        private string DoppelLinie;
        
        /// <summary>
        /// Arbeitsverzeichnis
        /// </summary>
        public string DesDir;
        /// <summary>
        /// Extension added to every output file name; the constructor makes sure it contains a dot.
        /// </summary>
        public string DesExt;
        
        public CreateDMXBasisGruppen(string _DesExt)
        {
            DesExt = _DesExt;
            // A dot is prepended only when the value has no dot anywhere, so "xml" becomes ".xml"
            // while "a.xml" stays as given; a null argument throws here.
            if (DesExt.IndexOf('.') < 0) { DesExt = "." + DesExt; }

            // Both rules come out as 132 characters, one of '-' and one of '='.
            BuildString(ref EinfachLinie, '-', 132);
            BuildString(ref DoppelLinie, '=', 132);
        }
        
        /// <summary>
        /// Replaces the caller's string through ref and grows it by one character per pass; a size
        /// of zero or less yields an empty string.
        /// </summary>
        private void BuildString(ref string _des, char _char, int _size )
        {
            _des = string.Empty;

            while (_des.Length < _size) { _des = _des + _char; }
        }

        public void Execute()
        {
            // Setup has to run first because CreateDatei builds every path from DesDir.
            Setup();

            // Schalter
            BuildSchalter();

            // Dimmer
            BuildDimmer();

            // Wert
            BuildWert();

            // RGB
            BuildRGB();

            // RGBW
            BuildRGBW();
        }

        private void Setup()
        {
            // Output goes to the directory that holds the running executable, not the current
            // working directory.
            DesDir = Path.GetDirectoryName(Application.ExecutablePath);
        }

        private string CreateDatei(string _Base)
        {
            // For example, base "RGB" with extension ".xml" gives DesDir + separator +
            // "GroupRGB.xml".
            string pPfad = DesDir + Path.DirectorySeparatorChar + "Group" + _Base + DesExt;
            string pDatei = Path.GetFileName(pPfad);

            // Any file already at that path is deleted, so each run writes every template from
            // scratch.
            if (File.Exists(pPfad)) { File.Delete(pPfad); }
            return pPfad;
        }

        /// <summary>
        /// Errors during writing are shown in a message box with the caption "FEHLER" and are not
        /// rethrown, so Execute goes on with the next group.
        /// </summary>
        private void Speichern(string Datei, DMXGruppe Gruppe)
        {
            XmlTextWriter writer = null;
            XmlSerializer serializer = null;
            try
            {
                // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute
                // out of the XML declaration.
                writer = new XmlTextWriter(Datei, null);
                writer.Formatting = Formatting.Indented;

                // Schreiben der C#-Configdatei als XML
                serializer = new XmlSerializer(typeof(DMXGruppe));
                serializer.Serialize(writer, Gruppe);
                writer.Flush();
                writer.Close();

                writer = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "FEHLER");
                if (serializer != null) serializer = null;
                if (writer != null) { writer.Close(); writer = null; }
            }
        }

        /// <summary>
        /// Builds a group with one channel whose KNX object type is Wert; the base "8Bit" yields
        /// the names DMXGruppe8Bit, DMXKanal8Bit and KNXObjekt8Bit.
        /// </summary>
        private void BuildWert()
        {
            string pBase = "8Bit";

            string pPfad = CreateDatei(pBase);

            DMXGruppe sDMXGruppe = new DMXGruppe();
            sDMXGruppe.GruppenName = "DMXGruppe" + pBase;

            DMXKanal sKanal = new DMXKanal();
            sKanal.KanalName = "DMXKanal" + pBase;
            sKanal.knxObject.Name = "KNXObjekt" + pBase;
            sKanal.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanal);

            Speichern(pPfad, sDMXGruppe);
        }

        /// <summary>
        /// Same single-channel pattern with base "4Bit" and KNX object type Dimmer.
        /// </summary>
        private void BuildDimmer()
        {
            string pBase = "4Bit";

            string pPfad = CreateDatei(pBase);

            DMXGruppe sDMXGruppe = new DMXGruppe();
            sDMXGruppe.GruppenName = "DMXGruppe" + pBase;

            DMXKanal sKanal = new DMXKanal();
            sKanal.KanalName = "DMXKanal" + pBase;
            sKanal.knxObject.Name = "KNXObjekt" + pBase;
            sKanal.knxObject.Type = KNXObjectType.Dimmer;
            sDMXGruppe.Add(sKanal);

            Speichern(pPfad, sDMXGruppe);
        }

        /// <summary>
        /// Same single-channel pattern with base "1Bit" and KNX object type Schalter.
        /// </summary>
        private void BuildSchalter()
        {
            string pBase = "1Bit";

            string pPfad = CreateDatei(pBase);

            DMXGruppe sDMXGruppe = new DMXGruppe();
            sDMXGruppe.GruppenName = "DMXGruppe" + pBase;

            DMXKanal sKanal = new DMXKanal();
            sKanal.KanalName = "DMXKanal" + pBase;
            sKanal.knxObject.Name = "KNXObjekt" + pBase;
            sKanal.knxObject.Type = KNXObjectType.Schalter;
            sDMXGruppe.Add(sKanal);

            Speichern(pPfad, sDMXGruppe);
        }

        /// <summary>
        /// Only the group name uses the base; the channel and object names are fixed. Master is
        /// added first, then Rot, Gruen and Blau, each of type Wert.
        /// </summary>
        private void BuildRGB()
        {
            string pBase = "RGB";

            string pPfad = CreateDatei(pBase);

            DMXGruppe sDMXGruppe = new DMXGruppe();
            sDMXGruppe.GruppenName = "DMXGruppe" + pBase;

            DMXKanal sKanal = new DMXKanal();
            sKanal.KanalName = "DMXKanalMaster";
            sKanal.knxObject.Name = "KNXObjektMaster";
            sKanal.knxObject.Type = KNXObjectType.Master;
            sDMXGruppe.Add(sKanal);

            DMXKanal sKanalRot = new DMXKanal();
            sKanalRot.KanalName = "DMXKanalRot";
            sKanalRot.knxObject.Name = "KNXObjektRot";
            sKanalRot.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanalRot);

            DMXKanal sKanalGruen = new DMXKanal();
            sKanalGruen.KanalName = "DMXKanalGruen";
            sKanalGruen.knxObject.Name = "KNXObjektGruen";
            sKanalGruen.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanalGruen);

            DMXKanal sKanalBlau = new DMXKanal();
            sKanalBlau.KanalName = "DMXKanalBlau";
            sKanalBlau.knxObject.Name = "KNXObjektBlau";
            sKanalBlau.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanalBlau);

            Speichern(pPfad, sDMXGruppe);
        }

        /// <summary>
        /// Builds the same four channels as BuildRGB, then adds a Weiss channel of type Wert last,
        /// and stores the group as GroupRGBW.
        /// </summary>
        private void BuildRGBW()
        {
            string pBase = "RGBW";

            string pPfad = CreateDatei(pBase);

            DMXGruppe sDMXGruppe = new DMXGruppe();
            sDMXGruppe.GruppenName = "DMXGruppe" + pBase;

            DMXKanal sKanal = new DMXKanal();
            sKanal.KanalName = "DMXKanalMaster";
            sKanal.knxObject.Name = "KNXObjektMaster";
            sKanal.knxObject.Type = KNXObjectType.Master;
            sDMXGruppe.Add(sKanal);

            DMXKanal sKanalRot = new DMXKanal();
            sKanalRot.KanalName = "DMXKanalRot";
            sKanalRot.knxObject.Name = "KNXObjektRot";
            sKanalRot.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanalRot);

            DMXKanal sKanalGruen = new DMXKanal();
            sKanalGruen.KanalName = "DMXKanalGruen";
            sKanalGruen.knxObject.Name = "KNXObjektGruen";
            sKanalGruen.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanalGruen);

            DMXKanal sKanalBlau = new DMXKanal();
            sKanalBlau.KanalName = "DMXKanalBlau";
            sKanalBlau.knxObject.Name = "KNXObjektBlau";
            sKanalBlau.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanalBlau);

            DMXKanal sKanalWeiss = new DMXKanal();
            sKanalWeiss.KanalName = "DMXKanalWeiss";
            sKanalWeiss.knxObject.Name = "KNXObjektWeiss";
            sKanalWeiss.knxObject.Type = KNXObjectType.Wert;
            sDMXGruppe.Add(sKanalWeiss);

            Speichern(pPfad, sDMXGruppe);
        }
    }
}
