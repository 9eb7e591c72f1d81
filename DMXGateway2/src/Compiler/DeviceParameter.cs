/*
 * Copies the settings of a DMX2DeviceParameter into a 10-byte memory area and reads them back from
 * the same offsets. Phase1 only stores the source object. Phase2 must come after it and appends
 * the fields one after another through AddAsByte and AddAsWord, so the order of those calls sets
 * each field's offset. The properties read the data back with GetByte and GetWord at fixed
 * indices, so the write order in Phase2 and the indices in the getters must change together.
 */
using System;

namespace DMXGateway2.Compiler
{
    public class DeviceParameter : Speicherflaeche
    {
        /// <summary>
        /// Source of the values that Phase2 writes; it stays null until Phase1 is called.
        /// </summary>
        DMX2DeviceParameter m_DMXDeviceParameter;
        public DeviceParameter(int _addrStart, int _addrEnde)
            : base("DeviceParameter", _addrStart, _addrEnde)
        {
            m_DMXDeviceParameter = null;
        }

        public bool IsMaster
        {
            get
            {
                int idx = 0;
                // Any nonzero byte at offset 0 counts as master, although Phase2 only ever writes
                // 1 or 0.
                return (0 != GetByte(ref idx));
            }
        }
        public int StartByte
        {
            get
            {
                int idx = 1;
                return (GetByte(ref idx));
            }
        }
        public int AnzahlSendekanal
        {
            get
            {
                int idx = 2;
                return (GetWord(ref idx));
            }
        }
        public int Delay
        {
            get
            {
                int idx = 4;
                return (GetWord(ref idx));
            }
        }
        public KNXBasics.KNXPhysAddr PhysAddr
        {
            get
            {
                int idx = 6;
                ushort wAdr = GetWord(ref idx);
                KNXBasics.KNXPhysAddr oKNXAdr = new KNXBasics.KNXPhysAddr(wAdr);
                return oKNXAdr;
            }
        }
        public int UpdateCounter
        {
            get
            {
                int idx = 8;
                return (GetWord(ref idx));
            }
        }

        public void Phase1(DMX2DeviceParameter _DMXDeviceParameter)
        {
            m_DMXDeviceParameter = _DMXDeviceParameter;
        }

        public void Phase2()
        {
            // Calling Phase2 before Phase1, or after Phase1 was given null, throws here before
            // anything is appended.
            if (m_DMXDeviceParameter == null)
            {
                throw new Exception("DeviceParameter.Phase2(): m_DMXDeviceParameter == null");
            }

            AddAsByte((byte)(m_DMXDeviceParameter.IsMaster ? 1 : 0));   // 0
            // The cast keeps only the low 8 bits, so a StartByte of 300 would be stored and read
            // back as 44.
            AddAsByte((byte)m_DMXDeviceParameter.StartByte);    // 1
            AddAsWord((ushort)m_DMXDeviceParameter.AnzahlSendekanal);    // 2,3
            AddAsWord((ushort)m_DMXDeviceParameter.Delay);  // 4,5
            AddAsWord(m_DMXDeviceParameter.PhysAddr.Value);    // 6,7
            AddAsWord((ushort)m_DMXDeviceParameter.UpdateCounter);    // 8,9
        }

        public string DebugDisassemble()
        {
            return string.Empty;
        }

    }
}
