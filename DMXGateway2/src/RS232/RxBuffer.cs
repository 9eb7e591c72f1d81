/*
 * Reassembles text frames from a serial port or a TCP/IP port, whichever the chosen constructor
 * sets. DataReceived reads the waiting bytes into a string: STX starts a frame, and CR ends it and
 * runs Auswertung, whose result is answered as ACK or NAK. An incoming ACK or NAK goes to
 * RxQuittungEvent. Auswertung checks the frame, decodes hex pairs, verifies the checksum and
 * passes a GatewayDatensatz to RxEvent.
 */
using System;
using System.IO.Ports;
using DMXGateway2.IP;

namespace DMXGateway2.RS232
{
    public class RxBuffer
    {
        private SerialPort m_serialPort;
        private TcpIpPort  m_TcpIpPort;
        private string m_sRxBuffer;

        public delegate void RxEventHandler(GatewayDatensatz _gwd);
        public RxEventHandler _RxEvent;

        public event RxEventHandler RxEvent
        {
            add
            {
                _RxEvent += value;
            }
            remove
            {
                _RxEvent -= value;
            }
        }

        /// <summary>
        /// Returns true when at least one handler was attached and called, false when the record
        /// had no receiver.
        /// </summary>
        public bool ggfRxEvent(GatewayDatensatz _gwd)
        {
            if (_RxEvent != null) { _RxEvent(_gwd); return true; }
            return false;
        }


        //---------------------------------------------------------------

        public delegate void RxQuittungEventHandler(char _Quittung);
        public RxQuittungEventHandler _RxQuittungEvent;

        public event RxQuittungEventHandler RxQuittungEvent
        {
            add
            {
                _RxQuittungEvent += value;
            }
            remove
            {
                _RxQuittungEvent -= value;
            }
        }

        public bool ggfRxQuittungEvent(char _Quittung)
        {
            if (_RxQuittungEvent != null) { _RxQuittungEvent(_Quittung); return true; }
            return false;
        }


        //---------------------------------------------------------------
        public void DataReceived()
        {
            char ReceivedChar;
            // The count is taken once before the loop; bytes arriving meanwhile are read on the
            // next call.
            int Anzahl = 0;

            if (m_serialPort != null)
            {
                Anzahl = m_serialPort.BytesToRead;
            }
            else
            {
                Anzahl = m_TcpIpPort.BytesToRead;
            }

            for (int i = 0; i < Anzahl; ++i)
            {
                if (m_serialPort != null)
                {
                    ReceivedChar = Convert.ToChar(m_serialPort.ReadByte());
                }
                else
                {
                    ReceivedChar=Convert.ToChar(m_TcpIpPort.ReadByte());
                }

                // STX discards whatever was collected before, so partial data ahead of a new frame
                // start never reaches Auswertung.
                if (ReceivedChar == Hex.STX) Clear();
                AddChar(ReceivedChar);

                switch (ReceivedChar)
                {
                    // A peer acknowledgement is reported and then cleared, so it never becomes
                    // part of a frame.
                    case Hex.ACK: ggfRxQuittungEvent(Hex.ACK);
                        Clear();
                        break;

                    case Hex.CR:
                        {
                            string s = "";
                            // The reply is a single character, ACK if Auswertung accepted the
                            // frame and NAK otherwise; the buffer is cleared in both cases.
                            s += Auswertung() ? Hex.ACK : Hex.NAK;
                            if (m_serialPort != null)
                            {
                                m_serialPort.Write(s);
                            }
                            else
                            {
                                m_TcpIpPort.Write(s);
                            }
                            Clear();
                        }
                        break;

                    case Hex.NAK: ggfRxQuittungEvent(Hex.NAK);
                        Clear();
                        break;
                }
            }
        }
        //---------------------------------------------------------------
        public void ErrorReceived()
        {
            Clear();
        }
        //---------------------------------------------------------------
        public void PinChanged()
        {
        }
        //---------------------------------------------------------------

        /// <summary>
        /// Datensatzauswertung
        /// </summary>
        public bool Auswertung()
        {
            bool bOk = false;

            try
            {
                // A frame is STX, hex digit pairs and CR, so its length is 2 plus twice the byte
                // count and even; the shortest accepted frame, 6 characters, carries 2 bytes.
                if (m_sRxBuffer.Length < 6)
                    throw new Exception("CRxBuffer.Auswertung() Rx-String: too short!");

                if (m_sRxBuffer.Substring(0, 1) != Hex.STX.ToString()) 
                    throw new Exception("CRxBuffer.Auswertung() Rx-String: do not start with STX!");

                if (m_sRxBuffer.Substring(m_sRxBuffer.Length - 1, 1) != Hex.CR.ToString()) 
                    throw new Exception("CRxBuffer.Auswertung() Rx-String: do not end with CR!");

                if ((m_sRxBuffer.Length & 1) != 0) 
                    throw new Exception("CRxBuffer.Auswertung() Rx-String: length not even!");

                int iBuffLen = 0;
                byte[] RxBuffer = new byte[RS232Protokoll.RX_BUFFER_SIZE];
                int i;
                for (i = 0; i < RS232Protokoll.RX_BUFFER_SIZE; ++i)
                    RxBuffer[i] = 0;
                // Subtracting every decoded byte from 0xFF with byte wraparound reaches 0 only if
                // the bytes sum to 0xFF modulo 256; for 0x10 and 0xEF: 0xFF-0x10 = 0xEF, 0xEF-0xEF
                // = 0.
                byte Checksum = 0xff;

                int Ende = m_sRxBuffer.Length - 1;
                byte Byte;
                string s;
                for (i = 1; i < Ende; i += 2)
                {
                    s = m_sRxBuffer.Substring(i, 2);
                    Byte = Hex.HexToByte(s);
                    Checksum -= Byte;
                    RxBuffer[iBuffLen] = Byte;
                    ++iBuffLen;
                    // The check follows the store, so the array never overflows, but a frame
                    // filling it exactly is rejected: at most RX_BUFFER_SIZE - 1 bytes are
                    // accepted.
                    if (iBuffLen >= RS232Protokoll.RX_BUFFER_SIZE) throw new Exception("CRxBuffer.Auswertung() RxBuffer: overrun!");
                }

                if (Checksum != 0) throw new Exception("CRxBuffer.Auswertung() Checksum-Error!");

                // Daten ok -> Datensatzauswertung
                GatewayDatensatz gwDatensatz = new GatewayDatensatz(ref RxBuffer, iBuffLen);
                ggfRxEvent(gwDatensatz);
                bOk = true;
            }
            catch
            {
            }

            // Every exception above lands in the empty catch, leaving bOk false, so DataReceived
            // answers NAK.
            return bOk;
        }

        //---------------------------------------------------------------

        public RxBuffer(ref SerialPort _SerialPort)
        {
            m_serialPort = _SerialPort;
            m_TcpIpPort = null;
            Clear();
        }

        public RxBuffer(ref TcpIpPort _TcpIpPort)
        {
            m_serialPort = null;
            m_TcpIpPort = _TcpIpPort;
            Clear();
        }

        /// <summary>
        /// Löschen des Datenpuffers
        /// </summary>
        public void Clear()
        {
            m_sRxBuffer = "";
        }

        /// <summary>
        /// Anzufügendes Zeichen
        /// </summary>
        public void AddChar(char _cData)
        {
            m_sRxBuffer += _cData;
        }


    }//class


}
