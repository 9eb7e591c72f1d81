using System;
using System.Net;

namespace DMXGateway2.XPort
{
    /// <summary>
    /// One instance talks to a single XPort address and allows only one request in flight, guarded
    /// by m_Command.
    /// </summary>
    internal class XPortRecordReadWrite
    {
        /// <summary>
        /// Die Param. sind die einzelnen Gruppen("Records") der XPort Option-Bytes.
        /// Zusaetzlich sind Funktionen bereitgestellt um die einzelnen Records
        /// zu lesen, schreiben, aufzusetzen.
        /// </summary>
        // Allgemeines:
        static readonly byte COMMAND_EMPTY = 0x00;
        private IPAddress m_IPAddress;
        private XPortConfiguration m_Configuration;

        /// <summary>
        /// COMMAND_EMPTY means idle; any other value is the read command still awaiting its answer.
        /// </summary>
        private byte m_Command = COMMAND_EMPTY;

        public XPortRecord00 Record00;
        public XPortRecord01 Record01;
        public XPortRecord02 Record02;
        public XPortRecord03 Record03;
        public XPortRecord04 Record04;
        public XPortRecord05 Record05;
        public XPortRecord06 Record06;
        public XPortRecord07 Record07;
        public XPortRecord08 Record08;
        public XPortRecord09 Record09;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public XPortRecordReadWrite(IPAddress _IPAddress)
        {
            m_IPAddress = _IPAddress;
            Record00 = new XPortRecord00();
            Record01 = new XPortRecord01();
            Record02 = new XPortRecord02();
            Record03 = new XPortRecord03();
            Record04 = new XPortRecord04();
            Record05 = new XPortRecord05();
            Record06 = new XPortRecord06();
            Record07 = new XPortRecord07();
            Record08 = new XPortRecord08();
            Record09 = new XPortRecord09();
            m_Configuration = new XPortConfiguration();
            m_Configuration.Result += new EventHandler<XPortResult>(m_Configuration_Result);
        }
        /// <summary>
        /// Prüft ob eine aktive Kommunikation läuft
        /// </summary>
        private void checkBusy()
        {
            // Only read requests set m_Command, so a write or restart started while idle leaves
            // the flag clear and never blocks a second request.
            if (m_Command != COMMAND_EMPTY)
            {
                throw new Exception("XPort03 communication is in use");
            }
        }

        // TransferError
        //-------------------------
        private object TransferErrorLock = new object();
        /// <summary>Fehler beim Datentransfer</summary>
        public event EventHandler<XPortTransferError> TransferError
        //-------------------------
        {
            // Subscriptions are locked per event so handlers can be added or removed from other
            // threads while a result arrives.
            add { lock (TransferErrorLock) { m_TransferError += value; } }
            remove { lock (TransferErrorLock) { m_TransferError -= value; } }
        }
        private EventHandler<XPortTransferError> m_TransferError;
        /// <summary>
        /// Ereignis "TransferError" melden, wenn ein Fehler beim Datentransfer auftritt
        /// </summary>
        private void ggfXPortTransferError()
        {
            // Handlers run on the thread that raised the configuration result, not on the UI
            // thread; callers must marshal themselves.
            if (m_TransferError != null)
            {
                m_TransferError(this, new XPortTransferError());
            }
        }

        // RecordReceived
        //-------------------------
        private object RecordReceivedLock = new object();
        /// <summary>Es wurden Daten empfangen</summary>
        public event EventHandler<XPortRecordReceived> RecordReceived
        {
            add { lock (RecordReceivedLock) { m_RecordReceived += value; } }
            remove { lock (RecordReceivedLock) { m_RecordReceived -= value; } }
        }
        private EventHandler<XPortRecordReceived> m_RecordReceived;
        /// <summary>
        /// Ereignis "RecordReceived" melden, wenn Daten gelesen wurden.
        /// </summary>
        /// <param name="_Record">Record welcher empfangen wurde</param>
        private void ggfXPortRecordReceived(XPortRecord _Record)
        {
            if (m_RecordReceived != null)
            {
                m_RecordReceived(this, new XPortRecordReceived(_Record));
            }
        }

        // RecordTransmitted
        //-------------------------
        private object RecordTransmittedLock = new object();
        /// <summary>Daten vom PC wurden gesendet</summary>
        public event EventHandler<XPortRecordTransmitted> RecordTransmitted
        {
            add { lock (RecordTransmittedLock) { m_RecordTransmitted += value; } }
            remove { lock (RecordTransmittedLock) { m_RecordTransmitted -= value; } }
        }
        private EventHandler<XPortRecordTransmitted> m_RecordTransmitted;
        /// <summary>
        /// Ereignis "RecordTransmitted" melden, wenn ein/e Record/Recordgruppe gesendet wurde
        /// </summary>
        /// <param name="_Record">Record welcher gesendet wurde</param>
        private void ggfXPortRecordTransmitted(XPortRecord _Record)
        {
            if (m_RecordTransmitted != null)
            {
                m_RecordTransmitted(this, new XPortRecordTransmitted(_Record));
            }
        }

        // XPort Restart
        //-------------------------
        private object RestartLock = new object();
        /// <summary>XPort wurde neu gestartet</summary>
        public event EventHandler<System.EventArgs> Restart
        //-------------------------
        {
            add { lock (RestartLock) { m_Restart += value; } }
            remove { lock (RestartLock) { m_Restart -= value; } }
        }
        private EventHandler<System.EventArgs> m_Restart;
        /// <summary>
        /// Ereignis Restart melden.
        /// </summary>
        private void ggfXPortRestart()
        {
            if (m_Restart != null)
            {
                m_Restart(this, new EventArgs());
            }
        }

        // Ergebnis auswerten
        //-------------------------
        private void m_Configuration_Result(object sender, XPortResult _XPortResult)
        {
            // Buschkennung löschen.
            m_Command = COMMAND_EMPTY;

            // IsOk false means no answer came back in time; the busy flag has already been cleared
            // above, so a new request may start.
            if (_XPortResult.IsOk)    // No Response Timeout
            {
                // Byte 3 of the answer is the reply command; each case maps it to the record that
                // was read or written.
                switch (_XPortResult.Data[3]) //_XPortResult.Data[3] -> COMMAND
                {
                    case 0xFB: // Option Option-Bytes schreiben (0xFD)
                        // Byte 1 carries the status for a restart reply: 0x00 success, 0x01 error.
                        if (_XPortResult.Data[1] == 0x00) // 00 Command OK / 01 Fehler
                        {
                            // Event: Restart (Der XPort wurde neu gestartet)
                            ggfXPortRestart();
                        }
                        // On error the transmitted event for Record00 is raised, so subscribers
                        // see a write event instead of a restart event.
                        if (_XPortResult.Data[1] == 0x01)
                        {
                            // Command Error. Command fehlerhaft, keine Option-Bytes geschrieben,Event: Write erzeugen.-> -> Fehler.
                            ggfXPortRecordTransmitted(XPortRecord.Record00);
                        }
                        break;
                    case 0xB1: // Record 01 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record01);
                        break;
                    case 0xB2: // Record 02 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record02);
                        break;
                    case 0xB3: // Record 03 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record03);
                        break;
                    case 0xB4: // Record 04 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record04);
                        break;
                    case 0xB5: // Record 05 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record05);
                        break;
                    case 0xB6: // Record 06 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record06);
                        break;
                    case 0xB7: // Record 07 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record07);
                        break;
                    case 0xB8: // Record 08 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record08);
                        break;
                    case 0xB9: // Record 09 wurde geschrieben
                        ggfXPortRecordTransmitted(XPortRecord.Record09);
                        break;

                    // For reads the record parses the full answer before the event fires, so
                    // handlers see the new values.
                    case 0xD0: // Record 00 wurde gelesen
                        Record00.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record00);
                        break;
                    case 0xD1: // Record 01 wurde gelesen
                        Record01.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record01);
                        break;
                    case 0xD2: // Record 02 wurde gelesen
                        Record02.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record02);
                        break;
                    case 0xD3: // Record 03 wurde gelesen
                        Record03.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record03);
                        break;
                    case 0xD4: // Record 04 wurde gelesen
                        Record04.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record04);
                        break;
                    case 0xD5: // Record 05 wurde gelesen
                        Record05.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record05);
                        break;

                    case 0xD6: // Record 06 wurde gelesen
                        Record06.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record06);
                        break;
                    case 0xD7: // Record 07 wurde gelesen
                        Record07.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record07);
                        break;
                    case 0xD8: // Record 08 wurde gelesen
                        Record08.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record08);
                        break;
                    case 0xD9: // Record 09 wurde gelesen
                        Record09.Received(_XPortResult.Data);
                        ggfXPortRecordReceived(XPortRecord.Record09);
                        break;
                    // Unknown reply commands are dropped without any event; a caller waiting for
                    // one would get nothing.
                    default: // Daten unbekannt
                        break;
                }
            }
            else
            {
                // Event: TransferError -> Timout? Keine Antwort vom XPort. 
                ggfXPortTransferError();
            }
        }

        // Restart
        //-------------------------
        /// <summary>
        /// Starte XPort Restart...
        /// </summary>
        public void StartRestart()
        {
            // Restart does not set m_Command, so its answer does not hold the busy flag.
            checkBusy();
            byte Cmd = 0xFD; // Restart
            XPortRecordBase RecordBase = Record00; // Record 0x00
            // Frame is a 4-byte header plus the record payload, e.g. 4 + cbData bytes; the header
            // here starts 00 00 00, unlike the 00 01 00 of reads and writes.
            byte[] Buffer = new byte[4 + RecordBase.cbData];

            int Index = 0;
            Buffer[Index++] = 0x00;
            Buffer[Index++] = 0x00;
            Buffer[Index++] = 0x00;
            Buffer[Index++] = Cmd;
            for (int t = 0; t < RecordBase.cbData; t++)
            {
                Buffer[Index++] = RecordBase.Data[t];
            }
            m_Configuration.Transmit(m_IPAddress, Buffer);
        }


        // Read Record
        //-------------------------
        /// <summary>
        /// Lese RecordBase...
        /// </summary>
        /// <param name="_Command">CommandByte</param>
        private void StartReadRecordBase(byte _Command)
        {
            checkBusy();
            // Set before sending so a second call fails in checkBusy until the result handler
            // clears it.
            m_Command = _Command;
            // A read request has no payload: just the 4-byte header ending in the read command.
            byte[] Buffer = new byte[4];
            Buffer[0] = 0x00;
            Buffer[1] = 0x01;
            Buffer[2] = 0x00;
            Buffer[3] = m_Command;
            m_Configuration.Transmit(m_IPAddress, Buffer);
        }

        /// <summary>
        /// Lese Record00 (STX , 0x00 , LCD-Lenght(1) , LCD-Date(n) , ETX ) 
        /// </summary> 
        public void StartReadRecord00()
        {
            byte Cmd = 0xE0; // Read Record 00
            StartReadRecordBase(Cmd);
        }

        /// <summary>
        /// Lese Record01 ( IPAddress On(2) , NetMask On(3) , Gateway On(4) , DHCP(5) , Vollduplex(6) , COM1-COM2 , XPort-Name(1-3) , Config Pussword(1-3) ).
        /// </summary>
        public void StartReadRecord01()
        {
            byte Cmd = 0xE1; // Read Record 01
            StartReadRecordBase(Cmd);
        }
        /// <summary>
        /// Lese Record02 (AutoIncrement(0-1), IP(0-1), ConnectIP(0-3), Poll Char.(0-1), ... ).
        /// </summary>
        public void StartReadRecord02()
        {
            byte Cmd = 0xE2; // Read Record 02
            StartReadRecordBase(Cmd);
        }
        /// <summary>
        /// Lese Record03 (Local Port, Max Connections etc.).
        /// </summary>
        public void StartReadRecord03()
        {
            byte Cmd = 0xE3; // Read Record 03
            StartReadRecordBase(Cmd);
        }
        /// <summary>
        /// Lese Record04 ()
        /// </summary>
        public void StartReadRecord04()
        {
            byte Cmd = 0xE4; // Read Record 04
            StartReadRecordBase(Cmd);
        }
        /// <summary>
        /// Lese Record05 ()
        /// </summary>
        public void StartReadRecord05()
        {
            byte Cmd = 0xE5; // Read Record 05
            StartReadRecordBase(Cmd);
        }
        /// <summary>
        /// Lese Record06 ()
        /// </summary>
        public void StartReadRecord06()
        {
            byte Cmd = 0xE6; // Read Record 06
            StartReadRecordBase(Cmd);
        }

        /// <summary>
        /// Lese Record07 ()
        /// </summary>
        public void StartReadRecord07()
        {
            byte Cmd = 0xE7; // Read Record 07
            StartReadRecordBase(Cmd);
        }
        /// <summary>
        /// Lese Record08 ()
        /// </summary>
        public void StartReadRecord08()
        {
            byte Cmd = 0xE8; // Read Record 08
            StartReadRecordBase(Cmd);
        }

        /// <summary>
        /// Lese Record09 ()
        /// </summary>
        public void StartReadRecord09()
        {
            byte Cmd = 0xE9; // Read Record 09
            StartReadRecordBase(Cmd);
        }

        // Write Record
        //-------------------------
        private void StartWriteRecordBase(byte Cmd, XPortRecordBase RecordBase)
        {
            checkBusy();
            // Payload length follows the record's cbData; Data must hold at least that many bytes
            // or the copy throws.
            byte[] Buffer = new byte[4 + RecordBase.cbData];
            int Index = 0;
            Buffer[Index++] = 0x00;
            Buffer[Index++] = 0x01;
            Buffer[Index++] = 0x00;
            Buffer[Index++] = Cmd;
            for (int t = 0; t < RecordBase.cbData; t++)
            {
                Buffer[Index++] = RecordBase.Data[t];
            }
            m_Configuration.Transmit(m_IPAddress, Buffer);
        }

        /// <summary>
        /// Schreibe Record00(Restart XPort).
        /// </summary>
        public void StartWriteRecord00()
        {
            // Record00 is written with the restart command, so writing it also restarts the
            // device.
            byte Cmd = 0xFD; // Restart
            XPortRecordBase RecordBase = Record00;
            StartWriteRecordBase(Cmd, RecordBase);
        }

        /// <summary>
        /// Schreibe Record01(0xC1).
        /// </summary>
        public void StartWriteRecord01()
        {
            byte Cmd = 0xC1; // Write Record 01
            XPortRecordBase RecordBase = Record01;
            StartWriteRecordBase(Cmd, RecordBase);
        }
        /// <summary>
        /// Schreibe Record02(0xC2).
        /// </summary>
        public void StartWriteRecord02()
        {
            byte Cmd = 0xC2; // Write Record 02
            XPortRecordBase RecordBase = Record02;
            StartWriteRecordBase(Cmd, RecordBase);
        }
        /// <summary>
        /// Schreibe Record03(0xC3).
        /// </summary>
        public void StartWriteRecord03()
        {
            byte Cmd = 0xC3; // Write Record 03
            XPortRecordBase RecordBase = Record03;
            StartWriteRecordBase(Cmd, RecordBase);
        }
        /// <summary>
        /// Schreibe Record04(0xC4).
        /// </summary>
        public void StartWriteRecord04()
        {
            byte Cmd = 0xC4; // Write Record 04
            XPortRecordBase RecordBase = Record04;
            StartWriteRecordBase(Cmd, RecordBase);
        }
        /// <summary>
        /// Schreibe Record05(0xC5)
        /// </summary>
        public void StartWriteRecord05()
        {
            byte Cmd = 0xC5; // Write Record 05
            XPortRecordBase RecordBase = Record05;
            StartWriteRecordBase(Cmd, RecordBase);
        }
        /// <summary>
        /// Schreibe Record06(0xC6).
        /// </summary>
        public void StartWriteRecord06()
        {
            byte Cmd = 0xC6; // Write Record 06
            XPortRecordBase RecordBase = Record06;
            StartWriteRecordBase(Cmd, RecordBase);
        }

        /// <summary>
        /// Schreibe Record07(0xC7).
        /// </summary>
        public void StartWriteRecord07()
        {
            byte Cmd = 0xC7; // Write Record 07
            XPortRecordBase RecordBase = Record07;
            StartWriteRecordBase(Cmd, RecordBase);
        }
    }


    #region Record08

    /// <summary>
    /// Fixed 126-byte record; Data is sized from cbData after m_cbData is set, so the order
    /// matters.
    /// </summary>
    public class XPortRecord08 : XPortRecordBase
    {
        private const int RecordSize = 126;

        /// <summary>
        /// Konstructor
        /// </summary>
        public XPortRecord08()
        {
            m_cbData = RecordSize;
            Data = new byte[cbData];
        }
    }
    #endregion
}
