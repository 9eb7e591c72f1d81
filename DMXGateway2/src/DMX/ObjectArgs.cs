/*
 * Event-argument classes, each carrying what an event concerns: a DMX group, a channel, a group
 * and a channel together, a KNX sub, middle or main group, or an enable flag. Every class stores
 * its constructor arguments in public fields without checking them, so a handler can receive null.
 * The fields can also be reassigned by any handler.
 */
using System;

using KNXBasics;

namespace DMXGateway2.DMX
{
    //----------------------------------------------------------
    public class DMXDeviceArgs : EventArgs
    {
        /// <summary>
        /// Carries no data, so an event that uses it only reports that something happened.
        /// </summary>
        public DMXDeviceArgs()
        {
        }
    }

    //----------------------------------------------------------
    public class DMXGruppeArgs : EventArgs
    {
        public DMXGruppe dmxGruppe;
        public DMXGruppeArgs(DMXGruppe _Gruppe)
        {
            this.dmxGruppe = _Gruppe;
        }
    }

    //----------------------------------------------------------
    public class DMXKanalArgs : EventArgs
    {
        public DMXKanal dmxKanal;
        public DMXKanalArgs(DMXKanal _Kanal)
        {
            this.dmxKanal = _Kanal;
        }
    }

    //----------------------------------------------------------
    public class DMXGruppeKanalArgs : EventArgs
    {
        public DMXGruppe dmxGruppe;
        public DMXKanal dmxKanal;

        /// <summary>
        /// Group and channel are set in one call, so both fields always come from the same raise of
        /// the event.
        /// </summary>
        public DMXGruppeKanalArgs(DMXGruppe _Gruppe, DMXKanal _Kanal)
        {
            this.dmxGruppe = _Gruppe;
            this.dmxKanal = _Kanal;
        }
    }

    //----------------------------------------------------------
    public class KNXSubGroupArgs : EventArgs
    {
        public SubGroup subGroup;
        public KNXSubGroupArgs(SubGroup _SubGroup)
        {
            this.subGroup = _SubGroup;
        }
    }

    //----------------------------------------------------------
    public class KNXMiddleGroupArgs : EventArgs
    {
        public MiddleGroup middleGroup;
        public KNXMiddleGroupArgs(MiddleGroup _MiddleGroup)
        {
            this.middleGroup = _MiddleGroup;
        }
    }

    //----------------------------------------------------------
    public class KNXMainGroupArgs : EventArgs
    {
        public MainGroup mainGroup;
        public KNXMainGroupArgs(MainGroup _MainGroup)
        {
            this.mainGroup = _MainGroup;
        }
    }

    //----------------------------------------------------------
    public class EnableArgs : EventArgs
    {
        public bool Enable;
        /// <summary>
        /// Carries the state to switch to, true to enable and false to disable.
        /// </summary>
        public EnableArgs(bool _Enable)
        {
            this.Enable = _Enable;
        }
    }
}
