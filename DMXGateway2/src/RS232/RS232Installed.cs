/*
 * Lists the serial ports Windows records under HKEY_LOCAL_MACHINE\HARDWARE\DEVICEMAP\SERIALCOMM
 * and fills a combo box with them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DMXGateway2.RS232
{
    public class RS232Installed
    {
        private const string sSerialComm = "HARDWARE\\DEVICEMAP\\SERIALCOMM";

        public List<RS232Port>Liste;
        
        public RS232Installed()
        {
            Liste = new List<RS232Port>();
            RegistryKey registryKey = null;

            try
            {
                registryKey = Registry.LocalMachine;
                registryKey = registryKey.OpenSubKey(sSerialComm);

                if (registryKey != null)
                {
                    foreach (string name in registryKey.GetValueNames())
                    {
                        if (IsValidName(name) == true)
                        {
                            string ComNumber = registryKey.GetValue(name).ToString();
                            // The constructor takes the device first, so each value name becomes
                            // Device and its data becomes Name, the text the port is shown by.
                            RS232Port port = new RS232Port(name, ComNumber);
                            Liste.Add(port);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // On an exception a message box appears and the list keeps the ports added before
                // it; a missing key just leaves the list empty.
                MessageBox.Show(e.Message, "DMXGateway2.RS232.RS232Installed()");
            }
        }

        private bool IsValidName(String sItemName)
        {
            return true;
        }


        public void FillComboBox(ComboBox _CB)
        {
            _CB.Items.Clear();
            _CB.Text = "";
            // Sorted orders items by their ToString text, which is the port name.
            _CB.Sorted = true;

            foreach (RS232Port rs232 in Liste)
            {
                _CB.Items.Add(rs232);
            }
        }
    }
}
