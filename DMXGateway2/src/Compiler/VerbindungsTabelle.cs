/*
 * Builds and reads the connection table stored in the controller: one word with the entry count,
 * then one (address index, object number) word pair per KNX connection that has an object. Phase1
 * stores the address table and the connection list, and Phase2 turns each usable connection into a
 * VerbindungsTabItem. Phase2 then sorts senders before receivers and appends the words to the
 * inherited memory area. cntVerbindungen, getKnxObjNr and DebugDisassemble read that same layout
 * back, starting at offset 0.
 */
using System;
using System.Collections.Generic;

using KNXBasics;
using DMXGateway2.KNX;

namespace DMXGateway2.Compiler
{
    //----------------------------------------------------------
    public class VerbindungsTabItem : System.IComparable
    {
        /// <summary>
        /// Comes from AddressTabelle.GetAddrIndex and is written as the first word of an entry.
        /// </summary>
        public int AddrIndex;           // Index auf die Gruppenaddresse
        public int KNXObjNr;            // KNXObjekt-Number
        public bool IsSender;           // ist es ein GW-Sender

        public int CompareTo(object _obj)
        { 
            // zuerst die GW-Sender
            // danach die GW-Empfaenger
            if (_obj is VerbindungsTabItem)
            {
                VerbindungsTabItem tmpItem = ((VerbindungsTabItem)_obj);
                // Comparing the other item's flag with this one reverses the usual bool order, so
                // senders come first. For example, this=true and other=false gives
                // false.CompareTo(true) < 0. Items with equal flags compare as 0.
                return tmpItem.IsSender.CompareTo(this.IsSender);
            }
            // Any other argument, null included, ends up here.
            throw new ArgumentException("object is not a 'VerbindungsTabItem'");
        }
    }

    //----------------------------------------------------------
    /*
     * Aufbau der Tabelle im Controller
     * --------------------------------
     * word Anzahl Verbindungen mit Ziel
     * repeat Anzahl
     *     word addrIndex   = Index in der Addresstabelle
     *     word knxObjNr    = #defineter Befehl des KNXObjektes
     */
    public class VerbindungsTabelle : Speicherflaeche
    {
        /// <summary>
        /// Both references are set by Phase1 and read by Phase2, so Phase2 needs Phase1 to have run
        /// first.
        /// </summary>
        private AddressTabelle m_AddressTabelle;
        private KNXRessourceVerbindungen m_KNXRessourceVerbindungen;

        //----------------------------------------------------------
        public VerbindungsTabelle(int _addrStart, int _addrEnde)
            : base("VerbindungsTabelle", _addrStart, _addrEnde)
        {
        }

        //----------------------------------------------------------
        public int cntVerbindungen
        {
            get
            {
                int addr = 0;
                // The count is the first word of the area.
                return this.GetWord(ref addr);
            }
        }

        //----------------------------------------------------------
        public int getKnxObjNr(int _idxGrpAddr)
        {
            int knxObjNr = -1;
            int anzVerb = this.cntVerbindungen;
            // Entries start right after the two-byte count, and each is two words long.
            int addr = 2;

            for (int i = 0; i < anzVerb; i++)
            {
                int tmpAddrIndex = this.GetWord(ref addr);
                int tmpKnxObjNr = this.GetWord(ref addr);

                // The first match wins, and because Phase2 sorts senders first, a sender entry is
                // found before a receiver entry for the same index. Example: with count 2 and
                // pairs (5,10),(3,7), index 3 returns 7 and index 4 falls through to -1.
                if (tmpAddrIndex == _idxGrpAddr)
                    return tmpKnxObjNr;
            }

            return knxObjNr;
        }

        //----------------------------------------------------------
        public void Phase1(AddressTabelle _AddressTabelle, KNXRessourceVerbindungen _KNXRessourceVerbindungen)
        {
            this.m_AddressTabelle = _AddressTabelle;
            this.m_KNXRessourceVerbindungen = _KNXRessourceVerbindungen;
        }

        //----------------------------------------------------------
        public void Phase2()
        {
            List<VerbindungsTabItem> tmpListe = new List<VerbindungsTabItem>();

            KNXRessourceVerbindung[] tmpData = this.m_KNXRessourceVerbindungen.KNXVerbindungen;
            foreach (KNXRessourceVerbindung akt in tmpData)
            {
                KNXObject tmpObj = akt.knxObject;

                // A connection without a KNX object gets no entry and is not counted.
                if (tmpObj != null)
                {
                    int knxObjNr = tmpObj.ObjectNr;
                    int addrIndex = m_AddressTabelle.GetAddrIndex(akt.knxGrpAddr.Value);

                    VerbindungsTabItem tmpItem = new VerbindungsTabItem();
                    tmpItem.KNXObjNr = knxObjNr;
                    tmpItem.AddrIndex = addrIndex;
                    tmpItem.IsSender = akt.knxGrpAddr.IsSender;

                    tmpListe.Add(tmpItem);
                }
            }

            // List.Sort is not stable, so within the sender and receiver groups the order of the
            // connection list is not kept.
            tmpListe.Sort();

            // The count is written first, so a reader knows how many pairs follow.
            this.AddAsWord(tmpListe.Count);

            foreach (VerbindungsTabItem akt in tmpListe)
            {
                this.AddAsWord(akt.AddrIndex);
                this.AddAsWord(akt.KNXObjNr);
            }
        }

        //----------------------------------------------------------
        public string DebugDisassemble()
        {
            string ausgabe = string.Empty;

            // Nothing can be read until the two-byte count is there.
            if (this.cbData < 2)
                return "cbData < 2";

            int i = 0;
            int numVerb = this.GetWord(ref i);
            ausgabe += String.Format("Anzahl der Verbindungen: {0}\r\n", numVerb);

            for (int n = 0; n < numVerb; n++)
            {
                ushort addrIdx = this.GetWord(ref i);
                ushort objNr = this.GetWord(ref i);

                // The running index is padded to three digits, so entry 7 prints as Idx-007.
                ausgabe += String.Format("Idx-{0:000}: ", n);
                ausgabe += String.Format("KNX-GrpAddr-Index = {0} - KNX-Object-Nr = {1}\r\n", addrIdx, objNr);
            }

            return ausgabe;
        }
    }
}
