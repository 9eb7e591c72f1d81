/*
 * Loads one language file and translates plain texts and Windows Forms control captions from it.
 * The file is XML with a fixed root element and is stored as <name>.lan in a chosen directory.
 * Free texts live under the texts region: an element whose input attribute matches gives back its
 * output attribute. Control captions live under the objects region, keyed by form and control
 * name, and take the text attribute. With BuildUnknownStrings on, a missing entry is appended to
 * the in-memory document, optionally after a dialog, and WroteUnknownStrings is set. Save writes
 * the document back, and Load saves pending entries before switching files. Until Load has run,
 * every lookup returns the no-language marker.
 */
namespace DMXGateway2.ALBEZO.Sprache
{
  using System;
  using System.Collections;
  using System.Data;
  using System.IO;
  using System.Windows.Forms;
  using System.Xml;

  using ProfileInfo;

  public class DMX2Sprache
  {
    /// <summary>
    /// Written as the version attribute of each file Create produces; Load does not read it back.
    /// </summary>
    private const string constVersion = "1.1.2";

    /// <summary>
    /// Appended to each language name to form the file name; Sprachen compares it case-sensitively
    /// with file extensions.
    /// </summary>
    private const string constExtDefault = ".lan";

    /// <summary>
    /// Name of the document element. Load throws if a file lacks it, Sprachen skips such files, and
    /// every lookup path starts with it.
    /// </summary>
    private const string constXmlRoot = "DMXGateway2.ALBEZO.Sprache.DMX2Sprache";
    /// <summary>
    /// Child of the root holding free-text entries matched through input and output attributes.
    /// </summary>
    private const string constRegionTexts = "texts";
    /// <summary>
    /// Child of the root holding control captions, nested as a form element and then a control
    /// element with a text attribute.
    /// </summary>
    private const string constRegionObjects = "objects";

    private const string constTxtVersion = "version";
    private const string constTxtEnglish = "english";
    private const string constTxtNative = "native";
    private const string constTxtKey = "key";
    private const string constTxtText = "text";
    private const string constTxtHint = "hint";
    private const string constTxtInput = "input";
    private const string constTxtOutput = "output";
    private const string constTxtKommentar = "info";
    private const string constTxtId = "id";
    private const string constTxtLCID = "lcid";
    private const string constTxtANSI = "ansi";
    private const string constTxtOEM = "oem";
    private const string constTxtDeutsch = "deutsch";

    /// <summary>
    /// Returned by both translate methods while no language document has been loaded.
    /// </summary>
    private const string constErrorNoLanguage = "!NO LANGUAGE!";
    /// <summary>
    /// Returned when no entry matches and BuildUnknownStrings is off.
    /// </summary>
    private const string constErrorNoText = "!NO TEXT!";
    /// <summary>
    /// Returned when a control's element exists but carries no text attribute; no entry is added in
    /// that case.
    /// </summary>
    private const string constErrorNoAttribut = "!NO ATTRIBUT!";
    /// <summary>
    /// Prefixed to the default text of newly built entries, so a caption built without a dialog
    /// reads, for example, "!X!buttonOK".
    /// </summary>
    private const string constXXX = "!X!";

    /// <summary>
    /// Directory holding the .lan files; fixed in Init and used by Load, Save, Create and Sprachen.
    /// </summary>
    private string m_sDir;
    private bool m_fBuildUnknownStrings;
    /// <summary>
    /// Set when an entry is appended to the document; Load checks it so those entries are saved
    /// before the document is replaced. Save itself leaves it set.
    /// </summary>
    private bool m_fWroteUnknownStrings;
    /// <summary>
    /// Decides whether the new-text and new-language dialogs are shown; without it, their preset
    /// values are written unchanged.
    /// </summary>
    private bool m_fAskForUnknownStrings;
    /// <summary>
    /// Read only by the public TranslateObject, to report objects of types it does not handle.
    /// </summary>
    private bool m_fShowUnknownClasses;

    /// <summary>
    /// Current language file in memory; null until the first Load, so every lookup returns the
    /// no-language marker before that.
    /// </summary>
    private XmlDocument m_xdTexte;

    /// <summary>
    /// Metadata read from root attributes on Load. Each one is emptied at the start of Load, so an
    /// attribute missing from the file stays empty instead of keeping the previous language's
    /// value.
    /// </summary>
    private string m_sSpracheNative;
    private string m_sSpracheEnglish;
    private string m_sSpracheKey;
    private string m_sLocalId;
    private string m_sCodepageANSI;
    private string m_sCodepageOEM;
    /// <summary>
    /// File name without directory or extension. It is set only after a file was read and its root
    /// found; Save writes nothing while it is empty.
    /// </summary>
    private string m_sSpracheDatei;

    public string DateiName { get { return m_sSpracheDatei; } }
    public string LCID { get { return m_sLocalId; } }
    public string ANSI { get { return m_sCodepageANSI; } }
    public string OEM { get { return m_sCodepageOEM; } }
    public string LanguageKey { get { return m_sSpracheKey; } }
    public string NameNative { get { return m_sSpracheNative; } }
    public string NameEnglish { get { return m_sSpracheEnglish; } }

    public bool BuildUnknownStrings { get { return m_fBuildUnknownStrings; } set { m_fBuildUnknownStrings = value; } }
    public bool AskForUnknownStrings { get { return m_fAskForUnknownStrings; } set { m_fAskForUnknownStrings = value; } }
    public bool WroteUnknownStrings { get { return m_fWroteUnknownStrings; } }
    public bool ShowUnknownClasses { get { return m_fShowUnknownClasses; } set { m_fShowUnknownClasses = value; } }

    /// <summary>
    /// Uses the directory of the running executable for language files.
    /// </summary>
    public DMX2Sprache()
    {
      Init("");
    }

    public DMX2Sprache(string _Dir)
    {
      Init(_Dir);
    }

    /// <summary>
    /// Resets the flags and placeholder names and picks the file directory. An empty argument falls
    /// back to the executable's folder, while null throws at the Length check.
    /// </summary>
    private void Init(string _sDir)
    {
      m_xdTexte = null;
      m_fBuildUnknownStrings = false;
      m_fWroteUnknownStrings = false;
      m_fAskForUnknownStrings = false;
      m_fShowUnknownClasses = false;

      m_sSpracheNative = "??? (???)";
      m_sSpracheEnglish = "??? (???)";
      m_sSpracheKey = "??-??";

      m_sSpracheDatei = "";

      if (_sDir.Length == 0)
      {
        m_sDir = Path.GetDirectoryName(Application.ExecutablePath);
      }
      else
      {
        m_sDir = _sDir;
      }
    }

    /// <summary>
    /// Splits an XPath into parent path and last segment. For example, "/a/b/c" splits into "",
    /// "a", "b" and "c", giving parent "/a/b" and name "c".
    /// </summary>
    private void SplitPathToParent(string _sPath, ref string _sParentPath, ref string _sParentName)
    {
      _sParentPath = "";
      _sParentName = "";

      string[] SubPath = _sPath.Split('/');
      int Cnt = SubPath.Length;
      // Index 0 is skipped because the leading slash leaves an empty first element; the last
      // element is the name, not part of the parent.
      for (int i = 1; i < Cnt - 1; i++)
      {
        _sParentPath = _sParentPath + "/" + SubPath[i];
      }
      _sParentName = SubPath[Cnt - 1];
    }

    /// <summary>
    /// Returns the node at an XPath and creates each missing level. It recurses on the parent path
    /// until an existing node is found, then appends one element per level on the way back. For
    /// example, with only /a/b present, /a/b/c/d first creates c under b, then d under c.
    /// </summary>
    private XmlNode SelectOrCreateSingleNode(string _sPath)
    {
      XmlNode node = m_xdTexte.SelectSingleNode(_sPath);
      if (node != null)
      {
        return node;
      }

      // Ends the upward recursion once the path has been shortened to nothing.
      if (_sPath == "")
      {
        return null;
      }

      // eine Ebene aufwärts
      string sSubPath = "";

      string[] SubPath = _sPath.Split('/');
      int Cnt = SubPath.Length;
      for (int i = 1; i < Cnt - 1; i++)
      {
        sSubPath = sSubPath + "/" + SubPath[i];
      }

      // zugehörigen Knoten suchen oder anlegen wenn es ihn nicht gibt
      XmlNode nodeParent = SelectOrCreateSingleNode(sSubPath);

      // Node anlegen und an den Parent anhängen
      XmlElement child = m_xdTexte.CreateElement(SubPath[Cnt - 1]);
      nodeParent.AppendChild(child);

      // jetzt noch einmal den gesuchten Knoten liefern
      return m_xdTexte.SelectSingleNode(_sPath);
    }

    /// <summary>
    /// Replaces every occurrence by splicing in _sReplace and searching again from the start.
    /// Exactly one character is cut each time, so _c must be a single character. _sReplace must not
    /// contain it, or the loop never ends.
    /// </summary>
    private void GgfReplaceCharakter(ref string _sData, string _c, string _sReplace)
    {
      for (int i = _sData.IndexOf(_c); i != (-1); i = _sData.IndexOf(_c))
      {
        _sData = _sData.Substring(0, i) + _sReplace + _sData.Substring(i + 1);
      }
    }

    private void GgfReplaceCharakters(ref string _sData)
    {
      // Only spaces are encoded; for example, "Button 1" becomes "Button%201".
      GgfReplaceCharakter(ref _sData, " ", "%20");
    }

    /// <summary>
    /// Builds an absolute XPath under the root and the given main region. For example, ("objects",
    /// "FormMain/button OK") gives the root path followed by /objects/FormMain/button%20OK. An
    /// empty or "/" region yields the region node itself, and empty segments from doubled or
    /// leading slashes are dropped.
    /// </summary>
    private string XmlPathFromRegion(string _sMainRegion, string _sRegion)
    {
      string sPathId = "/" + constXmlRoot + "/" + _sMainRegion;

      if (_sRegion == "")
      {
        return sPathId;
      }

      if (_sRegion == "/")
      {
        return sPathId;
      }

      GgfReplaceCharakters(ref _sRegion);

      string[] Regionen = _sRegion.Split('/');

      foreach (string sRegion in Regionen)
      {
        if (sRegion != "")
        {
          sPathId = sPathId + "/" + sRegion;
        }
      }

      return sPathId;
    }

    /// <summary>
    /// Looks up a control caption at the path built from _sRegion under the objects region. An
    /// existing element yields its text attribute. A missing one returns the no-text marker, or,
    /// with BuildUnknownStrings, is appended with id, text and info attributes taken from the
    /// dialog, and the document is marked as changed.
    /// </summary>
    private string TranslateObjectText(string _sRegion, string _sObjectName)
    {
      string sOutput = constErrorNoText;

      if (m_xdTexte == null)
      {
        return constErrorNoLanguage;
      }

      bool fFound = false;

      string sXmlPath = XmlPathFromRegion(constRegionObjects, _sRegion);

      string sParentPath = "";
      string sParentName = "";
      SplitPathToParent(sXmlPath, ref sParentPath, ref sParentName);

      XmlNode nodeTextlist = m_xdTexte.SelectSingleNode(sXmlPath);

      // An existing element never leads to a new entry: it returns its text attribute, or the
      // no-attribute marker if it has none.
      if (nodeTextlist != null)
      {
        foreach (XmlAttribute attribute in nodeTextlist.Attributes)
        {
          if (attribute.Name == constTxtText)
          {
            fFound = true;
            sOutput = attribute.Value;
            return sOutput;
          }
        }
        if (!fFound)
        {
          sOutput = constErrorNoAttribut;
          return sOutput;
        }
      }
      if (!fFound)
      {
        if (m_fBuildUnknownStrings)
        {
          FormSpracheTextNeu formSpracheInput = new FormSpracheTextNeu();
          // The dialog shows the parent path with the element name in brackets, ending for example
          // in /objects/FormMain[buttonOK].
          formSpracheInput.Pfad = sParentPath + "[" + sParentName + "]";
          formSpracheInput.Kommentar = "";
          formSpracheInput.ID = "0";
          formSpracheInput.LCID = m_sLocalId;
          formSpracheInput.ANSI = m_sCodepageANSI;
          formSpracheInput.OEM = m_sCodepageOEM;
          formSpracheInput.English = m_sSpracheEnglish;
          formSpracheInput.Native = m_sSpracheNative;

          formSpracheInput.Info = constXXX + sParentName;

          // Without the dialog, the preset values are stored, so the caption becomes "!X!" plus
          // the element name.
          if (m_fAskForUnknownStrings)
          {
            formSpracheInput.ShowDialog();
          }

          // Creates the form element and any other missing ancestors before the control element is
          // added under it.
          XmlNode nodeParent = SelectOrCreateSingleNode(sParentPath);

          XmlElement elementText = m_xdTexte.CreateElement(sParentName);
          nodeParent.AppendChild(elementText);

          XmlAttribute attributeId = elementText.SetAttributeNode(constTxtId, "");
          attributeId.Value = formSpracheInput.ID;

          XmlAttribute attributeText = elementText.SetAttributeNode(constTxtText, "");
          attributeText.Value = formSpracheInput.Info;

          XmlAttribute attributeComment = elementText.SetAttributeNode(constTxtKommentar, "");
          attributeComment.Value = formSpracheInput.Kommentar;

          // The caller gets the stored text, so the control shows the new entry's value at once.
          sOutput = attributeText.Value;

          m_fWroteUnknownStrings = true;
        }
      }
      return sOutput;
    }

    /// <summary>
    /// Looks the button up under "FormName/ButtonName"; for example, form FormMain and button
    /// buttonOK map to the objects path ending in FormMain/buttonOK. The overloads below use the
    /// same scheme.
    /// </summary>
    private void TranslateObject(Form _formParent, System.Windows.Forms.Button _button)
    {
      string sObjectName = _formParent.Name + "/" + _button.Name;
      _button.Text = TranslateObjectText(sObjectName, "Text");
    }

    private void TranslateObject(Form _formParent, System.Windows.Forms.GroupBox _GroupBox)
    {
      string sObjectName = _formParent.Name + "/" + _GroupBox.Name;
      _GroupBox.Text = TranslateObjectText(sObjectName, "Text");
    }

    private void TranslateObject(Form _formParent, System.Windows.Forms.Label _label)
    {
      string sObjectName = _formParent.Name + "/" + _label.Name;
      _label.Text = TranslateObjectText(sObjectName, "Text");
    }

    /// <summary>
    /// Finds a menu item's name by reflection. It scans the form type's non-public instance and
    /// static fields and returns the name of the first field whose value is this same object,
    /// compared by reference. It returns an empty string if no such field exists.
    /// </summary>
    private string GetMenuItemName(Form _formParent, MenuItem _menuitem)
    {
      System.Reflection.FieldInfo[] fi = _formParent.GetType().GetFields(
                                       System.Reflection.BindingFlags.NonPublic |
                                       System.Reflection.BindingFlags.Instance |
                                       System.Reflection.BindingFlags.Static);

      foreach (System.Reflection.FieldInfo field in fi)
      {
        if (field.GetValue(_formParent) == _menuitem)
        {
          return field.Name;
        }
      }
      return "";
    }

    private void TranslateObject(Form _formParent, MenuItem _menuitem)
    {
      string sObjectName = GetMenuItemName(_formParent, _menuitem);

      // Items not held in a field of the form are left untranslated.
      if (sObjectName == "")
      {
        return;
      }

      sObjectName = _formParent.Name + "/" + sObjectName;
      _menuitem.Text = TranslateObjectText(sObjectName, "Text");
    }

    private void TranslateObject(Form _formParent, ToolStripButton _button)
    {
      string sObjectName = _formParent.Name + "/" + _button.Name;
      _button.Text = TranslateObjectText(sObjectName, "Text");
    }

    private void TranslateObject(Form _formParent, CheckBox _CheckBox)
    {
      string sObjectName = _formParent.Name + "/" + _CheckBox.Name;
      _CheckBox.Text = TranslateObjectText(sObjectName, "Text");
    }

    private void TranslateObject(Form _formParent, RadioButton _RadioButton)
    {
      string sObjectName = _formParent.Name + "/" + _RadioButton.Name;
      _RadioButton.Text = TranslateObjectText(sObjectName, "Text");
    }

    /// <summary>
    /// ToolStrip items carry their own Name, so no reflection is needed here.
    /// </summary>
    private void TranslateObject(Form _formParent, ToolStripMenuItem _menuitem)
    {
      string sObjectName = _menuitem.Name;

      sObjectName = _formParent.Name + "/" + sObjectName;
      _menuitem.Text = TranslateObjectText(sObjectName, "Text");
    }

    private void TranslateObject(Form _formParent, ToolStripStatusLabel _item)
    {
      string sObjectName = _item.Name;

      sObjectName = _formParent.Name + "/" + sObjectName;
      _item.Text = TranslateObjectText(sObjectName, "Text");
    }

    private void TranslateObject(Form _formParent, MainMenu _mainmenu)
    {
      // every item is handled explicitly from the methode above
    }

    private void TranslateObject(Form _formParent, MenuStrip _menustrip)
    {
      // every item is handled explicitly from the methode above
    }

    /// <summary>
    /// Loads the German file, which is also the default Load uses for an empty name.
    /// </summary>
    public void Load()
    {
      Load(constTxtDeutsch);
    }

    /// <summary>
    /// Switches to the language file in m_sDir, creating it first if it is missing and
    /// BuildUnknownStrings is on, and copies the root attributes into the metadata fields. It
    /// throws if the file is missing and building is off, or if the file has no root element.
    /// </summary>
    public void Load(string _sFileName)
    {
      // Must run before the fields are reset: m_sSpracheDatei still names the previous file here,
      // so pending entries go there and not into the new one.
      if (m_fWroteUnknownStrings)
      {
        Save();
      }

      m_xdTexte = null;

      m_xdTexte = new XmlDocument();
      // With no resolver, external DTDs or entities referenced by a file are not fetched while
      // loading.
      m_xdTexte.XmlResolver = null;

      m_fWroteUnknownStrings = false;
      m_sSpracheNative = "";
      m_sSpracheEnglish = "";
      m_sSpracheKey = "";
      m_sSpracheDatei = "";
      m_sLocalId = "";
      m_sCodepageANSI = "";
      m_sCodepageOEM = "";

      if (_sFileName.Length == 0)
      {
        _sFileName = constTxtDeutsch;
      }

      // For example, the name "english" gives m_sDir, the directory separator, then english.lan.
      string sDatei = m_sDir + Path.DirectorySeparatorChar + _sFileName + constExtDefault;

      if (!File.Exists(sDatei))
      {
        if (m_fBuildUnknownStrings)
        {
          FormSpracheNeu formSpracheNeu = new FormSpracheNeu();

          // The German file is created with fixed values and no dialog. Any other language gets
          // placeholders, which are shown for editing only when AskForUnknownStrings is set.
          if (_sFileName == constTxtDeutsch)
          {
            // Wenn wir die Hoamat-Datei(constTxtDeutsch) anlegen müssen, dann haben wir kaum andere Chance, sonst zu tun
            formSpracheNeu.Key = "de-DE";
            formSpracheNeu.Native = "Deutsch (Deutschland)";
            formSpracheNeu.English = "German (Germany)";
            formSpracheNeu.LCID = "0407";
            formSpracheNeu.ANSI = "1252";
            formSpracheNeu.OEM = "850";
          }
          else
          {
            formSpracheNeu.Key = "??-??";
            formSpracheNeu.Native = _sFileName;
            formSpracheNeu.English = _sFileName;
            formSpracheNeu.LCID = "????";
            formSpracheNeu.ANSI = "????";
            formSpracheNeu.OEM = "???";

            if (m_fAskForUnknownStrings)
            {
              formSpracheNeu.ShowDialog();
            }
          }

          // Create writes the skeleton to disk, and the code below then reads it like any existing
          // file.
          Create(_sFileName, formSpracheNeu.Key, formSpracheNeu.English, formSpracheNeu.Native, formSpracheNeu.LCID, formSpracheNeu.ANSI, formSpracheNeu.OEM);
        }
        else
        {
          throw new Exception("_Datei '" + sDatei + "' existiert nicht!");
        }
      }

      using (StreamReader stream = new StreamReader(sDatei))
      {
        m_xdTexte.Load(stream);
        XmlNode NodeRoot = m_xdTexte.SelectSingleNode(constXmlRoot);
        if (NodeRoot == null)
        {
          throw new Exception("no xmlRoot '" + constXmlRoot + "'");
        }
        // Attributes other than the six metadata names, including version, are ignored.
        foreach (XmlAttribute Attribut in NodeRoot.Attributes)
        {
          if (Attribut.Name == constTxtNative)
          {
            m_sSpracheNative = Attribut.Value;
          }
          if (Attribut.Name == constTxtEnglish)
          {
            m_sSpracheEnglish = Attribut.Value;
          }
          if (Attribut.Name == constTxtKey)
          {
            m_sSpracheKey = Attribut.Value;
          }
          if (Attribut.Name == constTxtLCID)
          {
            m_sLocalId = Attribut.Value;
          }
          if (Attribut.Name == constTxtANSI)
          {
            m_sCodepageANSI = Attribut.Value;
          }
          if (Attribut.Name == constTxtOEM)
          {
            m_sCodepageOEM = Attribut.Value;
          }
        }
        // Recorded last, so a failed load leaves Save with nothing to write.
        m_sSpracheDatei = _sFileName;
      }
    }

    /// <summary>
    /// Overwrites the current file with the whole in-memory document, including any appended
    /// entries. Does nothing while no file has been read successfully.
    /// </summary>
    public void Save()
    {
      if (m_xdTexte == null)
      {
        return;
      }

      if (m_sSpracheDatei == "")
      {
        return;
      }

      string sDatei = m_sDir + Path.DirectorySeparatorChar + m_sSpracheDatei + constExtDefault;

      using (StreamWriter stream = new StreamWriter(sDatei))
      {
        m_xdTexte.Save(stream);
      }
    }

    /// <summary>
    /// Maps each language's native name to its file name without extension, for example "Deutsch
    /// (Deutschland)" to "deutsch". It reads the root of every file in the directory whose
    /// extension is exactly ".lan". Files without the root element are skipped; invalid XML, or two
    /// files with the same native name, make it throw.
    /// </summary>
    public Hashtable Sprachen()
    {
      Hashtable hashSprachen = new Hashtable();

      DirectoryInfo diTexte = new DirectoryInfo(m_sDir);
      FileInfo[] finfoTexte = diTexte.GetFiles();
      foreach (FileInfo finfoTextElement in finfoTexte)
      {
        string sExtension = finfoTextElement.Extension;
        if (sExtension != constExtDefault)
        {
          continue;
        }

        XmlDocument xdSprache = new XmlDocument();
        xdSprache.XmlResolver = null;
        using (StreamReader stream = new StreamReader(finfoTextElement.FullName))
        {
          xdSprache.Load(stream);

          XmlNode XmlRoot = xdSprache.SelectSingleNode(constXmlRoot);
          if (XmlRoot != null)
          {
            foreach (XmlAttribute Attribut in XmlRoot.Attributes)
            {
              if (Attribut.Name == constTxtNative)
              {
                string lang = Path.GetFileNameWithoutExtension(finfoTextElement.FullName);
                hashSprachen.Add(Attribut.Value, lang);
              }
            }
          }
        }
      }
      return hashSprachen;
    }

    /// <summary>
    /// Writes a new, empty language file. The root carries version, key, lcid, ansi, oem, english
    /// and native attributes and holds empty texts and objects elements. An existing file of that
    /// name is overwritten, and the loaded document is not changed.
    /// </summary>
    public void Create(string _sFileName, string _sKey, string _sEnglish, string _sNative, string _sLCID, string _sANSI, string _sOEM)
    {
      XmlDocument xdTexte = new XmlDocument();
      xdTexte.LoadXml("<" + constXmlRoot + "/>");
      XmlElement XmlRoot = xdTexte.DocumentElement;

      XmlAttribute Att;

      Att = XmlRoot.SetAttributeNode(constTxtVersion, "");
      Att.Value = constVersion;

      Att = XmlRoot.SetAttributeNode(constTxtKey, "");
      Att.Value = _sKey;

      Att = XmlRoot.SetAttributeNode(constTxtLCID, "");
      Att.Value = _sLCID;

      Att = XmlRoot.SetAttributeNode(constTxtANSI, "");
      Att.Value = _sANSI;

      Att = XmlRoot.SetAttributeNode(constTxtOEM, "");
      Att.Value = _sOEM;

      Att = XmlRoot.SetAttributeNode(constTxtEnglish, "");
      Att.Value = _sEnglish;

      Att = XmlRoot.SetAttributeNode(constTxtNative, "");
      Att.Value = _sNative;

      XmlElement childTexts = xdTexte.CreateElement(constRegionTexts);
      XmlRoot.AppendChild(childTexts);

      XmlElement childObjects = xdTexte.CreateElement(constRegionObjects);
      XmlRoot.AppendChild(childObjects);

      // ****************************************

      string sDatei = m_sDir + Path.DirectorySeparatorChar + _sFileName + constExtDefault;

      using (StreamWriter stream = new StreamWriter(sDatei))
      {
        xdTexte.Save(stream);
      }
    }

    /// <summary>
    /// Translates a text without a region, which resolves to the default text list.
    /// </summary>
    public string TranslateText(string _sText)
    {
      return TranslateText("", _sText);
    }

    /// <summary>
    /// translate a text with replacing it through the value of the own xml
    /// </summary>
    /// <param name="_sText">string to translate</param>
    /// <returns>translated string</returns> 
    public string TranslateText(string _sRegion, string _sText)
    {
      // Looks among all elements at the region's path for one whose input attribute equals _sText
      // exactly, and returns its output attribute. A miss returns the no-text marker. With
      // BuildUnknownStrings, a miss instead appends a new element with id, input, output and info
      // attributes and returns its output.
      string sOutput = constErrorNoText;

      if (m_xdTexte == null)
      {
        return constErrorNoLanguage;
      }

      bool fFound = false;

      // An empty region becomes "text", so entries without a region live in elements named text
      // under the texts region.
      if (_sRegion == "")
      {
        _sRegion = constTxtText;
      }

      string sXmlPath = XmlPathFromRegion(constRegionTexts, _sRegion);

      string sParentPath = "";
      string sParentName = "";
      SplitPathToParent(sXmlPath, ref sParentPath, ref sParentName);

      XmlNodeList nodeTextlist = m_xdTexte.SelectNodes(sXmlPath);

      foreach (XmlNode nodeText in nodeTextlist)
      {
        foreach (XmlAttribute attribute in nodeText.Attributes)
        {
          if (attribute.Name == constTxtInput)
          {
            if (attribute.Value == _sText)
            {
              fFound = true;
            }
          }

          if (attribute.Name == constTxtOutput)
          {
            sOutput = attribute.Value;
          }
        }

        if (fFound)
        {
          break;
        }
      }

      // Resets the result because output values of non-matching elements were recorded during the
      // search.
      if (!fFound)
      {
        sOutput = constErrorNoText;
        if (m_fBuildUnknownStrings)
        {
          FormSpracheTextNeu formSpracheInput = new FormSpracheTextNeu();
          // The dialog shows the full path with the searched text in brackets.
          formSpracheInput.Pfad = sXmlPath + "[" + _sText + "]";
          formSpracheInput.Kommentar = "";
          formSpracheInput.ID = "0";
          formSpracheInput.Info = constXXX + _sText;
          formSpracheInput.LCID = m_sLocalId;
          formSpracheInput.ANSI = m_sCodepageANSI;
          formSpracheInput.OEM = m_sCodepageOEM;
          formSpracheInput.English = m_sSpracheEnglish;
          formSpracheInput.Native = m_sSpracheNative;
          if (m_fAskForUnknownStrings)
          {
            formSpracheInput.ShowDialog();
          }

          // The new element gets the same name as the path's last segment, so it sits beside the
          // existing entries and is found by the next lookup for this text.
          XmlNode nodeParent = SelectOrCreateSingleNode(sParentPath);

          // ****************************************

          XmlElement elementChild = m_xdTexte.CreateElement(sParentName);
          nodeParent.AppendChild(elementChild);

          // ****************************************

          XmlAttribute attribute = elementChild.SetAttributeNode(constTxtId, "");
          attribute.Value = formSpracheInput.ID;

          // ****************************************

          attribute = elementChild.SetAttributeNode(constTxtInput, "");
          attribute.Value = _sText;

          // ****************************************

          attribute = elementChild.SetAttributeNode(constTxtOutput, "");
          attribute.Value = formSpracheInput.Info;

          // ****************************************

          attribute = elementChild.SetAttributeNode(constTxtKommentar, "");
          attribute.Value = formSpracheInput.Kommentar;

          // Returns the stored output, which is "!X!" plus the text unless the dialog changed it.
          sOutput = formSpracheInput.Info;
          
          m_fWroteUnknownStrings = true;
        }
      }
      return sOutput;
    }

    /// <summary>
    /// Entry point for a form's controls: dispatches on runtime type to the private overloads,
    /// which set the caption from the objects region. MainMenu and MenuStrip are accepted but do
    /// nothing, so their items must be passed one by one. A null object matches no type and is
    /// ignored.
    /// </summary>
    public void TranslateObject(Form _form, object _Object)
    {
      bool fObjectKnown = false;

      if (_Object is System.Windows.Forms.Button)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as Button);
      }
      if (_Object is System.Windows.Forms.Label)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as System.Windows.Forms.Label);
      }
      if (_Object is System.Windows.Forms.GroupBox)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as System.Windows.Forms.GroupBox);
      }
      if (_Object is System.Windows.Forms.MainMenu)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as System.Windows.Forms.MainMenu);
      }
      if (_Object is System.Windows.Forms.MenuStrip)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as System.Windows.Forms.MenuStrip);
      }
      if (_Object is System.Windows.Forms.MenuItem)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as MenuItem);
      }
      if (_Object is System.Windows.Forms.ToolStripMenuItem)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as ToolStripMenuItem);
      }
      if (_Object is System.Windows.Forms.ToolStripStatusLabel)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as ToolStripStatusLabel);
      }
      if (_Object is System.Windows.Forms.ToolStripButton)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as ToolStripButton);
      }
      if (_Object is System.Windows.Forms.CheckBox)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as System.Windows.Forms.CheckBox);
      }
      if (_Object is System.Windows.Forms.RadioButton)
      {
        fObjectKnown = true;
        TranslateObject(_form, _Object as System.Windows.Forms.RadioButton);
      }
      // Only with ShowUnknownClasses: an object matching none of the types above gets a message
      // box naming its type, unless its type is one of those listed below.
      if (m_fShowUnknownClasses && !fObjectKnown && _Object != null)
      {
        bool fStringObjectsOnly = true;

        if (_Object is DMX2Sprache)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is ProfileInfo4)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.ComponentModel.Container)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Diagnostics.Process)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.IO.Ports.SerialPort)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Drawing.Point)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Drawing.Icon)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Drawing.Color)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.Timer)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.StatusStrip)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.TextBox)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.ComboBox)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.PictureBox)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.RichTextBox)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.Panel)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.SaveFileDialog)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.ToolStripSeparator)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.OpenFileDialog)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is System.Windows.Forms.PrintDialog)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is bool)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is UInt16)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is UInt32)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is UInt64)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is Int16)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is Int32)
        {
          fStringObjectsOnly = false;

        }
        if (_Object is Int64)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is Byte)
        {
          fStringObjectsOnly = false;
        }
        if (_Object is string)
        {
          fStringObjectsOnly = false;
        }
        // These types are matched by their full type name string instead of an is test.
        if (_Object.GetType().ToString() == "System.Windows.Forms.Control+ControlNativeWindow")
        {
          fStringObjectsOnly = false;
        }
        if (_Object.GetType().ToString() == "System.Drawing.Bitmap")
        {
          fStringObjectsOnly = false;
        }
        if (_Object.GetType().ToString() == "System.Collections.ArrayList")
        {
          fStringObjectsOnly = false;
        }
        if (fStringObjectsOnly)
        {
          MessageBox.Show("'" + _Object.GetType().ToString() + "' not implemented!", "DMX2Sprache.cs");
        }
      }
    }
  }
}
