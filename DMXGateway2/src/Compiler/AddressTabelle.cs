/*
 * Builds the group-address table in a memory area and reads it back. Phase1 collects the distinct
 * group addresses from the connections into an ascending list. Phase2 then writes a count word and
 * each address as a word, appending at the area's current cbData, so Phase1 must run before
 * Phase2. Byte order follows the base class's IsBigEndian setting. GetAddrIndex maps an address to
 * its position in that list, which is also its slot in the written table.
 */
namespace DMXGateway2.Compiler {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DMXGateway2.KNX;
    using KNXBasics;

    /// <summary>
    /// *************************************************************************
    /// # /(S)///// - AddressTabelle
    /// # S 0  cntGrpAddrs - 1                - Anzahl der Gruppenadressen
    /// # S 1  KNXGrp0-Addr                   - KNX-Gruppenadresse
    /// # S 2  KNXGrp1-Addr
    /// # S 3  ...
    /// *************************************************************************
    /// </summary>
    public class AddressTabelle : Speicherflaeche {

        private List<UInt16> m_liKNXGruppen;

        public AddressTabelle(int _addrStart, int _addrEnde) :
            base("AddressTabelle", _addrStart, _addrEnde) {
            m_liKNXGruppen = new List<ushort>();
        }

        public int cntGrpAddrs {
            get {
                int iOffset = 0;
                return GetWord(ref iOffset);
            }
        }

        public UInt16 GetGrpAddr(int _idxTabelle) {
            // Entries follow the two-byte count, so index 3 is read at 2 + 2*3 = 8.
            int iOffset = 2 + (2 * _idxTabelle);
            return GetWord(ref iOffset);
        }

        /// <summary>
        /// Die Methode Phase1() erstellt am Ende eine sortierte Liste
        /// aller unterschiedlichen Gruppen.
        /// </summary>
        /// <param name="_KNXRessourceVerbindungen"></param>
        public void Phase1(KNXRessourceVerbindungen _KNXRessourceVerbindungen) {
            KNXRessourceVerbindung[] KNXVerbindungen = _KNXRessourceVerbindungen.KNXVerbindungen;
            KNXRessourceVerbindung   Verbindung = null;

            m_liKNXGruppen.Clear();

            for (int x = 0; x < KNXVerbindungen.Length; x++) {
                Verbindung = KNXVerbindungen[x];
                // Connections that are null or have no group address are skipped, and IndexOf
                // keeps each address only once.
                if (null != Verbindung && null != Verbindung.knxGrpAddr) {
                    UInt16 u16KNXGrpAddr = Verbindung.knxGrpAddr.Value;
                    int iAddrIndex = m_liKNXGruppen.IndexOf(u16KNXGrpAddr);
                    if (0 > iAddrIndex) m_liKNXGruppen.Add(u16KNXGrpAddr);
                }
            }
            m_liKNXGruppen.Sort();
        }

        /// <summary>
        /// Füllt die Aressen-Tabelle.
        /// </summary>
        /// <returns></returns>
        public Boolean Phase2() {
            // Any exception is shown in a message box and reported as false.
            try {
                AddAsWord(m_liKNXGruppen.Count);
                foreach (UInt16 u16KNXGrpAddr in m_liKNXGruppen) {
                    AddAsWord(u16KNXGrpAddr);
                }
                return true;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        public int GetAddrIndex(UInt16 _GrpAddr) {
            for (int i = 0; i < m_liKNXGruppen.Count; i++) {
                if (m_liKNXGruppen[i] == _GrpAddr) return i;
            }
            // 0xFFFF is returned for an address that is not in the list.
            return 0xFFFF;
        }

        public string DebugDisassemble() {
            string sReturn = string.Empty;
            // The count word must already be written before anything can be listed.
            if (cbData < 2) {
                return "cbData < 2";
            }
            //
            int iOffset = 0;
            int iCntGrpAddrs = GetWord(ref iOffset);
            sReturn += string.Format("Anzahl der Gruppenadressen: {0}\r\n", iCntGrpAddrs);
            //
            for (int i = 0; i < iCntGrpAddrs; i++) {
                // GetWord throws if the stored count reaches past the end of the memory area.
                UInt16 iGroupAdr = GetWord(ref iOffset);
                SubGroup sg = new SubGroup(string.Format("0x{0:X4}", iGroupAdr), iGroupAdr);
                sReturn += string.Format("Idx-{0:000}: ", i);
                sReturn += sg.ToString();
                sReturn += "\r\n";
            }
            return sReturn;
        }
    }
}
