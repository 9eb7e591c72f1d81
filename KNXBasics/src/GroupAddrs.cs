/***********************************************************************
 * Klasse zum Verwalten einer KNX-Gruppenadresse / Untergruppe
 * 
 **********************************************************************/
using System;
using System.Collections.Generic;

using System.Diagnostics;

using System.Windows.Forms;

namespace KNXBasics
{
    /// <summary>
    /// Klasse für die KNXGruppenadr in SubGroups
    /// </summary>
    public class GroupAddrs
    {
        /// <summary>
        /// wird bei der Initialisierung benutzt, wenn kein Name angegeben ist
        /// </summary>
        public static readonly string DefaultGroupName = "???";

        #region Variablen

        /// <summary>
        /// Selects whether addresses are shown with two levels (main/sub) or three levels
        /// (main/middle/sub).
        /// </summary>
        private bool m_Is2Stufig;
        /// <summary>
        /// Anzeige ist 2 stufig oder 3 stufig
        /// </summary>
        public bool Is2Stufig
        {
            get { return m_Is2Stufig; }
            set 
            {
                // The event fires only on a real change. Setting the same value again does not
                // notify the display.
                if (m_Is2Stufig != value)
                {
                    m_Is2Stufig = value;
                    ggfEventChangeAnzeige(m_Is2Stufig); 
                }
            }
        }

        #endregion

        #region Listen

        /// <summary>
        /// Haupt-Gruppe-Liste 
        /// </summary>
        public List<MainGroup> liMainGroup;

        /// <summary>
        /// Mittel-Gruppe-Liste 
        /// </summary>
        public List<MiddleGroup> liMiddleGroup;
        
        /// <summary>
        /// Unter-Gruppe-Liste  
        /// </summary>
        public List<SubGroup> liSubGroup;

        #endregion

        #region Konstruktoren

        public GroupAddrs()
        {
            // init 
            liMainGroup = new List<MainGroup>();
            liMiddleGroup = new List<MiddleGroup>();
            liSubGroup = new List<SubGroup>();
            
            // alles löschen
            Clear();

        }

        /// <summary>
        /// löschen
        /// </summary>
        public void Clear()
        {
            // Clear runs in the constructor, before any handler can be attached, so the reset
            // raises no event there. On a later Clear it notifies the display if the view was
            // two-level.
            Is2Stufig = false;

            liMainGroup.Clear();
            liMiddleGroup.Clear();
            liSubGroup.Clear();
        }
        #endregion

        #region Methoden

        #region prüfen, ob Gruppe vorhanden ist

        /// <summary>
        /// prüft, ob eine Haupt-Gruppe mit diesem Wert vorhanden ist
        /// </summary>
        /// <param name="_Value">der Wert, welcher zu suchen ist</param>
        /// <returns></returns>
        private bool IsMaingroup(ushort _Value)
        {
            foreach (MainGroup main in liMainGroup)
            {
                if (main.Value == _Value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// prüft, ob eine Mittel-Gruppe mit diesem Wert vorhanden ist
        /// </summary>
        /// <param name="_Value">der Wert, welcher zu suchen ist</param>
        /// <returns></returns>
        private bool IsMiddlegroup(ushort _Value)
        {
            foreach (MiddleGroup middle in liMiddleGroup)
            {
                if (middle.Value == _Value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// prüft, ob eine Mittel-Gruppe mit diesen Werten vorhanden ist
        /// </summary>
        /// <param name="_uMain">der Wert der Hauptgruppe, welche zu suchen ist</param>
        /// <param name="_uMiddle">der Wert der Mittelgruppe, welche zu suchen ist</param>
        /// <returns></returns>
        private bool IsMiddlegroup(ushort _uMain, ushort _uMiddle)
        {
            ushort _value = BuildMiddlegroupValue(_uMain, _uMiddle);

            foreach (MiddleGroup middle in liMiddleGroup)
            {
                if (middle.Value == _value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// prüft, ob eine Unter-Gruppe mit diesem Wert vorhanden ist
        /// </summary>
        /// <param name="_Value">der Wert, welcher zu suchen ist</param>
        /// <returns></returns>
        private bool IsSubgroup(ushort _Value)
        {
            foreach (SubGroup sub in liSubGroup)
            {
                if (sub.Value == _Value)
                    return true;
            }
            return false;
        }
        #endregion

        #region GA-Wert von Haupt/Mittel/Unter bilden / zerlegen / mergen

        #region bilden
        /// <summary>
        /// bilden des Gruppenadr-Wert aus einer Haupt-Gruppenadr
        /// </summary>
        /// <param name="uMain"></param>
        /// 
        /// <returns></returns>
        public static ushort BuildMaingroupValue(ushort uMain)
        {
            // Main occupies bits 11–14. Bits shifted beyond the mask are dropped, so main 16
            // yields 0x0000, the same as main 0. Example: main 3 gives 0x1800.
            ushort maskMain = (ushort)0x7800;

            ushort value = (ushort) ((uMain << 11) & maskMain);

            return value;
        }

        
        /// <summary>
        /// bilden des Gruppenadr-Wert aus zwei Gruppenadr-Teilen
        /// </summary>
        /// <param name="uMain"></param>
        /// <param name="uMiddle"></param>
        /// <returns></returns>
        public static ushort BuildMiddlegroupValue(ushort uMain, ushort uMiddle)
        {
            ushort maskMiddle = (ushort)0x7F00;
            ushort maskMain = (ushort)0x7800;

            // Main bits 11–14 plus middle bits from 8 up, with the sub part left at zero. This
            // zero-sub value is how middle groups are stored. Example: 1/2 gives 0x0800 + 0x0200 =
            // 0x0A00.
            ushort value = (ushort) (((uMain << 11) & maskMain) + ((uMiddle << 8) & maskMiddle));

            return value;
        }

        /// <summary>
        /// bilden des Gruppenadr-Wert aus drei Gruppenadr-Teilen
        /// </summary>
        /// <param name="uMain"></param>
        /// <param name="uMiddle"></param>
        /// <param name="uSub"></param>
        /// <returns></returns>
        public static ushort BuildSubgroupValue(ushort uMain, ushort uMiddle, ushort uSub)
        {
            ushort maskSub = (ushort)0x7FFF;
            ushort maskMiddle = (ushort)0x7F00;
            ushort maskMain = (ushort)0x7800;

            // Example: 1/2/3 gives 0x0800 + 0x0200 + 0x0003 = 0x0A03. The sub part is only limited
            // by 0x7FFF, so a sub above 255 overlaps the middle bits.
            ushort value = (ushort) (((uMain << 11) & maskMain) + ((uMiddle << 8) & maskMiddle) + (uSub & maskSub));

            return value;
        }


        /// <summary>
        /// bilden des Gruppenadr-Wert aus zwei Gruppenadr-Teilen
        /// </summary>
        /// <param name="uMain">Haupt</param>
        /// <param name="uSub">Sub</param>
        /// <returns></returns>
        public static ushort BuildSubgroupValue(ushort uMain, ushort uSub)
        {
            ushort maskMain = (ushort)0x7800;

            // Two-level form: the sub part is added below the main bits without a mask. Example:
            // 1/300 gives 0x0800 + 0x012C = 0x092C.
            ushort value = (ushort)(((uMain << 11) & maskMain) + uSub);

            return value;
        }
        #endregion

        #region zerlegen
        /// <summary>
        /// trennt aus dem uing einen Gruppenadr-Teil aus
        /// </summary>
        /// <param name="_Value">der Wert, welcher getrennt werden soll</param>
        /// <param name="_Main">der Haupt-Teilwert</param>
        /// <param name="_Middle">der Mittel-Teilwert</param>
        /// <param name="_Sub">der Sub-Teilwert</param>
        public static void SplitSubgroupValue(ushort _Value, out ushort _Main, out ushort _Middle, out ushort _Sub)
        {
            //Hauptgruppen
            _Main = (ushort)(_Value & 0x7800); // Maske = (00 1111 000 00000000’’0x7800)
            // Example: 0x0A03 gives main 0x0800 >> 11 = 1.
            _Main = (ushort)(_Main >> 11);

            //Mittelgruppen
            _Middle = (ushort)(_Value & 0x0700); // Maske = (00 0000 111 00000000’’0x0700)
            // The middle part is read from bits 8–10 only (0x0700). Example: 0x0A03 gives 0x0200
            // >> 8 = 2.
            _Middle = (ushort)(_Middle >> 8);

            //Untergruppen
            _Sub = (ushort)(_Value & 0x00FF); // Maske = (00 0000 000 11111111’’0x00ff)
            _Sub = (ushort)(_Sub >> 0);
        }

        /// <summary>
        /// trennt aus dem uing einen Gruppenadr-Teil aus
        /// </summary>
        /// <param name="_Value">der Wert, welcher getrennt werden soll</param>
        /// <param name="_Main">der Haupt-Teilwert</param>
        /// <param name="_Sub">der Sub-Teilwert</param>
        public static void SplitSubgroupValue(ushort _Value, out ushort _Main, out ushort _Sub)
        {
            //Hauptgruppen
            _Main = (ushort)(_Value & 0x7800); // Maske = (00 1111 000 00000000’’0x7800)
            _Main = (ushort)(_Main >> 11);


            //Untergruppen
            _Sub = (ushort)(_Value & 0x87FF); // Maske = (10 0001 111 11111111’’0x87FF)
            _Sub = (ushort)(_Sub >> 0);
        }
        #endregion

        #region mergen
        /// <summary>
        /// fügt die Gruppenadr-Teile wieder zusammen
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="vMain"></param>
        /// <param name="vMiddle"></param>
        /// <param name="vSub"></param>
        public static void MergeSubgroupValue(out ushort Value, ushort vMain, ushort vMiddle, ushort vSub)
        {
            Value = BuildSubgroupValue(vMain, vMiddle, vSub);
        }

        /// <summary>
        /// fügt die Gruppenadr-Teile wieder zusammen
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="vMain"></param>
        /// <param name="vSub"></param>
        public static void MergeSubgroupValue(out ushort Value, ushort vMain, ushort vSub)
        {
            Value = BuildSubgroupValue(vMain, vSub);
        }
        #endregion

        #endregion

        #region EVENTs

        #region EventHandler

        #region Neuen Tree zeichnen
        public event System.EventHandler<BuildNewTreeArgs> BuildNewTreeEvent;

        private void ggfEventBuildNewTree(object _Group)
        {
            if (BuildNewTreeEvent != null)
            {
                BuildNewTreeEvent(this, new BuildNewTreeArgs(_Group));
            }
        }
        #endregion

        #region Import
        public event System.EventHandler<ImportArgs> ImportEvent;

        private void ggfEventImport(bool _Result)
        {
            if (ImportEvent != null)
            {
                ImportEvent(this, new ImportArgs(_Result));
            }
        }
        #endregion

        #region Gruppen verändert
        public event System.EventHandler<ChangeMainGroupArgs> ChangeMainGroupEvent;

        private void ggfEventMainGroupChanged(MainGroup _Group)
        {
            if (ChangeMainGroupEvent != null)
            {
                ChangeMainGroupEvent(this, new ChangeMainGroupArgs(_Group));
            }
        }

        public event System.EventHandler<ChangeMiddleGroupArgs> ChangeMiddleGroupEvent;

        private void ggfEventMiddleGroupChanged(MiddleGroup _Group)
        {
            if (ChangeMiddleGroupEvent != null)
            {
                ChangeMiddleGroupEvent(this, new ChangeMiddleGroupArgs(_Group));
            }
        }

        public event System.EventHandler<ChangeSubGroupArgs> ChangeSubGroupEvent;

        private void ggfEventSubGroupChanged(SubGroup _Group)
        {
            if (ChangeSubGroupEvent != null)
            {
                ChangeSubGroupEvent(this, new ChangeSubGroupArgs(_Group));
            }
        }

        #endregion

        #region Anzeige verändert
        public event System.EventHandler<ChangeAnzeigeArgs> ChangeAnzeigeEvent;

        private void ggfEventChangeAnzeige(bool _Is2Stufig)
        {
            if (ChangeAnzeigeEvent != null)
            {
                ChangeAnzeigeEvent(this, new ChangeAnzeigeArgs(_Is2Stufig));
            }
        }
        #endregion

        #region Gruppe hinzugefügt
        public event System.EventHandler<AddMaingroupArgs> AddMaingroupEvent;

        private void ggfEventAddMaingroup(MainGroup _Group)
        {
            if (AddMaingroupEvent != null)
            {
                AddMaingroupEvent(this, new AddMaingroupArgs(_Group));
            }
        }

        public event System.EventHandler<AddMiddlegroupArgs> AddMiddlegroupEvent;

        private void ggfEventAddMiddlegroup(MiddleGroup _Group)
        {
            if (AddMiddlegroupEvent != null)
            {
                AddMiddlegroupEvent(this, new AddMiddlegroupArgs(_Group));
            }
        }

        public event System.EventHandler<AddSubgroupArgs> AddSubgroupEvent;

        private void ggfEventAddSubgroup(SubGroup _Group)
        {
            if (AddSubgroupEvent != null)
            {
                AddSubgroupEvent(this, new AddSubgroupArgs(_Group));
            }
        }
        #endregion

        #region Gruppe entfernt
        public event System.EventHandler<RemoveMaingroupArgs> RemoveMaingroupEvent;

        private void ggfEventRemoveMaingroup(MainGroup _Group)
        {
            if (RemoveMaingroupEvent != null)
            {
                RemoveMaingroupEvent(this, new RemoveMaingroupArgs(_Group));
            }
        }

        public event System.EventHandler<RemoveMiddlegroupArgs> RemoveMiddlegroupEvent;

        private void ggfEventRemoveMiddlegroup(MiddleGroup _Group)
        {
            if (RemoveMiddlegroupEvent != null)
            {
                RemoveMiddlegroupEvent(this, new RemoveMiddlegroupArgs(_Group));
            }
        }

        public event System.EventHandler<RemoveSubgroupArgs> RemoveSubgroupEvent;

        private void ggfEventRemoveSubgroup(SubGroup _Group)
        {
            if (RemoveSubgroupEvent != null)
            {
                RemoveSubgroupEvent(this, new RemoveSubgroupArgs(_Group));
            }
        }
        #endregion
        #endregion 

        #endregion

        #region zufügen von Gruppen
        /// <summary>
        /// Haupt-Gruppe zufügen, wenn sie noch nicht vorhanden ist
        /// </summary>
        /// <param name="_Group">die Gruppe die zu ergänzen ist</param>
        public bool Add(MainGroup _Group)
        {
            // Duplicates are detected by address value only. A second group with the same address
            // but a different name is rejected and false is returned.
            bool bResult = this.IsMaingroup(_Group.Value);
            Trace.WriteLine(string.Format("Haupt: {0} {1}",_Group.ToString(), bResult ? "ist vorhanden" : "wird angelegt"));
            if (bResult)
                return false;

            // in die Haupt-Liste hinzufügen
            liMainGroup.Add(_Group);
            // nach der Gruppen-Adr. sortieren
            liMainGroup.Sort();

            // Event auslösen
            ggfEventAddMaingroup(_Group);

            return true;
        }

        /// <summary>
        /// Haupt-Gruppe zufügen, wenn sie noch nicht vorhanden ist
        /// </summary>
        /// <param name="sName">der Name der Gruppe</param>
        /// <param name="uMain">der Wert der Hauptgruppe</param>
        private bool AddMaingroup(string sName, ushort uMain)
        {
            ushort _Value = BuildMaingroupValue(uMain);

            bool bResult = this.IsMaingroup(_Value);
            Trace.WriteLine(string.Format("Haupt: {1}-*-* 0x{2:X4} {0} {3}",
                sName, uMain, _Value ,bResult ? "ist vorhanden" : "wird angelegt"));
            if (bResult)
                return false;

            MainGroup _Group = new MainGroup(sName, _Value);
            
            // in die Haupt-Liste hinzufügen
            liMainGroup.Add(_Group);
            // nach der Gruppen-Adr. sortieren
            liMainGroup.Sort();

            // Event auslösen
            ggfEventAddMaingroup(_Group);

            return true;
        }

        /// <summary>
        /// Mittel-Gruppe zufügen, wenn sie noch nicht vorhanden ist
        /// </summary>
        /// <param name="_Group">die Gruppe die zu ergänzen ist</param>
        public bool Add(MiddleGroup _Group)
        {
            // A middle group is identified by its combined main and middle value, with the sub
            // part zero.
            bool bResult = this.IsMiddlegroup(_Group.Value);
            Trace.WriteLine(string.Format("Mittel: {0} {1}", _Group.ToString(), bResult ? "ist vorhanden" : "wird angelegt"));

            if (bResult)
                return false;

            // in die Mittelgruppe - Liste hinzufügen
            liMiddleGroup.Add(_Group);
            // nach der Gruppen-Adr. sortieren
            liMiddleGroup.Sort();

            ushort vMain, vMiddle, vSub;
            // After the middle group is stored, its main level is split out so that a placeholder
            // main group can be created if none exists.
            SplitSubgroupValue(_Group.Value, out vMain, out vMiddle, out vSub);
            if (!IsMaingroup(vMain))
            {
                AddMaingroup(DefaultGroupName, vMain);
            }

            // Event auslösen
            ggfEventAddMiddlegroup(_Group);

            return true;
        }

        /// <summary>
        /// Mittel-Gruppe zufügen, wenn sie noch nicht vorhanden ist
        /// </summary>
        /// <param name="sName">der Name der Gruppe</param>
        /// <param name="uMain">der Wert der Hauptgruppe</param>
        /// <param name="uMiddle">der Wert der Mittelgruppe</param>
        private bool AddMiddlegroup(string sName, ushort uMain, ushort uMiddle)
        {
            ushort _Value = BuildMiddlegroupValue(uMain, uMiddle);

            bool bResult = this.IsMiddlegroup(_Value);
            Trace.WriteLine(string.Format("Mittel: {1}-{2}-* 0x{3:X4} {0} {4}",
                sName, uMain, uMiddle, _Value, bResult ? "ist vorhanden" : "wird angelegt"));

            if (bResult)
                return false;

            MiddleGroup _Group = new MiddleGroup(sName, _Value);

            // in die Mittelgruppe - Liste hinzufügen
            liMiddleGroup.Add(_Group);
            // nach der Gruppen-Adr. sortieren
            liMiddleGroup.Sort();
            if (!IsMaingroup(uMain))
            {
                AddMaingroup(DefaultGroupName, uMain);
            }
            // Event auslösen
            ggfEventAddMiddlegroup(_Group);
            return true;
        }

        /// <summary>
        /// Untergruppe zufügen
        /// </summary>
        /// <param name="_Group">die Gruppe die zu setzen ist</param>
        public bool Add(SubGroup _Group)
        {
            bool bResult = IsSubgroup(_Group.Value);
            Trace.WriteLine(string.Format("Unter: {0} {1}", _Group.ToString(),  bResult ? "ist vorhanden" : "wird angelegt"));

            if (bResult)
                return false;

            // in die Unter - Liste hinzufügen
            liSubGroup.Add(_Group);
            // nach der Gruppen-Adr. sortieren
            liSubGroup.Sort();

            ushort vMain, vMiddle, vSub;
            SplitSubgroupValue(_Group.Value, out vMain, out vMiddle, out vSub);

            // Ensures the middle level exists. AddMiddlegroup in turn creates a missing main
            // level, so one sub group can create both parents, named with DefaultGroupName.
            if (!IsMiddlegroup(vMain,vMiddle))
            {
                AddMiddlegroup(DefaultGroupName, vMain, vMiddle);
            }
            // Event auslösen
            ggfEventAddSubgroup(_Group);

            return true;
        }


        /// <summary>
        /// Untergruppe zufügen
        /// </summary>
        /// <param name="sName">der Name der Gruppe</param>
        /// <param name="uMain">der Wert der Hauptgruppe</param>
        /// <param name="uMiddle">der Wert der Mittelgruppe</param>
        /// <param name="uSub">der Wert der Untergruppe</param>
        private bool AddSubgroup(string sName, ushort uMain, ushort uMiddle, ushort uSub)
        {
            ushort _Value = BuildSubgroupValue(uMain, uMiddle, uSub);

            bool bResult = this.IsSubgroup(_Value);
            Trace.WriteLine(string.Format("Unter: {1}-{2}-{3} 0x{4:X4} {0} {5}",
                sName, uMain, uMiddle, uSub, _Value, bResult ? "ist vorhanden" : "wird angelegt"));
            if (bResult)
                return false;

            SubGroup _Group = new SubGroup(sName, _Value);
            
            // in die Unter - Liste hinzufügen
            liSubGroup.Add(_Group);
            // nach der Gruppen-Adr. sortieren
            liSubGroup.Sort();

            // Missing parent levels are created with the placeholder name. The add event for the
            // sub group is raised after the parents' events.
            if (!IsMiddlegroup(uMain, uMiddle))
            {
                AddMiddlegroup(DefaultGroupName, uMain, uMiddle);
            }

            // Event auslösen
            ggfEventAddSubgroup(_Group);

            return true;
        }

        #endregion

        #region ETS3 Import

        /// <summary>
        /// Reads a whole delimited file. The first row that cannot be parsed aborts the import and
        /// returns false, but rows already read stay added. The import event is raised with the
        /// result in every case, including a missing file or an unknown delimiter or format.
        /// </summary>
        public bool EtsImportFromFile(string _sFile, ETS3ImportFormat _Format, 
            ETS3ImportTrennzeichen _Trennzeichen, bool _HeaderZeile )
        {
            bool bResult = true;
            System.IO.StreamReader sr = null; 
            char cTrenner = '\0';

            try
            {
                // Datei vorhanden
                if (!System.IO.File.Exists(_sFile))
                    throw new Exception();

                // Trenner-Zeichen holen
                switch (_Trennzeichen)
                {
                    case ETS3ImportTrennzeichen.Komma:
                        cTrenner = ',';
                        break;

                    case ETS3ImportTrennzeichen.Semikolon:
                        cTrenner = ';';
                        break;

                    case ETS3ImportTrennzeichen.Tabulator:
                        cTrenner = '\t';
                        break;

                    default:
                        throw new Exception();
                }

                // Datei zum lesen öffnen
                sr = new System.IO.StreamReader(_sFile);

                // ggf. die Kopfzeile lesen
                if (_HeaderZeile)
                    sr.ReadLine();

                // alle Datenzeilen lesen
                while (!sr.EndOfStream)
                {
                    // Zeile lesen
                    string sRow = sr.ReadLine();

                    // im Beispiel-Format : "Mainname";"Middlename";"Subname";"Adresse"
                    // der Name wird ohne "" weitergereicht; die Adresse wird zerlegt
                    // die Werteübergabe ist vom richtigen Format (abhängig vom Trennzeichen) abhängig

                    // Import, je nach Format der Exportdatei
                    switch (_Format)
                    {
                        case ETS3ImportFormat.Format31:
                            if (!ImportEts3Format31(sRow, cTrenner))
                                throw new Exception();
                            break;
                        default:
                            // bei noch nicht bekannten Formaten nix machen
                            throw new Exception();
                    }
                }
            }
            catch
            {
                bResult = false;
            }

            if (sr != null)
                sr.Close();

            // Event auslösen
            ggfEventImport(bResult);

            return bResult;
        }

        /// <summary>
        /// Parses one row with exactly four fields: main name, middle name, sub name and quoted
        /// address "a/b/c". The level is chosen by the first name field that is not a single space.
        /// Unused levels in the address must be "-".
        /// </summary>
        private bool ImportEts3Format31(string sZeile, char Trenner)
        {
            string sName = string.Empty;
            string SubMainMiddle = string.Empty;
            ushort uMain=0,uMiddle=0,uSub=0;

            // Plain Split, with no handling of quotes. A name that contains the delimiter produces
            // more than four fields, and the row is rejected.
            string[] sSplit = sZeile.Split(Trenner);
            if (sSplit.Length != 4)
                return false;

            // NoStartStopChar throws on an unquoted address. That exception is not caught here and
            // ends the whole import in EtsImportFromFile.
            SubMainMiddle = NoStartStopChar(sSplit[3]);
            string[] adressTeile = SubMainMiddle.Split('/');

            if (adressTeile.Length!=3)
                return false;

            // An empty column is recognised only as exactly one space, which is what the export
            // writes. An empty field or "" counts as a name.
            if (sSplit[0] != " ")
            {
                // Haupt-Gruppe
                sName = NoStartStopChar(sSplit[0]);
                try
                {
                    // Convert.ToUInt16 throws on text that is not a number or lies outside
                    // 0–65535. This is turned into a rejected row.
                    uMain = Convert.ToUInt16(adressTeile[0]);
                }
                catch
                {
                    return false;
                }
                // Mittel- und Sub-Gruppe müssen leer sein
                if (adressTeile[1] != "-")
                    return false;
                if (adressTeile[2] != "-")
                    return false;
                // Hauptgruppe speichern
                AddMaingroup(sName, uMain);
                return true;
            }
            else if (sSplit[1] != " ")
            {
                // Mittelgruppe
                sName = NoStartStopChar(sSplit[1]);
                try
                {
                    uMain   = Convert.ToUInt16(adressTeile[0]);
                    uMiddle = Convert.ToUInt16(adressTeile[1]);
                }
                catch
                {
                    return false;
                }
                // Sub-Gruppe muss leer sein
                if (adressTeile[2] != "-")
                    return false;
              
                AddMiddlegroup(sName, uMain, uMiddle);
                return true;
            }
            if (sSplit[2] != " ")
            {
                // Untergruppe
                sName = NoStartStopChar(sSplit[2]);
                try
                {
                    uMain   = Convert.ToUInt16(adressTeile[0]);
                    uMiddle = Convert.ToUInt16(adressTeile[1]);
                    uSub    = Convert.ToUInt16(adressTeile[2]);
                }
                catch
                {
                    return false;
                }
                AddSubgroup(sName, uMain, uMiddle, uSub);
                return true;
            }

            // A row with a space in all three name fields is rejected.
            return false;
        }

        /// <summary>
        /// schneidet den Anfang (") und das Ende (") vom Text ab
        /// </summary>
        /// <param name="_Text"></param>
        /// <returns></returns>
        private string NoStartStopChar(string _Text)
        {
            // Strips exactly one leading and one trailing double quote. Inner quotes are kept.
            // Example: "\"Licht\"" gives "Licht", and "\"\"" gives an empty name.
            string sResult;

            if (_Text == string.Empty)
                throw new Exception();

            // Anything shorter than two characters cannot hold both quotes and is rejected by
            // throwing.
            if (_Text.Length < 2)
                throw new Exception();

            if (!_Text.StartsWith("\""))
                throw new Exception();

            if (!_Text.EndsWith("\""))
                throw new Exception();

            sResult = _Text.Substring(1, _Text.Length - 2);
            
            return sResult;
        }
        #endregion

        #region ETS3 Export

        /// <summary>
        /// Exportiert alle Gruppenadressen in eine csv-Datei. Als Trennzeichen wird Komma, Semikolon oder Tabulator verwendet, die Namen werden in " eingeschlossen.
        /// Eine vorhandene Datei wird nicht überschrieben.
        /// </summary>
        /// <param name="_ExportDatei"></param>
        /// <param name="_Format"></param>
        /// <param name="_Trennzeichen"></param>
        /// <param name="_fKopfzeile"></param>
        /// <returns></returns>
        public bool EtsExportFromFile(string _ExportDatei, ETS3ImportFormat _Format,
            ETS3ImportTrennzeichen _Trennzeichen, bool _fKopfzeile)
        {
            bool bResult = true;
            System.IO.StreamWriter sr = null;
            char cTrenner = '\0';

            try
            {
                // Datei vorhanden, dann soll die Datei nicht überschrieben werden
                if (System.IO.File.Exists(_ExportDatei))
                    throw new Exception();

                // Trenner-Zeichen holen
                switch (_Trennzeichen)
                {
                    case ETS3ImportTrennzeichen.Komma:
                        cTrenner = ',';
                        break;

                    case ETS3ImportTrennzeichen.Semikolon:
                        cTrenner = ';';
                        break;

                    case ETS3ImportTrennzeichen.Tabulator:
                        cTrenner = '\t';
                        break;

                    default:
                        throw new Exception();
                }

                // Datei zum Schreiben anlegen
                sr = new System.IO.StreamWriter(_ExportDatei);

                // Export, je nach Format der Exportdatei
                switch (_Format)
                {
                    case ETS3ImportFormat.Format31:
                        if (!ExportEts3Format31(sr, _fKopfzeile, cTrenner))
                            throw new Exception();
                        break;
                    default:
                        // bei noch nicht bekannten Formaten nix machen
                        throw new Exception();
                }
                sr.Flush();
            }
            catch
            {
                bResult = false;
            }

            if (sr!=null)
                sr.Close();

            return bResult;
        }

        /// <summary>
        /// Writes rows in hierarchy order: each main group, then its middle groups, then the sub
        /// groups of each middle group. Empty name columns are a single space, which the import
        /// recognises. Example with ';' for a middle row: ` ;"Name"; ;"addr"`.
        /// </summary>
        private bool ExportEts3Format31(System.IO.StreamWriter _Export, bool _fKopfzeile, char _Trenner)
        {
            bool bResult = false;

            string sZeile = string.Empty;
            char cName = '"';
            char cLeer = ' ';
            try
            {
                // Kopfzeile gewünscht
                if (_fKopfzeile)
                {
                    // The header uses the same quoting and delimiter as the data rows, so the
                    // import can skip it as one line.
                    sZeile =
                        string.Format(@"{0}Main{0}{1}{0}Middle{0}{1}{0}Sub{0}{1}{0}Address{0}", cName, _Trenner);
                    _Export.WriteLine(sZeile);
                }

                // alle vorhandenen Hauptgruppen
                foreach (MainGroup main in this.liMainGroup)
                {
                    // Daten für eine Hauptgruppe aufbereiten und speichern
                    sZeile =
                        string.Format(@"{0}{3}{0}{2}{1}{2}{1}{2}{0}{4}{0}", cName, cLeer, _Trenner,
                               main.Name, main.AddrToString());

                    _Export.WriteLine(sZeile);

                    // dann aus der Mittelgruppenliste die Mittelgruppen suchen, welche zu dieser Hauptgruppe gehören
                    foreach (MiddleGroup middle in this.liMiddleGroup)
                    {
                        // Only middle groups whose main bits match an existing main group are
                        // written. A middle group without a main group in liMainGroup never
                        // appears in the file.
                        ushort uMainValue = (ushort)(middle.Value & MainGroup.MASKE);

                        // zur korrekten Hauptgruppe gehört die Mittelgruppe ?
                        if (uMainValue == main.Value)
                        {
                            // dann dessen Daten speichern
                            sZeile =
                                string.Format(@"{1}{2}{0}{3}{0}{2}{1}{2}{0}{4}{0}", cName, cLeer, _Trenner,
                                       middle.Name, middle.AddrToString());

                            _Export.WriteLine(sZeile);

                            // dann aus der Untergruppenliste die Untergruppen suchen, welche zu dieser Mittelgruppe gehören
                            foreach (SubGroup sub in this.liSubGroup)
                            {
                                // A sub group belongs to a middle group when its main and middle
                                // bits (0x7F00) equal the middle value, which has a zero sub part.
                                ushort uMiddleValue = (ushort)(sub.Value & MiddleGroup.MASKE);

                                // zur korrekten Mittelgruppe gehört die Untergruppe ?
                                if (uMiddleValue == middle.Value)
                                {
                                    // dann dessen Daten speichern
                                    sZeile =
                                        string.Format(@"{1}{2}{1}{2}{0}{3}{0}{2}{0}{4}{0}", cName, cLeer, _Trenner,
                                               sub.Name, sub.AddrToString(false));


                                    _Export.WriteLine(sZeile);
                                }
                            }
                        }
                    }
                }
                bResult = true;
            }
            catch
            {
                bResult = false;
            }

            return bResult;

        }

        #endregion


        #region GroupAdr anhand des Strings (wird für die Reverse-Datei gebraucht) suchen
        
        /// <summary>
        /// Resolves an address text to a main, middle or sub group. Returns null when the text has
        /// neither two nor three parts, a number does not parse, or no group matches. Example:
        /// "1/-" and "1/-/-" give the main group, "1/2/-" gives a middle group, "1/2/3" gives a sub
        /// group, and "1/300" uses the two-level form.
        /// </summary>
        public object GetByGaString(string _sGA)
        {
            try
            {
                string[] array = _sGA.Split('/');

                switch (array.Length)
                {
                    case 2:
                        // zz/-
                        if (array[1] == "-")
                        {
                            return GetMainByValue(array[0]);
                        }
                        else
                        {
                            // zz/yy
                            return GetSubByValue(array[0], array[1]);
                        }
                    case 3:
                        // zz/-/-
                        if (array[1] == "-")
                        {
                            return GetMainByValue(array[0]);
                        }
                        // zz/x/-
                        if (array[2] == "-")
                        {
                            return GetMiddleByValue(array[0], array[1]);
                        }
                        // zz/x/x
                        return GetSubByValue(array[0], array[1], array[2]);
                }
            }
            catch
            {
            }
            return null;
        }


        private SubGroup GetSubByValue(string _sMain, string _sSub)
        {
            ushort newFormat;
            ushort MainShift;
            ushort Sub;

            MainShift = Convert.ToUInt16(_sMain);
            // Shifts the main part into bits 11 and up without a mask. The sub part is added
            // directly, as in the two-level BuildSubgroupValue. Example: "1","300" gives 0x092C.
            MainShift = (ushort)(MainShift << 11);
            Sub = Convert.ToUInt16(_sSub);
            newFormat = (ushort) (MainShift + Sub);

            // alle Untergruppen prüfen 
            foreach (SubGroup sub in liSubGroup)
            {
                if (sub.Value == newFormat)
                    return sub;
            }
            return null;
        }

        private SubGroup GetSubByValue(string _sMain, string _sMiddle, string _sSub)
        {
            ushort newFormat;
            ushort MainShift;
            ushort MiddleShift;
            ushort Sub;

            MainShift = Convert.ToUInt16(_sMain);
            MainShift = (ushort)(MainShift << 11);
            MiddleShift = Convert.ToUInt16(_sMiddle);
            MiddleShift = (ushort)(MiddleShift << 8);
            Sub = Convert.ToUInt16(_sSub);
            // Example: "1","2","3" gives 0x0800 + 0x0200 + 3 = 0x0A03, the same value as
            // BuildSubgroupValue(1, 2, 3).
            newFormat = (ushort)(MainShift + MiddleShift + Sub);

            // alle Untergruppen prüfen 
            foreach (SubGroup sub in liSubGroup)
            {
                if (sub.Value == newFormat)
                    return sub;
            }
            return null;
        }

        private MiddleGroup GetMiddleByValue(string _sMain, string _sMiddle)
        {
            ushort newFormat;
            ushort MainShift;
            ushort MiddleShift;

            MainShift = Convert.ToUInt16(_sMain);
            MainShift = (ushort)(MainShift << 11);
            MiddleShift = Convert.ToUInt16(_sMiddle);
            MiddleShift = (ushort)(MiddleShift << 8);
            // A middle group is looked up with a zero sub part, matching how middle groups are
            // stored. Example: "1","2" gives 0x0A00.
            newFormat = (ushort)(MainShift + MiddleShift);

            // alle Mittelgruppen prüfen 
            foreach (MiddleGroup middle in liMiddleGroup)
            {
                if (middle.Value == newFormat)
                    return middle;
            }
            return null;
        }

        public MainGroup GetMainByValue(string _sMain)
        {
            ushort newFormat;
            ushort MainShift;

            // Throws on text that is not a number. Through GetByGaString this ends up as null. A
            // direct caller receives the exception.
            MainShift = Convert.ToUInt16(_sMain);
            MainShift = (ushort)(MainShift << 11);
            newFormat = MainShift;

            // alle Hauptgruppen prüfen 
            foreach (MainGroup main in liMainGroup)
            {
                if (main.Value == newFormat)
                    return main;
            }

            return null;
        }
        #endregion

        #region Untergruppen mit der richtigen Adresse finden (wird für das Anzeigen im Tree gebraucht)

        /// <summary>
        /// Linear search on the exact 16-bit value. Returns the first match, or null if none
        /// matches.
        /// </summary>
        public SubGroup GetSubGroupByValue(ushort Value)
        {
            foreach (SubGroup sub in this.liSubGroup)
            {
                if (sub.Value == Value)
                    return sub;
            }
            return null;
        }
        public MiddleGroup GetMiddleGroupByValue(ushort Value)
        {
            foreach (MiddleGroup middle in this.liMiddleGroup)
            {
                if (middle.Value == Value)
                    return middle;
            }
            return null;
        }
        public MainGroup GetMainGroupByValue(ushort Value)
        {
            foreach (MainGroup main in this.liMainGroup)
            {
                if (main.Value == Value)
                    return main;
            }
            return null;
        }
        #endregion

        #region Ändern von Gruppen
        /// <summary>
        /// Moves every group whose masked bits equal _ValueOld onto _ValueNew, keeping all other
        /// bits. _ValueOld and _ValueNew must already be shifted into the masked position, not
        /// plain level numbers. Example with mask 0x7800 and main 1 → 2: old 0x0800, new 0x1000, so
        /// sub 0x0A03 becomes 0x1203.
        /// </summary>
        public void Change(ushort _Maske, int _Shift, ushort _ValueOld, ushort _ValueNew)
        {
            // ggf MittelGroup ändern
            if (MainGroup.SHIFT == _Shift)
            {
                // Mittelgruppe ändern
                foreach (MiddleGroup middle in liMiddleGroup)
                {
                    ushort _uNew = (ushort)(middle.Value & MainGroup.MASKE);
                    if (_uNew == _ValueOld)
                    {
                        // 0x87FF keeps everything except the four main bits, so the middle part
                        // survives and only the main part is replaced by _ValueNew.
                        _uNew = (ushort)(middle.Value & (ushort)0x87FF);
                        _uNew |= _ValueNew;
                        middle.Value = _uNew;
                    }
                }
            }

            // dann immer UnterGruppe(n) anpassen
            ushort _maske_invers = (ushort)(~_Maske);
            // Untergruppe ändern
            foreach (SubGroup sub in liSubGroup)
            {
                // passt der Wert (abhängig von der Maske) ?
                ushort _uNew = (ushort)(sub.Value & _Maske);

                if (_uNew == _ValueOld)
                {
                    _uNew = (ushort)(sub.Value & _maske_invers);
                    _uNew |= _ValueNew;
                    sub.Value = _uNew;
                }
            }
        }


        #region MainGruppe ändern
        /// <summary>
        /// Renames or renumbers a main group in place and carries a new main number down into its
        /// middle groups, and through them into their sub groups.
        /// </summary>
        public void Change(MainGroup _Akt, MainGroup _Neu)
        {
            // The copy keeps the value from before the change. The loop below must match children
            // against the old main value, because _Akt already holds the new one.
            MainGroup old = new MainGroup(_Akt);
            bool bMainChanged = false;
            // Namen ändern
            if (_Akt.Name != _Neu.Name)
            {
                _Akt.Name = _Neu.Name;
                bMainChanged = true;
            }
            // Wert ändern
            if (_Akt.Value != _Neu.Value)
            {
                _Akt.Value = _Neu.Value;
                bMainChanged = true;
            }
            // das gilt für eine Hauptgruppe, da müssen die Mittelgruppen geändert werden
            if (bMainChanged)
            {
                // Event auslösen
                ggfEventMainGroupChanged(_Akt);

                ushort _uMainold, _uMainMask, _uNewMask;
                _uMainold = 0;
                // Clears the main bits of the middle value so that _Neu.Value, already in the
                // shifted 0x7800 position, can be ORed in. Example: middle 0x0A00 under new main
                // 0x1000 becomes 0x1200.
                _uMainMask = (ushort)0x87FF; // die Mittelgruppenwerte ohne Hauptgruppe

                // alle Mittelgruppen prüfen welche zu der Hauptgruppe gehören
                foreach (MiddleGroup middle in liMiddleGroup)
                {
                    _uMainold = (ushort)(middle.Value & MainGroup.MASKE);
                    // passt der Teil der Hauptgruppe ?
                    if (_uMainold == old.Value)
                    {
                        // Mittelgruppe kopieren 
                        MiddleGroup newValue = new MiddleGroup(middle);
                        _uNewMask = (ushort)(newValue.Value & _uMainMask);
                        _uNewMask |= _Neu.Value;
                        newValue.Value = _uNewMask;

                        // Mittelgruppe ändern
                        Change(middle, newValue);
                    }
                }
            }
        }
        #endregion
        #region MiddleGruppe ändern
        /// <summary>
        /// Renames or renumbers a middle group in place and moves every sub group that belonged to
        /// its old value.
        /// </summary>
        public void Change(MiddleGroup _Akt, MiddleGroup _Neu)
        {
            // Keeps the old value for matching the sub groups after _Akt has been overwritten.
            MiddleGroup old = new MiddleGroup(_Akt);
            bool bMiddleChanged = false;
            // Namen ändern
            if (_Akt.Name != _Neu.Name)
            {
                _Akt.Name = _Neu.Name;
                bMiddleChanged = true;
            }
            // Wert ändern
            if (_Akt.Value != _Neu.Value)
            {
                _Akt.Value = _Neu.Value;
                bMiddleChanged = true;
            }
            // das gilt für eine Mittelgruppe, da müssen die Untergruppen geändert werden
            if (bMiddleChanged)
            {
                // Event auslösen
                ggfEventMiddleGroupChanged(_Akt);

                ushort _uMiddleold, _uMiddleMask, _uNewMask;
                _uMiddleold = 0;
                // 0x80FF keeps the sub part and drops both the main and the middle bits.
                // _Neu.Value, which holds main and middle, is then ORed in. Example: sub 0x0A03
                // moving to middle 0x1200 becomes 0x1203.
                _uMiddleMask = (ushort)0x80FF; // die Untergruppenwerte ohne Mittel 

                // alle Untergruppen prüfen welche zu der Mittelgruppe gehören
                foreach (SubGroup sub in liSubGroup)
                {
                    _uMiddleold = (ushort)(sub.Value & MiddleGroup.MASKE);
                    // passt der Teil der Mittelgruppe ?
                    if (_uMiddleold == old.Value)
                    {
                        // Untergruppe kopieren 
                        SubGroup newgroup = new SubGroup(sub);
                        _uNewMask = (ushort)(newgroup.Value & _uMiddleMask);
                        _uNewMask |= _Neu.Value;
                        newgroup.Value = _uNewMask;

                        // Untergruppe ändern
                        this.Change(sub, newgroup);
                    }
                }
                // Hauptgruppe anders ? Hauptgruppe neu anlegen
                ushort alt = (ushort)((old.Value & MainGroup.MASKE) >> MainGroup.SHIFT);
                ushort neu = (ushort)((_Neu.Value & MainGroup.MASKE) >> MainGroup.SHIFT);
                if (neu != alt)
                {
                    AddMaingroup(DefaultGroupName, neu);
                    ggfEventBuildNewTree(_Akt);
                }

            }
        }
        #endregion

        #region SubGruppe ändern
        /// <summary>
        /// Updates name, type and value of a sub group in place. When the address moves to another
        /// main or middle level, the missing parents are created and a tree rebuild is requested.
        /// </summary>
        public void Change(SubGroup _Akt, SubGroup _Neu)
        {
            // The copy keeps the address from before the change, so old and new levels can be
            // compared after _Akt is overwritten.
            SubGroup old = new SubGroup(_Akt);
            bool bSubChanged = false;
            bool bStufenAnders = false;
            
            // Namen ändern
            if (_Akt.Name != _Neu.Name)
            {
                _Akt.Name = _Neu.Name;
                bSubChanged = true;
            }
            // Typ ändern
            if (_Akt.Type != _Neu.Type)
            {
                _Akt.Type = _Neu.Type;
                bSubChanged = true;
            }
            
            // Wert ändern
            if (_Akt.Value != _Neu.Value)
            {
                _Akt.Value = _Neu.Value;
                bSubChanged = true;
            }

            if (bSubChanged)
            {
                // Event auslösen
                ggfEventSubGroupChanged(_Akt);

                ushort _uOldMain, _uOldMiddle,_uOldSub,_uNewMain, _uNewMiddle,_uNewSub;

                // bei der Untergruppe die Haupt und Untergruppe prüfen
                // entsprechende Haupt und/oder Mittelgruppe hinzufügen
                SplitSubgroupValue(old.Value,out _uOldMain, out _uOldMiddle, out _uOldSub);
                SplitSubgroupValue(_Neu.Value, out _uNewMain, out _uNewMiddle, out _uNewSub);

                // neue Hauptgruppe ist anders
                if (_uOldMain != _uNewMain)
                {
                    bStufenAnders = true;

                    // With a new main level the middle group is also created here. The middle
                    // check below then finds it already present, so it is not added twice.
                    AddMaingroup(DefaultGroupName, _uNewMain);
                    AddMiddlegroup(DefaultGroupName, _uNewMain, _uNewMiddle);
                }
                // neue Mittelgruppe ist anders
                if (_uOldMiddle != _uNewMiddle)
                {
                    bStufenAnders = true;

                    AddMiddlegroup(DefaultGroupName, _uNewMain, _uNewMiddle);
                }
                // hat sich die Struktur verändert ?
                if (bStufenAnders)
                {
                    ggfEventBuildNewTree(_Akt);
                }
            }
        }
        #endregion
        #endregion

        #region finden einer Untergruppe
        /// <summary>
        /// finden einer SubGroup für einen Reverse-Parameter
        /// </summary>
        /// <param name="_knxAddr"></param>
        /// <returns></returns>
        public SubGroup Find(ushort _knxAddr)
        {
            foreach (SubGroup sub in this.liSubGroup)
            {
                // gefunden
                if (sub.Value == _knxAddr)
                    return sub;
            }
            return null;
        }
        #endregion

        #region entfernen von Gruppen

        #region Hauptgruppen entfernen + Middle's + Sub's
        /// <summary>
        /// Deletes a main group together with all its middle groups and, through them, all their
        /// sub groups. Children are removed and reported before the parent.
        /// </summary>
        public void Del(MainGroup _Group)
        {
            Trace.WriteLine(string.Format("Hauptgruppen: {0} löschen", _Group.ToString()));

            // von der Hauptgruppe, alle Mittelgruppen aus der Liste löschen
            // die Liste muss erst erstellt werden, sonst beißt sich die "foreach-Orgie"
            List<MiddleGroup> liMainSub = new List<MiddleGroup>();
            foreach (MiddleGroup middle in liMiddleGroup)
            {
                ushort value;
                value = (ushort)(middle.Value & MainGroup.MASKE);
                // Mittelgruppe zur Hauptgruppe gehörig ?
                if (value == _Group.Value)
                {
                    liMainSub.Add(middle);
                }
            }

            // jetzt die gefundenen Mittelgruppen löschen
            foreach (MiddleGroup middle in liMainSub)
            {
                this.Del(middle);
            }

            // die Hauptgruppe aus der MainGroup-Liste löschen
            liMainGroup.Remove(_Group);

            // Event auslösen
            ggfEventRemoveMaingroup(_Group);
        }


        /// <summary>
        /// Deletes a middle group and every sub group whose main and middle bits equal its value.
        /// </summary>
        public void Del(MiddleGroup _Group)
        {
            Trace.WriteLine(string.Format("Mittelgruppe: {0} löschen", _Group.ToString()));

            // von der Mittelgruppe, alle Untergruppen aus der Liste löschen
            // die Liste muss erst erstellt werden, sonst beißt sich die "foreach-Orgie"
            List<SubGroup> liMainSub = new List<SubGroup>();
            foreach (SubGroup sub in liSubGroup)
            {
                ushort value;
                value = (ushort)(sub.Value & MiddleGroup.MASKE);
                // Untergruppen zur Mittelgruppe gehörig, dann in die Liste setzen
                if (value == _Group.Value)
                {
                    liMainSub.Add(sub);
                }
            }

            // jetzt die gefundenen Untergruppen löschen
            foreach (SubGroup sub in liMainSub)
            {
                this.Del(sub);
            }

            // die Mittelgruppe aus der Gruppen-Liste löschen
            liMiddleGroup.Remove(_Group);
            
            // Event auslösen
            ggfEventRemoveMiddlegroup(_Group);
        }

        #endregion

        public void Del(SubGroup _Group)
        {
            Trace.WriteLine(string.Format("Untergruppen: {0} löschen", _Group.ToString()));

            // List.Remove returns false for a group that is not in the list. The remove event is
            // still raised in that case.
            liSubGroup.Remove(_Group);

            // Event auslösen
            ggfEventRemoveSubgroup(_Group);
        }
        #endregion

        #region Debug-Ausgabe
        /// <summary>
        /// Liste der Hauptgruppen listen
        /// </summary>
        public void DebugAusgabeHauptgruppen()
        {
            Trace.WriteLine(string.Format("Hauptgruppen: Anzahl={0}", liMainGroup.Count));
            int counter = 0;
            foreach (MainGroup main in liMainGroup)
            {
                // Each entry is printed as a running index, the raw value in hex and the group
                // text. Example: "0003: 0x0A03 …".
                Trace.WriteLine(string.Format(DebugAnzeigeFormat, counter++, main.Value ,main.ToString() ));
            }
            Trace.WriteLine("-------------------------------------------------------");
        }

        /// <summary>
        /// Liste der Mittelgruppen listen
        /// </summary>
        public void DebugAusgabeMittelgruppen()
        {
            Trace.WriteLine(string.Format("Mittelgruppen: Anzahl={0}", liMiddleGroup.Count));
            int counter = 0;
            foreach (MiddleGroup middle in liMiddleGroup)
            {
                Trace.WriteLine(string.Format(DebugAnzeigeFormat, counter++, middle.Value, middle.ToString()));
            }
            Trace.WriteLine("-------------------------------------------------------");
        }

        /// <summary>
        /// Liste der Untergruppen listen
        /// </summary>
        public void DebugAusgabeUntergruppen()
        {
            Trace.WriteLine(string.Format("Untergruppen: Anzahl={0}", liSubGroup.Count));
            int counter = 0;
            foreach (SubGroup sub in liSubGroup)
            {
                Trace.WriteLine(string.Format(DebugAnzeigeFormat, counter++, sub.Value, sub.ToString()));
            }
            Trace.WriteLine("-------------------------------------------------------");
        }


        /// <summary>
        /// für die Debug-Ausgabeformatierung
        /// </summary>
        private string DebugAnzeigeFormat = "{0:0000}: 0x{1:X4} {2}"; 
        #endregion

        #endregion

    }
}
