namespace DMXGateway2 {
    using System;

    /// <summary>
    /// Beschreibt den Upload (die Daten-Übertragung)
    /// </summary>
    ///
    public class UploadData {

        /// <summary>
        /// Splits an address range of a Speicherflaeche into sets of at most MAX_DATA_PER_SET bytes
        /// and copies received data into it.
        /// </summary>
        private Speicherflaeche m_Ziel;
        private int m_addrStart;
        private int m_addrEnde;
        private int m_cntRest;
        private int m_addrLauf;
        private int m_cntByte;

        public int countRest {
            get {
                return m_cntRest;
            }
        }

        /// <summary>
        /// Die Adresse des ersten gültigen (= zu übertragenden) Bytes.
        /// </summary>
        /// 
        public int addrStart {
            get {
                return m_addrStart;
            }
        }

        /// <summary>
        /// Die Adresse des letzten gültigen Bytes.
        /// </summary>
        /// 
        public int addrEnde {
            get {
                return m_Ziel.AddrEnde;
            }
        }

        /// <summary>
        /// Die Adresse des aktuell zu übertragenden Bytes im Bereich
        /// zwischen dem ersten (addrStart) und dem letzten (addrEnde) Byte.
        /// </summary>
        /// 
        public int addrLauf {
            get {
                return m_addrLauf;
            }
        }

        /// <summary>
        /// Die Anzahl der Bytes, welche in einem einzelnen Daten-Set zum DMXGate 
        /// übertragen worden. Ist diese Größe bei großen Datenmengen kleiner als  
        /// cntByte, muss bei mehreren aufeinanderfolgenden Befehlen Set ein Set 
        /// verwendet werden.
        /// </summary>
        /// 
        public int cntByte {
            get {
                return m_cntByte;
            }
        }

        public readonly int MAX_DATA_PER_SET = 16;

        /// <summary>
        /// Erstellt eine neue Datenübertragung.
        /// </summary>
        /// <param name="_Ziel">Die Speicherfläche welche übertragen werden soll</param>
        /// <param name="_addrStart">Die Absoluteadresse des ersten zu übertragenden Bytes.</param>
        /// <param name="_addrEnde">Die Absoluteadresse des letzten zu übertragenden Bytes.</param>

        public UploadData(Speicherflaeche _Ziel, int _addrStart, int _addrEnde) {
            m_Ziel = _Ziel;
            m_addrStart = _addrStart;
            m_addrEnde = _addrEnde;

            // Bounds are absolute addresses and must lie within the target's range.
            if (m_addrStart > m_addrEnde) throw new Exception("addrStart > addrEnd");
            if (m_addrStart < m_Ziel.AddrStart) throw new Exception("addrStart < Memory.AddrStart");
            if (m_addrEnde > m_Ziel.AddrEnde) throw new Exception("addrEnd > Memory.AddrEnd");

            // Example: 40 bytes give sets of 16, 16 and 8. The first set is prepared here, so the
            // caller starts with it before calling NextSet.
            m_cntRest = (m_addrEnde - m_addrStart) + 1;
            m_addrLauf = m_addrStart;
            m_cntByte  = (m_cntRest < MAX_DATA_PER_SET) ? m_cntRest : MAX_DATA_PER_SET;
            m_cntRest -= m_cntByte;
        }
        /// <summary>
        /// Kompletten Speicher übertragen.
        /// </summary>
        /// <param name="_Ziel">Die Speicherfläche welche übertragen werden soll</param>
        /// 
        public UploadData(Speicherflaeche _Ziel): this (_Ziel, _Ziel.AddrStart, _Ziel.AddrEnde) {
        }
        public Boolean NextSet() {
            // Returns false when no bytes remain; addrLauf and cntByte are then left at the last
            // set.
            if (m_cntRest <= 0) return false;
            // The running address moves past the set just handled before the next size is taken.
            m_addrLauf += m_cntByte;
            m_cntByte = (m_cntRest < MAX_DATA_PER_SET) ? m_cntRest : MAX_DATA_PER_SET;
            m_cntRest -= m_cntByte;
            return true;
        }
        public void DataReceived(byte[] _RxDaten, int _cbRxDaten) {
            // Received bytes are placed at the current set's position relative to the target's
            // start.
            int iMemOffset = m_addrLauf - m_Ziel.AddrStart;
            int cbSpeicher = iMemOffset + _cbRxDaten;
            // Übertragen
            for (int i = 0; i < _cbRxDaten; i++) {
                m_Ziel.Memory[iMemOffset + i] = _RxDaten[i];
            }
            // cbData is set to the end of this set rather than grown. Sets must therefore arrive
            // in ascending order, or cbData can shrink.
            m_Ziel.cbData = cbSpeicher;
        }
    }
}
