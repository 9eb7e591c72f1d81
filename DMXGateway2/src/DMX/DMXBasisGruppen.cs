/*
 * Keeps the list of DMX base groups that are loaded from XML files in one directory. ReadFromDir
 * empties the list, deserializes every file matching the *.dmxgw2base pattern through
 * LoadFromFile, and adds each group that is not null. Translate afterwards replaces the displayed
 * Name of every group and channel with text from the language object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Windows.Forms;

using KNXBasics;

using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.DMX
{
    //----------------------------------------------------------
    public class DMXBasisGruppen
    {
        //----------------------------------------------------------
        private static readonly string SuchMuster = "*.dmxgw2base";

        /// <summary>
        /// The list is filled only by ReadFromDir and is handed out as-is through Gruppen, so
        /// callers can change its contents.
        /// </summary>
        private List<DMXGruppe> m_liGruppen;

        //----------------------------------------------------------
        public List<DMXGruppe> Gruppen { get { return this.m_liGruppen; } }

        //----------------------------------------------------------
        public DMXBasisGruppen()
        {
            this.m_liGruppen = new List<DMXGruppe>();
            this.Clear();
        }

        //----------------------------------------------------------
        private void TranslateItem(DMX2Sprache _Sprache, ref string _Item, string _Region, string _ItemName)
        {
            // Without a region or a lookup key, the item keeps its current text; otherwise it is
            // overwritten with whatever TranslateText returns.
            if (String.IsNullOrEmpty(_Region)) return;
            if (String.IsNullOrEmpty(_ItemName)) return;
            _Item = _Sprache.TranslateText(_Region, _ItemName);
        }

        //----------------------------------------------------------
        public void Translate(DMX2Sprache _Sprache)
        {
            foreach (DMXGruppe aktGruppe in this.m_liGruppen)
            {
                // Only Name is overwritten, and GruppenName stays the lookup key, so calling
                // Translate again still finds the text.
                this.TranslateItem(_Sprache, ref aktGruppe.Name, "DMXGruppe", aktGruppe.GruppenName);

                // alle Kanaele uebersetzen
                foreach (DMXKanal aktKanal in aktGruppe.liKanal)
                {
                    this.TranslateItem(_Sprache, ref aktKanal.Name, "DMXKanal", aktKanal.KanalName);
                }
            }
        }

        //----------------------------------------------------------
        public void Clear()
        {
            this.m_liGruppen.Clear();
        }

        //----------------------------------------------------------
        public DMXGruppe LoadFromFile(string _Datei)
        {
            DMXGruppe tmpGruppe = null;
            XmlSerializer ser = null;
            XmlTextReader reader = null;

            try
            {
                ser = new XmlSerializer(typeof(DMXGruppe));
                reader = new XmlTextReader(_Datei);
                // With no resolver set, the reader does not fetch external resources such as DTDs
                // that the file refers to.
                reader.XmlResolver = null;
                // Deserialization errors are not caught here; the finally block only closes the
                // reader, and the exception reaches the caller.
                tmpGruppe = (DMXGruppe)ser.Deserialize(reader);
            }
            finally
            {
                if (reader != null) reader.Close();
            }

            return tmpGruppe;
        }

        //----------------------------------------------------------
        public bool ReadFromDir(string _RootDir)
        {
            bool rc = false;
            DMXGruppe tmpGruppe = null;

            try
            {
                // The list is emptied first, so after an error it holds only the groups loaded
                // before that error.
                this.m_liGruppen.Clear();

                // alle Basis-Dateien in dem Verzeichnis suchen
                string[] Files = Directory.GetFiles(_RootDir, SuchMuster);

                // Groups are added in the order in which GetFiles returns the paths.
                foreach (string akt in Files)
                {
                    tmpGruppe = this.LoadFromFile(akt);

                    if (tmpGruppe != null)
                        this.m_liGruppen.Add(tmpGruppe);
                }

                rc = true;
            }
            catch (Exception e)
            {
                // Any error, such as a missing directory or a file that will not deserialize,
                // stops the scan, shows a message box and makes the method return false.
                MessageBox.Show(e.Message, "DMXBasisGruppen.ReadFromFile()");
                rc = false;
            }

            return rc;
        }
    }
}
