/*
 * Collects data for one group: two int addresses, a master KNX object with its group address
 * references, and a list of channels that Add extends one RekoDMXKanal at a time.
 */
using System.Collections.Generic;
using DMXGateway2.DMX;
using DMXGateway2.ALBEZO;
using DMXGateway2.KNX;
using KNXBasics;

namespace DMXGateway2
{
    public class RekoDMXGruppe
    {
        public int adrKanalGruppe;
        public int addrParameter;
        public KNXObject knxMasterObject;
        public List<RekoDMXKanal> liDMXKanal;
        public List<KNXGrpAddrRef> liMasterGrpRefs;

        public RekoDMXGruppe()
        {
            // Only the channel list is created here; knxMasterObject and liMasterGrpRefs stay null
            // until a caller assigns them.
            liDMXKanal = new List<RekoDMXKanal>();
        }

        public void Add(int _DMXKanalNr, KNXObject _knxObject, List<KNXGrpAddrRef> _liGrpRefs)
        {
            RekoDMXKanal oRK = new RekoDMXKanal();
            oRK.KanalNr = _DMXKanalNr;
            oRK.knxObject = _knxObject;
            // Keeps a reference to the caller's list, not a copy, so later changes to that list
            // show through this channel.
            oRK.liGrpRefs = _liGrpRefs;
            liDMXKanal.Add(oRK);
        }
    }
}
