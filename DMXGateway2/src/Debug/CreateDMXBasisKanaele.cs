using DMXGateway2.DMX;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace DMXGateway2.Debug
{
  /// <summary>
  /// Erstellt alle benötigten DMX-Gruppen, sowie deren Knx-Objekte und die DMX-Kanäle.
  /// </summary>
  public class CreateDMXBasisKanaele
  {
    /// <summary>
    /// Die Testausgabe soll mit einfachen Linien abgetrennt werden.
    /// </summary>
    private string EinfachLinie;
    /// <summary>
    /// Die Testausgabe soll mit doppelte Linien abgetrennt werden.
    /// </summary>
    private string DoppelLinie;
    /// <summary>
    /// Verzeichnis in das die Basis-DMX-Gruppen abgelegt werden sollen
    /// </summary>
    public string DesDir;
    /// <summary>
    /// Erweiterung der DMX-Gruppe als Name (.dmx)
    /// </summary>
    public string DesExt;

    /// <summary>
    /// Konstruktor der Klasse, übergabe der Erweiterung mit der xml-Dateien gespeichert 
    /// werden sollen, speichert auch gleich die Testausgabe-Trennlinien.
    /// </summary>
    /// <param name="_DesExt"></param>
    public CreateDMXBasisKanaele(string _DesExt)
    {
      DesExt = _DesExt;
      // Only adds a dot when the extension has none anywhere; "xml" becomes ".xml", ".dmx" stays
      // as is.
      if (DesExt.IndexOf('.') < 0) DesExt = "." + DesExt;
      // Both separator lines are 132 characters wide.
      BuildString(ref EinfachLinie, '-', 132);
      BuildString(ref DoppelLinie, '=', 132);
    }
    /// <summary>
    /// interne Methode, erstellt einen String der vorgegebenen Länge fest.
    /// </summary>
    /// <param name="_des">Ziel-String-Referenz</param>
    /// <param name="_char">Darzustellndes Zeichen</param>
    /// <param name="_size"> Länge des Ziel-Strings</param>
    private void BuildString(ref string _des, char _char, int _size)
    {
      // Builds the line one character at a time; a size of zero or less leaves it empty.
      _des = string.Empty;
      while (_des.Length < _size) _des += _char;
    }
    /// <summary>
    /// Aufruf der Methoden in der Reihenfolge Setup-Schalter-Dimmer-Wert-Master
    /// </summary>
    public void Execute()
    {
      Trace.WriteLine(this.DoppelLinie);
      Trace.WriteLine("     CreateDMXBasisGruppen");
      Trace.WriteLine(this.DoppelLinie);
      // Setup must run first, because every build step builds its path from DesDir.
      Setup();
      BuildSchalter();
      BuildDimmer();
      BuildWert();
      BuildMaster();
      Trace.WriteLine(this.DoppelLinie);
    }
    /// <summary>
    /// Ermittelt das Arbeitsverzeichnis des Exe-Files, 
    /// auch die Serialisierung verwendet ein undokumentiertes Zielverzeichnis,
    /// hier legen wir die Datei gleich ins Arbeitsverzeichnis des Executables.
    /// </summary>
    private void Setup()
    {
      // Files go next to the executable, so that folder must be writable.
      DesDir = Path.GetDirectoryName(Application.ExecutablePath);
      Trace.WriteLine(string.Format("ExecutablePath: '{0}'", Application.ExecutablePath));
      Trace.WriteLine(string.Format("DesDir: '{0}'", DesDir));
    }
    /// <summary>
    /// Zielverzeichnisdatei eine DMX-Gruppe kann mit einfachem Namen und gültiger Extension erzeugt werden.
    /// </summary>
    /// <param name="_Base">Namensbestandteil, der gleich vorne eingebaut wird, z.B. Schalter</param>
    /// <returns>Dateiname der DMX-Gruppe mit komplettem Zugriffspfad</returns>
    private string CreateDatei(string _Base)
    {
      Trace.WriteLine(EinfachLinie);
      // The file name is "Channnel" plus the base name plus the extension, e.g.
      // "Channnel1Bit.dmx".
      string _Datei = DesDir + Path.DirectorySeparatorChar + "Channnel" + _Base + DesExt;
      Trace.WriteLine(string.Format("_Datei: {0}", _Datei));
      string _basis = Path.GetFileName(_Datei);
      // An existing file is deleted first, so each run overwrites the previous templates.
      if (File.Exists(_Datei))
      {
        Trace.WriteLine(string.Format("_Datei '{0}' existiert", _basis));
        File.Delete(_Datei);
        Trace.WriteLine(string.Format("_Datei '{0}' wurde gelöscht", _basis));
      }
      return _Datei;
    }
    /// <summary>
    /// DMX-Gruppe (evtl. mit Inhalt) wird gespeichert
    /// </summary>
    /// <param name="_Datei">kompletter Dateiname mit Zugriffspfad</param>
    /// <param name="_Kanal">Referenz auf DMX-Gruppe mit den Standardeinstellungen</param>
    private void Speichern(string _Datei, DMXKanal _Kanal)
    {
      // damit das File nicht halb erstellt gelassen wird
      XmlTextWriter xmlWriter = null;
      XmlSerializer s = null;
      try
      {
        // A null encoding lets the writer use its default UTF-8 encoding.
        xmlWriter = new XmlTextWriter(_Datei, null);
        xmlWriter.Formatting = Formatting.Indented;

        s = new XmlSerializer(typeof(DMXKanal));
        s.Serialize(xmlWriter, _Kanal);

        xmlWriter.Flush();
        xmlWriter.Close();
        xmlWriter = null;
        Trace.WriteLine(string.Format("_Datei '{0}' erstellt", Path.GetFileName(_Datei)));
      }
      catch (Exception exp)
      {
        Trace.WriteLine("FEHLER: " + exp.Message);
        MessageBox.Show(exp.Message, "FEHLER");
        if (s != null) s = null;
        if (xmlWriter != null)
        {
          xmlWriter.Close();
          xmlWriter = null;
        }
      }
    }
    /// <summary>
    /// Erzeugt den Master-Kanal und speichert ihn im Verzeichnis des Programms.
    /// </summary>
    private void BuildMaster()
    {
      string _Base = "Master";
      string _Datei = CreateDatei(_Base);
      DMXKanal _Kanal = new DMXKanal();
      // Every template follows the same pattern and differs only in base name and object type.
      _Kanal.KanalName = "DMXKanal" + _Base;
      _Kanal.knxObject.Name = "KNXObjekt" + _Base;
      _Kanal.knxObject.Type = KNXBasics.KNXObjectType.Master;
      Speichern(_Datei, _Kanal);
    }
    /// <summary>
    /// Erzeugt den 8Bit-Wert-DMX-Kanal und speichert ihn im Verzeichnis des Programms.
    /// </summary>
    private void BuildWert()
    {
      string _Base = "8Bit";
      string _Datei = CreateDatei(_Base);
      DMXKanal _Kanal = new DMXKanal();
      _Kanal.KanalName = "DMXKanal" + _Base;
      _Kanal.knxObject.Name = "KNXObjekt" + _Base;
      _Kanal.knxObject.Type = KNXBasics.KNXObjectType.Wert;
      Speichern(_Datei, _Kanal);
    }
    /// <summary>
    /// Erzeugt den 4Bit-Dimm-DMX-Kanal und speichert ihn im Verzeichnis des Programms.
    /// </summary>
    private void BuildDimmer()
    {
      string _Base = "4Bit";
      string _Datei = CreateDatei(_Base);
      DMXKanal _Kanal = new DMXKanal();
      _Kanal.KanalName = "DMXKanal" + _Base;
      _Kanal.knxObject.Name = "KNXObjekt" + _Base;
      _Kanal.knxObject.Type = KNXBasics.KNXObjectType.Dimmer;
      Speichern(_Datei, _Kanal);
    }
    /// <summary>
    /// Erzeugt den 1Bit-Schalter-DMX-Kanal und speichert ihn im Verzeichnis des Programms.
    /// </summary>
    private void BuildSchalter()
    {
      string _Base = "1Bit";
      string _Datei = CreateDatei(_Base);
      DMXKanal _Kanal = new DMXKanal();
      _Kanal.KanalName = "DMXKanal" + _Base;
      _Kanal.knxObject.Name = "KNXObjekt" + _Base;
      _Kanal.knxObject.Type = KNXBasics.KNXObjectType.Schalter;
      Speichern(_Datei, _Kanal);
    }
  }
}
