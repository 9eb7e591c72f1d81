/*
 * Pairs a serial port name with a device string. ToString returns the name, so a ComboBox holding
 * these objects displays the name. The parameterless constructor gives COM1 with an empty device.
 */
using System.Windows.Forms;

namespace DMXGateway2.RS232
{
    public class RS232Port
    {
        private string m_sName;
        private string m_sDevice;

        public string Name
        {
            get
            {
                return m_sName;
            }
            set
            {
                m_sName = value;
            }
        }

        public string Device
        {
            get
            {
                return m_sDevice;
            }
            set
            {
                m_sDevice = value;
            }
        }
        //--------------------------------------------------------------------
        public RS232Port()
        {
            m_sName = "COM1";
            m_sDevice = "";
        }

        public RS232Port(string _sName)
        {
            m_sName = _sName;
            m_sDevice = "";
        }
        
        /// <summary>
        /// Takes the device first and the name second, the reverse of the field order;
        /// RS232Installed passes its arguments in this order.
        /// </summary>
        public RS232Port(string _sDevice, string _sName)
        {
            m_sName = _sName;
            m_sDevice = _sDevice;
        }
        //--------------------------------------------------------------------
        public override string ToString()
        {
            return Name;
        }

    }
}
