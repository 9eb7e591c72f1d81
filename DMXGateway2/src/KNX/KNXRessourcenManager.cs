/*
 * Counts the KNX communication objects and connections a DMX configuration uses, against limits
 * read from the profile. The manager owns one KNXRessourceObjekte pool and one
 * KNXRessourceVerbindungen pool. It forwards allocation, freeing and deletion calls to them and
 * re-raises their change events to its own subscribers. Init replaces both pools and reserves an
 * object number for each DMX channel and a connection number for each of its group address
 * references. Calling Init again after the group list changes therefore counts from new pools.
 */
using System;
using System.Collections.Generic;
using KNXBasics;
using ProfileInfo;
using DMXGateway2.DMX;


// Ressourcenverwaltung
// speichert in KNXRessourceVerbindungen
// speichert in KNXRessourceObjekte
namespace DMXGateway2.KNX
{
    public class KNXRessourcenManager
    {
        private ProfileInfo4 m_Profile;
        private int m_MaxVerbindungen;
        private int m_MaxObjekte;
        private KNXRessourceVerbindungen m_KNXResourceVerbindungen;
        private KNXRessourceObjekte m_KNXResourceObjekte;

        //--------------------------------------------------
        public KNXRessourceVerbindungen KNXVerbindungen 
        {
            get
            { 
                return m_KNXResourceVerbindungen; 
            } 
        }
        public KNXRessourceObjekte KNXObjekte
        {
            get
            {
                return m_KNXResourceObjekte;
            }
        }

        //--------------------------------------------------

        /// <summary>
        /// hole nächste freie VerbindungsNumber
        /// </summary>
        public int GetVerbindungsNumberFor(KNXObject _knxObject, KNXGrpAddrRef _GaRef)
        {
            return m_KNXResourceVerbindungen.GetVerbindungsNumberFor(_knxObject, _GaRef);
        }
        //------------------------------------

        /// <summary>
        /// Suche KNXObject
        /// </summary>
        public bool FindKNXObject(KNXObject _knxObject, out int _idx)
        {
            return m_KNXResourceObjekte.FindKNXObject(_knxObject, out _idx);
        }
        //------------------------------------

        /// <summary>
        /// hole nächste freie ObjectNumber
        /// </summary>
        public bool GetObjectNumberFor(KNXBasics.KNXObject _knxObject)
        {
            return m_KNXResourceObjekte.GetObjectNumberFor(_knxObject);
        }
        //-------------------------------------------

        /// <summary>
        /// hole nächste freie ObjectNumber
        /// </summary>
        public bool GetObjectNumberFor(DMXGateway2.DMX.DMXGruppe _Gruppe)
        {
            // Stops at the first channel that gets no object number and returns false; channels
            // handled before it keep the numbers they received.
            foreach (DMXKanal Kanal in _Gruppe.liKanal)
            {
                if (false == GetObjectNumberFor(Kanal)) return false;
            }
            return true;
        }
        public bool GetObjectNumberFor(DMXGateway2.DMX.DMXKanal _Kanal)
        {
                return GetObjectNumberFor(_Kanal.knxObject);
        }

        //-----------------------------------------------
        public bool FreeObjectNumber(int _ObjectNr)
        {
            return m_KNXResourceObjekte.FreeObjectNumber(_ObjectNr);
        }
        public bool FreeObjectNumber(KNXObject _knxObject)
        {
            // ObjectNr is set to -1 even when the pool reports failure, so the object counts as
            // unassigned either way.
            bool b = FreeObjectNumber(_knxObject.ObjectNr);
            _knxObject.ObjectNr = -1;
            return b;
        }
        public bool FreeObjectNumber(DMXKanal _Kanal)
        {
            return FreeObjectNumber(_Kanal.knxObject);
        }
        public bool FreeObjectNumber(DMXGruppe _Gruppe)
        {
            bool b = true;
            // Unlike allocation, freeing visits every channel after a failure too and returns
            // false if any channel failed.
            foreach (DMXKanal Kanal in _Gruppe.liKanal)
            {
                if (false == FreeObjectNumber(Kanal)) b = false;
            }
            return b;
        }
        //----------------------------------------------
        public KNXRessourcenManager(ProfileInfo4 _Profile)
        {
            m_Profile = _Profile;

            // The class is not partial and does not override ToString, so s is the full type name
            // DMXGateway2.KNX.KNXRessourcenManager, passed to getInt beside each key; the
            // Festwerte constants are passed as the defaults.
            string s = ToString();
            m_MaxVerbindungen    = m_Profile.getInt(s, "MaxVerbindungen", Festwerte.MAX_VERBINDUNGEN);
            m_MaxObjekte         = m_Profile.getInt(s, "MaxObjekte", Festwerte.MAX_KNX_OBJEKTE);
            
            // Both pools must exist before any forwarding method runs, since every one of them
            // dereferences the pool fields directly.
            NewRessourcen();
        }

        /// <summary>
        /// Ereignis bei Änderung der KNX-Ressourcen
        /// </summary>
        public event EventHandler<KNXRessourceVerbindungChanged> KNXRessourceVerbindungChangedEvent;

        public event EventHandler<KNXRessourceObjectChanged> KNXRessourceObjectChangedEvent;

        /// <summary>
        /// Raises the manager's event with a new args object carrying the same maximum and count;
        /// the sender stays the inner pool, and nothing happens without a handler.
        /// </summary>
        private void ggfKNXRessourceVerbindungChanged(object sender, KNXRessourceVerbindungChanged e)
        {
            if (KNXRessourceVerbindungChangedEvent != null)
            {
                KNXRessourceVerbindungChangedEvent(sender, new KNXRessourceVerbindungChanged(e.maxKNXVerbindungen, e.cntKNXVerbindungen));
            }
        }

        private void ggfKNXRessourceObjectChanged(object sender, KNXRessourceObjectChanged e)
        {
            if (KNXRessourceObjectChangedEvent != null)
            {
                KNXRessourceObjectChangedEvent(sender, new KNXRessourceObjectChanged(e.maxKNXObject, e.cntKNXObject));
            }
        }


        //------------------------------------
        private void m_KNXResourceVerbindungen_KNXRessourceVerbindungenChangedEvent(object sender, KNXRessourceVerbindungChanged e)
        {
            ggfKNXRessourceVerbindungChanged(sender, e);
        }
        private void m_KNXResourceObjekte_KNXRessourceObjectChangedEvent(object sender, KNXRessourceObjectChanged e)
        {
            ggfKNXRessourceObjectChanged(sender, e);
        }
        //------------------------------------

        private void NewRessourcen()
        {
            // Each call builds pools sized by the profile limits and subscribes to their events;
            // the pools held before are replaced in the fields.
            m_KNXResourceVerbindungen = new KNXRessourceVerbindungen(m_MaxVerbindungen);
            m_KNXResourceVerbindungen.KNXRessourceVerbindungenChangedEvent += new EventHandler<KNXRessourceVerbindungChanged>(m_KNXResourceVerbindungen_KNXRessourceVerbindungenChangedEvent);

            m_KNXResourceObjekte = new KNXRessourceObjekte(m_MaxObjekte);
            m_KNXResourceObjekte.KNXRessourceObjectChangedEvent += new EventHandler<KNXRessourceObjectChanged>(m_KNXResourceObjekte_KNXRessourceObjectChangedEvent);
        }


        public void Init(List<DMXGruppe>_DMXGruppen)
        {
            // Results of the allocation calls are not checked, so Init carries on with the next
            // channel or address when a call returns false or an unusable number.
            NewRessourcen();
            foreach (DMXGruppe Gruppe in _DMXGruppen)
            {
                foreach (DMXKanal Kanal in Gruppe.liKanal)
                {
                    GetObjectNumberFor(Kanal.knxObject);
                    foreach (KNXGrpAddrRef GaRef in Kanal.knxAddrs)
                    {
                        GetVerbindungsNumberFor(Kanal.knxObject, GaRef);
                    }
                }
            }

        }


        #region aufgeteilt in KNXObjekte und KNXVerbindungen
        public void Delete(KNXBasics.KNXObject _knxObject)
        {
            // Connections go first, then the object, so both pools drop every trace of the object.
            m_KNXResourceVerbindungen.Delete(_knxObject);
            m_KNXResourceObjekte.Delete(_knxObject);
        }
        
        public void Delete(KNXBasics.KNXObject _knxObject, ushort _gaValue)
        {
            m_KNXResourceVerbindungen.Delete(_knxObject, _gaValue);
            // Objekte nicht, da Objekte nicht gaValue-abhängig!
        }

        public void UpdateAnzeige()
        {
            m_KNXResourceVerbindungen.UpdateAnzeige();
            m_KNXResourceObjekte.UpdateAnzeige();
        }

        public void Change(SubGroup _alt, SubGroup _neu)
        {
            // Only the connection pool is told about the replaced SubGroup; object numbers do not
            // depend on group addresses.
            m_KNXResourceVerbindungen.Change(_alt, _neu);
        }
        #endregion aufgeteilt in KNXObjekte und KNXVerbindungen

    }
}
