/*
 * Holds the serial port settings, port name and baud rate. Clear sets the defaults COM1 and 38400
 * baud, and the constructor calls it.
 */
using System;
using System.Collections.Generic;

namespace DMXGateway2.RS232
{
    public class RS232Setup
    {
        public Int32  Baudrate;
        public String PortName;
        //
        private readonly Int32 baudrateDefault = 38400;
        //
        public RS232Setup() {
            Clear();
        }
        //
        public void Clear() {
            Baudrate = baudrateDefault;
            PortName = "COM1";
        }
        public override string ToString() {
            return String.Format("{0}: {1} Baud", PortName, Baudrate);
        }
        public void CopyTo(RS232Setup _RS232Setup) {
            _RS232Setup.Baudrate = this.Baudrate;
            _RS232Setup.PortName = this.PortName;
        }
        /// <summary>
        /// Builds a fresh default instance and then overwrites both fields through CopyTo.
        /// </summary>
        public RS232Setup Clone() {
            RS232Setup clone = new RS232Setup();
            this.CopyTo(clone);
            return clone;
        }
    }
}
