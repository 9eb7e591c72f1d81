/*
 * Runs a dialog that downloads compiled memory blocks to a device over a serial port or over
 * TCP/IP, then restarts the device. One field, m_DownloadPhase, drives the whole run. Protocol and
 * record callbacks, which may arrive on other threads, mostly just move it from a WaitFor phase to
 * the matching Received phase, or to Timeout or Error. The 10 ms UI timer acts on the Received
 * phases: it updates the display and issues the next request. The sequence is version query,
 * configuration query, download start, chunks of up to 16 bytes per compiler memory block,
 * download stop and restart. Over IP, the stop is followed by reading eight records, rewriting two
 * of them with the project's network settings, and restarting both the gateway and the record
 * endpoint before the run finishes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Net;
using ProfileInfo;
using DMXGateway2;
using DMXGateway2.IP;
using DMXGateway2.RS232;
using DMXGateway2.Compiler;
using DMXGateway2.XPort;

namespace DMXGateway2
{
    public partial class FormDownload : Form
    {
        #region Const

        /// <summary>
        /// Phases come in WaitFor/Received pairs. A callback moves a WaitFor phase to its Received
        /// partner, and the timer tick handles the Received phase and stores the next WaitFor
        /// phase. A callback that arrives in any phase it does not expect leaves the phase
        /// unchanged.
        /// </summary>
        private enum DownloadPhase
        {
            /// <summary>
            /// Initial phase. The tick ignores it until buttonStart sets Start.
            /// </summary>
            WaitForStart                        = 0,
            /// <summary>
            /// Set by any callback that catches an exception, by TransferError, and by the tick
            /// after a Timeout. No code leaves this phase, so the run stops here until the dialog
            /// is closed.
            /// </summary>
            Error                               = 1,
            Start                               = 2,
            Ende                                = 3,
            /// <summary>
            /// Set by RxTimeoutEvent whatever the current phase is, so it can interrupt any waiting
            /// step.
            /// </summary>
            Timeout                             = 4,

            WaitForVersion                      = 5,
            VersionGetReceived                  = 6,
            WaitForConfig                       = 7,
            ConfigGetReceived                   = 8,

            WaitForDownloadStart                = 9,
            DownloadStartReceived               =10,
            WaitForDownloadData                 =11,
            DownloadDataReceived                =12,
            WaitForDownloadStop                 =13,
            DownloadStopReceived                =14,

            /// <summary>
            /// The eight record reads run strictly in order 00 to 07. Each WaitFor phase here is
            /// left only by the RecordReceived event.
            /// </summary>
            WaitForReceivedXPortRecord00        =15,
            WaitForReceivedXPortRecord01        =16,
            WaitForReceivedXPortRecord02        =17,
            WaitForReceivedXPortRecord03        =18,
            WaitForReceivedXPortRecord04        =19,
            WaitForReceivedXPortRecord05        =20,
            WaitForReceivedXPortRecord06        =21,
            WaitForReceivedXPortRecord07        =22,

            ReceivedXPortRecord00               =23,
            ReceivedXPortRecord01               =24,
            ReceivedXPortRecord02               =25,
            ReceivedXPortRecord03               =26,
            ReceivedXPortRecord04               =27,
            ReceivedXPortRecord05               =28,
            ReceivedXPortRecord06               =29,
            ReceivedXPortRecord07               =30,

            /// <summary>
            /// The tick only ever writes records 00 and 03, so only those two wait phases are used
            /// in the write chain.
            /// </summary>
            WaitForWrittenXPortRecord00         =31,
            WaitForWrittenXPortRecord01         =32,
            WaitForWrittenXPortRecord02         =33,
            WaitForWrittenXPortRecord03         =34,
            WaitForWrittenXPortRecord04         =35,
            WaitForWrittenXPortRecord05         =36,
            WaitForWrittenXPortRecord06         =37,
            WaitForWrittenXPortRecord07         =38,

            WrittenXPortRecord00                =39,
            WrittenXPortRecord01                =40,
            WrittenXPortRecord02                =41,
            WrittenXPortRecord03                =42,
            WrittenXPortRecord04                =43,
            WrittenXPortRecord05                =44,
            WrittenXPortRecord06                =45,
            WrittenXPortRecord07                =46,

            /// <summary>DMXGateway2 restarten</summary>
            WaitForRestartGateway               =47,
            /// <summary>
            /// Reached when the protocol acknowledgement arrives while the phase is
            /// WaitForRestartGateway.
            /// </summary>
            GatewayRestarted                    =48,

            /// <summary>XPort restarten</summary>
            WaitForWrittenXPortRestart          =49,
            XPortRestarted                      =50,
            /// <summary>ConsoleAdapter restarten</summary>
            WaitForRestart                      =51,
            /// <summary>
            /// Reached either from the RS232 restart acknowledgement or from the record endpoint's
            /// Restart event. The tick handles both the same way, as the finished run.
            /// </summary>
            RestartReceived                     =52,

            /// <summary>
            /// Final phase after a successful run. The tick does nothing more, and the user closes
            /// the dialog.
            /// </summary>
            WaitForExit                         =53
        }
        /// <summary>
        /// A block bar with Maximum 0 and Value 0 marks "no block active". AnzeigeBlockStatus then
        /// clears its label instead of showing "0/0 Byte".
        /// </summary>
        private static readonly int PROGRESS_VALUE_INVALID = 0;
        /// <summary>Data pro Datensatz</summary>
        private static readonly int MAX_DATA_PRO_TELEGRAMM = 16;

        #endregion

        #region Member

        /// <summary>Logdateien schreiben</summary>
        DMXGateway2.ALBEZO.Log.Log m_AppLog;
        /// <summary>Schnittstelle für Download</summary>
        System.IO.Ports.SerialPort m_serialPort;
        /// <summary>Schnittstelle für Download</summary>
        TcpIpPort m_TcpIpPort;
        /// <summary>Kommunikation über Protokoll</summary>
        RS232Protokoll m_Protokoll;
        /// <summary>Phase des Downloads</summary>
        DownloadPhase m_DownloadPhase;
        /// <summary>Informationsblock für ConsoleDevice</summary>
        DataVersion m_DataVersion;
        /// <summary>Informationsblock für ConsoleAdapter</summary>
        DataConfig m_DataConfig;
        /// <summary>Profilinformationen</summary>
        ProfileInfo4 m_Profile;
        /// <summary>Sprache</summary>
        DMXGateway2.ALBEZO.Sprache.DMX2Sprache m_Sprache;
        /// <summary>Projekt</summary>
        DMX2ProjektDaten m_ProjektDaten;
        /// <summary>Compiler</summary>
        DMXCompiler m_Compiler;
        /// <summary>Speicherbereiche</summary>
        Speicherflaeche m_Memory;
        /// <summary>Downloadadresse (Anfang)</summary>
        int m_DownloadAddr;
        /// <summary>Downloadqueue (Anzahl der noch zu  downloadenden Bytes)</summary>
        int m_DownloadCount;
        /// <summary>Feld-Index der Downloadeinheit</summary>
        int m_DownloadOffset;
        /// <summary>Summe aller Bytes für Download</summary>
        int m_SummeToDownload;
        /// <summary>Summe aller downgeloadeten Bytes</summary>
        int m_SummeDownloaded;
        /// <summary>Via RS232 oder IP</summary>
        bool m_ViaRS232;
        /// <summary>XPortRecords über IP übertragen</summary>
        XPortRecordReadWrite m_XPortRecordReadWrite;

        // Texts für Infozeile
        string textWarteAufStart;
        /// <summary>
        /// These info-line texts, like textWarteAufStart above, stay null until Translate fills
        /// them during Load, so nothing may show them earlier.
        /// </summary>
        string textVersionGet;
        string textConfigGet;
        string textRestart;
        string textFertig;
        string textErrorOpenIP;
        string textReadXPortRecord;
        string textWriteXPortRecord;
        /// <summary>
        /// Shown by the TransferError handler through invokeInfoStatus and in a message box.
        /// </summary>
        string textErrorXPortDataTransfer;
        string textXPortRestart;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Stores the collaborators and creates exactly one transport with the protocol bound to
        /// it. No port is opened here; that happens in Load.
        /// </summary>
        public FormDownload(
            DMXGateway2.ALBEZO.Log.Log _AppLog,
            ProfileInfo4 _Profile,
            DMXGateway2.ALBEZO.Sprache.DMX2Sprache _Sprache,
            DMX2ProjektDaten _ProjektDaten,
            DMXGateway2.Compiler.DMXCompiler _Compiler,
            bool _ViaRS232)
        {
            m_AppLog = _AppLog;
            m_Profile = _Profile;
            m_Sprache = _Sprache;
            m_ProjektDaten = _ProjektDaten;
            m_Compiler = _Compiler;
            m_ViaRS232 = _ViaRS232;

            InitializeComponent();

            m_DataVersion = null;
            m_DataConfig = null;
            m_XPortRecordReadWrite = null;
            // The timer is not running yet, because Load enables it. The phase therefore stays
            // WaitForStart until the user clicks Start.
            m_DownloadPhase = DownloadPhase.WaitForStart;
            // Only one of m_serialPort and m_TcpIpPort is created. Load and FormClosed test
            // m_serialPort != null to choose their path, so this choice must stay in step with
            // m_ViaRS232.
            if (m_ViaRS232)
            {
                m_serialPort = new SerialPort();
                // The protocol sends and receives through the port passed here. Load opens the
                // port before calling m_Protokoll.Open.
                m_Protokoll = new RS232Protokoll(ref m_serialPort);
            }
            else
            {
                m_TcpIpPort = new TcpIpPort();
                m_Protokoll = new RS232Protokoll(ref m_TcpIpPort);
            }
        }

        #endregion

        #region Funktionen

        #region OVERRIDES

        /// <summary>
        /// alles initialisieren
        /// </summary>
        private void FormDownload_Load(object sender, EventArgs e)
        {
            // alle Texte übersetzen
            Translate();
            // Display initialisieren
            m_SummeToDownload = m_Compiler.BytesToDownload;
            // The total comes from the compiler and becomes progressBarSumme.Maximum at Start. The
            // downloaded count starts again from zero for each dialog.
            m_SummeDownloaded = 0;
            // Anzeigen
            AnzeigeSummenStatus();
            //
            if (m_serialPort != null)
            {
                // If the port cannot be opened, the dialog ends with DialogResult.Abort before the
                // protocol is opened or the timer is started. This sets it apart from the Cancel
                // result that buttonExit gives.
                if (!OpenComPort())
                {
                    DialogResult = DialogResult.Abort;
                    Close();
                    return;
                }
                // Appended only after Translate, which has just replaced Text with the translated
                // caption. Doing it earlier would lose the port name and baud rate from the title.
                Text += string.Format(" - {0}: {1} Bd", m_serialPort.PortName, m_serialPort.BaudRate);
            }
            else
            {
                if (!OpenTctIpPort())
                {
                    DialogResult = DialogResult.Abort;
                    Close();
                    return;
                }
                Text += string.Format(" - {0}:{1}", m_TcpIpPort.IpAddr, m_TcpIpPort.IpPort);
                // 2014-11-09 - Erzeugen und Kontakt zum XPort aufnehmen
                IPAddress _XPortIPAddr = IPAddress.Parse(m_TcpIpPort.IpAddr);
                // IPAddress.Parse accepts only a literal address, not a host name, so IpAddr must
                // hold one. Record transfers go to the same address as the TCP connection.
                m_XPortRecordReadWrite = new XPortRecordReadWrite(_XPortIPAddr);
                m_XPortRecordReadWrite.TransferError += new EventHandler<XPortTransferError>(m_XPortRecordReadWrite_TransferError);
                m_XPortRecordReadWrite.RecordReceived += new EventHandler<XPortRecordReceived>(m_XPortRecordReadWrite_RecordReceived);
                m_XPortRecordReadWrite.RecordTransmitted += new EventHandler<XPortRecordTransmitted>(m_XPortRecordReadWrite_RecordTransmitted);
                m_XPortRecordReadWrite.Restart += new EventHandler<EventArgs>(m_XPortRecordReadWrite_Restart);
            }
            //
            m_Protokoll.Open();
            // The protocol is opened only after the port is open and the handlers are attached.
            // The timer starts last, so the first ticks see WaitForStart and do nothing.
            textBoxInfo.Text = textWarteAufStart;
            timerDownloadPhase.Enabled = true;
        }

        /// <summary>
        /// Closes the protocol before the port it uses, then detaches the handlers inside
        /// CloseComPort or CloseTctIpPort. As in Load, a non-null m_serialPort selects the serial
        /// path.
        /// </summary>
        private void FormDownload_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Protokoll.Close();
            if (m_serialPort != null)
                CloseComPort();
            else
                CloseTctIpPort();
        }

        #endregion

        #region üBERSETZEN

        /// <summary>
        /// Alle Texte des Formulars übersetzen
        /// </summary>
        private void Translate()
        {
            // The caption gets an " - RS232" or " - IP" suffix from m_ViaRS232. Load later appends
            // the port details to this text.
            Text = m_Sprache.TranslateText(Name, "Caption") + " - " + (m_ViaRS232 ? "RS232" : "IP");
            #region TRANSLATE MAIN FORM 
            // The value of every non-public instance and static field is handed to
            // TranslateObject: controls, collaborators and constants alike. The info texts below
            // are still null during this loop.
            FieldInfo[] fieldInfo = GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            foreach (FieldInfo field in fieldInfo)
                m_Sprache.TranslateObject(this, field.GetValue(this));
            #endregion

            // Texts für Infozeile
            textWarteAufStart = m_Sprache.TranslateText(Name, "textWarteAufStart");
            // Each info text is looked up by the form's Name and a key equal to the field's own
            // name.
            textVersionGet = m_Sprache.TranslateText(Name, "textVersionGet");
            textConfigGet = m_Sprache.TranslateText(Name, "textConfigGet");
            textRestart = m_Sprache.TranslateText(Name, "textRestart");
            textFertig = m_Sprache.TranslateText(Name, "textFertig");
            textErrorOpenIP = m_Sprache.TranslateText(Name, "textErrorOpenIP");
            textReadXPortRecord = m_Sprache.TranslateText(Name, "textReadXPortRecord");
            textWriteXPortRecord = m_Sprache.TranslateText(Name, "textWriteXPortRecord");
            textErrorXPortDataTransfer = m_Sprache.TranslateText(Name, "textErrorXPortDataTransfer");
            textXPortRestart = m_Sprache.TranslateText(Name, "textXPortRestart");
        }

        #endregion

        #region ANZEIGE

        /// <summary>
        /// Inform.-String am Ende der Infozeile ausgeben
        /// </summary>
        public delegate void InfoStatusCallback(string _Status);
        /// <summary>
        /// Touches textBoxInfo, so it must run on the form's thread. The timer tick calls it
        /// directly, and each status also goes to the debug log.
        /// </summary>
        private void showInfoStatus(string _Status)
        {
            textBoxInfo.Text = _Status;
            m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, _Status);
        }
        /// <summary>
        /// Control.Invoke runs showInfoStatus on the thread that owns the form's handle and blocks
        /// until it has finished. This is the route for callers that are not on the form's thread.
        /// </summary>
        private void invokeInfoStatus(string _Status)
        {
            InfoStatusCallback d = new InfoStatusCallback(showInfoStatus);
            Invoke(d, new object[] { _Status });
        }

        /// <summary>
        /// Download-Summen-Status formatieren
        /// </summary>
        private void AnzeigeSummenStatus()
        {
            // For example, 48 of 1024 bytes shows "48/1024 Byte". The timer tick calls it after
            // each acknowledged chunk.
            labelSummeStatus.Text = string.Format("{0}/{1} Byte", m_SummeDownloaded, m_SummeToDownload);
        }

        /// <summary>
        /// Download-Block-Status formatieren
        /// </summary>
        private void AnzeigeBlockStatus()
        {
            // An idle bar (Value 0, Maximum PROGRESS_VALUE_INVALID) clears the label. Otherwise
            // Value 16 of a 40-byte block shows "16/40 Byte".
            if ((progressBarBlock.Value == 0) &&
                (progressBarBlock.Maximum == PROGRESS_VALUE_INVALID))
                labelBlockStatus.Text = string.Empty;
            else
                labelBlockStatus.Text = string.Format("{0}/{1} Byte", progressBarBlock.Value, progressBarBlock.Maximum);
        }

        private delegate void labelInfoStatusCallback(string _Text);

        /// <summary>
        /// Writes labelInfoStatus directly, so, like showInfoStatus, it must run on the form's
        /// thread.
        /// </summary>
        private void labelInfoStatusInvoker(string _Text)
        {
            labelInfoStatus.Text = _Text;
        }

        #endregion

        #region RS232/TCP-IP

        /// <summary>
        /// Sets the line and then waits the settle time from DelayForRS232 that matches the new
        /// state. OpenComPort raises DTR before RTS, and CloseComPort lowers them in reverse order.
        /// </summary>
        private void SetRTS(bool _State)
        {
            m_serialPort.RtsEnable = _State;
            if (_State)
                DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_RTS_TRUE);
            else
                DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_RTS_FALSE);
        }

        private void SetDTR(bool _State)
        {
            m_serialPort.DtrEnable = _State;
            if (_State)
                DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_DTR_TRUE);
            else
                DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_DTR_FALSE);
        }

        /// <summary>
        /// Takes address and port from the project's IPSetup. It opens only a port that is closed
        /// and attaches the protocol handlers on success. Any exception shows a message box, is
        /// logged, and returns false.
        /// </summary>
        private bool OpenTctIpPort()
        {
            try
            {
                m_TcpIpPort.IpAddr = m_ProjektDaten.IPSetup.IPAddr;
                m_TcpIpPort.IpPort = m_ProjektDaten.IPSetup.IPPort;
                // A port that is already open is reused as it is.
                if (!m_TcpIpPort.IsOpen)
                {
                    m_TcpIpPort.Open();
                    // Open may return without an exception yet leave the port closed. That case is
                    // turned into an exception carrying the translated error text.
                    if (!m_TcpIpPort.IsOpen)
                    {
                        m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, textErrorOpenIP);
                        throw new Exception(textErrorOpenIP);
                    }
                }
                // Handlers are attached only after the port is known to be open, so a failed open
                // leaves none attached.
                m_Protokoll.RxEvent += new RS232Protokoll.RxEventHandler(m_Protokoll_RxEvent);
                m_Protokoll.RxQuittungEvent += new RS232Protokoll.RxQuittungEventHandler(m_Protokoll_RxQuittungEvent);
                m_Protokoll.RxTimeoutEvent += new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Info, "OpenTctIpPort");
                return true;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, er.Message);
                return false;
            }
        }

        private void CloseTctIpPort()
        {
            // Detaching with new delegate instances works because C# delegates compare equal by
            // target and method.
            m_Protokoll.RxEvent -= new RS232Protokoll.RxEventHandler(m_Protokoll_RxEvent);
            m_Protokoll.RxQuittungEvent -= new RS232Protokoll.RxQuittungEventHandler(m_Protokoll_RxQuittungEvent);
            m_Protokoll.RxTimeoutEvent -= new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);
            // Port schließen
            m_TcpIpPort.Close();
            m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Info, "CloseTctIpPort");
        }

        /// <summary>
        /// Applies the port name and baud rate from ComSetup with fixed 8N1 framing. On any
        /// exception it shows a message box, logs, and returns false.
        /// </summary>
        private bool OpenComPort()
        {
            try
            {
                m_serialPort.PortName = m_ProjektDaten.ComSetup.PortName;
                m_serialPort.BaudRate = m_ProjektDaten.ComSetup.Baudrate;
                m_serialPort.DataBits = 8;
                m_serialPort.StopBits = StopBits.One;
                m_serialPort.Parity = Parity.None;
                if (!m_serialPort.IsOpen)
                {
                    // Only when this call opened the port are DTR and then RTS raised, each
                    // followed by its settle delay.
                    m_serialPort.Open();
                    SetDTR(true);
                    SetRTS(true);
                }
                // Handlers are attached last, so a failed open leaves none attached.
                m_Protokoll.RxEvent += new RS232Protokoll.RxEventHandler(m_Protokoll_RxEvent);
                m_Protokoll.RxQuittungEvent += new RS232Protokoll.RxQuittungEventHandler(m_Protokoll_RxQuittungEvent);
                m_Protokoll.RxTimeoutEvent += new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Info, "OpenComPort");
                return true;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, er.Message);
                return false;
            }
        }

        private void CloseComPort()
        {
            // Handlers are removed first, so no protocol event reaches the form while the lines
            // drop and the port closes.
            m_Protokoll.RxEvent -= new RS232Protokoll.RxEventHandler(m_Protokoll_RxEvent);
            m_Protokoll.RxQuittungEvent -= new RS232Protokoll.RxQuittungEventHandler(m_Protokoll_RxQuittungEvent);
            m_Protokoll.RxTimeoutEvent -= new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);
            // Port schließen
            if (m_serialPort.IsOpen)
            {
                // The lines are only lowered while the port is still open, in the reverse order of
                // OpenComPort.
                SetRTS(false);
                SetDTR(false);
            }
            m_serialPort.Close();
            m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Info, "CloseComPort");
        }

        #endregion

        #region XPortRecordReadWrite

        /// <summary>
        /// Acts only in WaitForWrittenXPortRestart and goes straight to RestartReceived, which the
        /// tick treats as the end of the run. In any other phase the event is ignored.
        /// </summary>
        void m_XPortRecordReadWrite_Restart(object sender, EventArgs e)
        {
            try
            {
                // The event arguments are not inspected; only the current phase decides what
                // happens.
                switch (m_DownloadPhase)
                {
                    case DownloadPhase.WaitForWrittenXPortRestart:
                        m_DownloadPhase = DownloadPhase.RestartReceived;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, er.Message);
                m_DownloadPhase = DownloadPhase.Error;
            }
        }

        /// <summary>
        /// Maps each WaitForWrittenXPortRecord0n to WrittenXPortRecord0n. A transmission reported
        /// in any other phase is ignored. The tick then issues the next write.
        /// </summary>
        void m_XPortRecordReadWrite_RecordTransmitted(object sender, XPortRecordTransmitted e)
        {
            try
            {
                switch (m_DownloadPhase)
                {
                    case DownloadPhase.WaitForWrittenXPortRecord00:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord00;
                        break;
                    case DownloadPhase.WaitForWrittenXPortRecord01:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord01;
                        break;
                    case DownloadPhase.WaitForWrittenXPortRecord02:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord02;
                        break;
                    case DownloadPhase.WaitForWrittenXPortRecord03:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord03;
                        break;
                    case DownloadPhase.WaitForWrittenXPortRecord04:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord04;
                        break;
                    case DownloadPhase.WaitForWrittenXPortRecord05:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord05;
                        break;
                    case DownloadPhase.WaitForWrittenXPortRecord06:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord06;
                        break;
                    case DownloadPhase.WaitForWrittenXPortRecord07:
                        m_DownloadPhase = DownloadPhase.WrittenXPortRecord07;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, er.Message);
                m_DownloadPhase = DownloadPhase.Error;
            }
        }

        /// <summary>
        /// Maps each WaitForReceivedXPortRecord0n to ReceivedXPortRecord0n. The tick later reads
        /// the data from the matching Record0n property, not from the event arguments.
        /// </summary>
        void m_XPortRecordReadWrite_RecordReceived(object sender, XPortRecordReceived e)
        {
            try
            {
                switch (m_DownloadPhase)
                {
                    case DownloadPhase.WaitForReceivedXPortRecord00:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord00;
                        break;
                    case DownloadPhase.WaitForReceivedXPortRecord01:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord01;
                        break;
                    case DownloadPhase.WaitForReceivedXPortRecord02:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord02;
                        break;
                    case DownloadPhase.WaitForReceivedXPortRecord03:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord03;
                        break;
                    case DownloadPhase.WaitForReceivedXPortRecord04:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord04;
                        break;
                    case DownloadPhase.WaitForReceivedXPortRecord05:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord05;
                        break;
                    case DownloadPhase.WaitForReceivedXPortRecord06:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord06;
                        break;
                    case DownloadPhase.WaitForReceivedXPortRecord07:
                        m_DownloadPhase = DownloadPhase.ReceivedXPortRecord07;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, er.Message);
                m_DownloadPhase = DownloadPhase.Error;
            }
        }

        /// <summary>
        /// Switches to Error in every phase, with no check of the current phase. The info line is
        /// updated through Invoke, and the same text is shown in a message box and logged.
        /// </summary>
        void m_XPortRecordReadWrite_TransferError(object sender, XPortTransferError e)
        {
            string _Err = textErrorXPortDataTransfer;
            invokeInfoStatus(_Err);
            MessageBox.Show(_Err);
            m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, _Err);
            m_DownloadPhase = DownloadPhase.Error;
        }

        #endregion

        #region RS232-Event

        /// <summary>
        /// Unconditional. The next tick logs it, shows "Timeout" and moves to Error.
        /// </summary>
        private void m_Protokoll_RxTimeoutEvent()
        {
            m_DownloadPhase = DownloadPhase.Timeout;
        }

        /// <summary>
        /// The acknowledgement character is not inspected: any acknowledgement advances one of the
        /// four waiting phases. For example, WaitForDownloadData becomes DownloadDataReceived, and
        /// the tick then sends the next chunk.
        /// </summary>
        void m_Protokoll_RxQuittungEvent(char _Quittung)
        {
            try
            {
                switch (m_DownloadPhase)
                {
                    case DownloadPhase.WaitForDownloadStart:
                        m_DownloadPhase = DownloadPhase.DownloadStartReceived;
                        break;
                    case DownloadPhase.WaitForDownloadData:
                        m_DownloadPhase = DownloadPhase.DownloadDataReceived;
                        break;
                    case DownloadPhase.WaitForRestart:
                        m_DownloadPhase = DownloadPhase.RestartReceived;
                        break;
                    case DownloadPhase.WaitForRestartGateway:
                        m_DownloadPhase = DownloadPhase.GatewayRestarted;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, er.Message);
                m_DownloadPhase = DownloadPhase.Error;
            }
        }

        /// <summary>
        /// Protocol-Event 
        /// 
        /// Da sich das Event aus einem anderen Thread meldet und die Variable
        /// [m_DownloadPhase] 
        /// sonst verändern.
        /// Die Weiterbearbeitung wird aber nicht dort vorgenommen, sondern
        /// im Timer-Tick-Event - zuerst muss aber der Timer gestoppt werden.
        /// Damit ist gewährleistet, dass beide Threads nicht in die gleichen Situationen laufen.
        /// </summary>
        private void m_Protokoll_RxEvent(GatewayDatensatz _gwd)
        {
            try
            {
                m_AppLog.sInfo = "m_Protokoll_RxEvent: Phase = " + m_DownloadPhase.ToString();
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_AppLog.sInfo);
                // Each waiting phase accepts only its own response code. Any other code raises an
                // exception, so the catch below shows it and stops the run in Error.
                switch (m_DownloadPhase)
                {
                    case DownloadPhase.WaitForVersion:
                        if (_gwd.Funktion != RS232Protokoll.VERSION_GET_RESPONSE)
                            throw new Exception("_gwd.Funktion != RS232Protokoll.VERSION_GET_RESPONSE");
                        // Versionsinformationen des Konsolgeräts extrahieren
                        m_DataVersion = new DataVersion(_gwd);
                        // Download-Phase weiterschalten
                        m_DownloadPhase = DownloadPhase.VersionGetReceived;
                        break;
                    case DownloadPhase.WaitForConfig:
                        if (_gwd.Funktion != RS232Protokoll.CONFIG_GET_RESPONSE)
                            throw new Exception("_gwd.Funktion != RS232Protokoll.CONFIG_GET_RESPONSE");
                        // Konfigurationsinformationen des Konsolgeräts extrahieren
                        m_DataConfig = new DataConfig(_gwd);
                        // Download-Phase weiterschalten
                        m_DownloadPhase = DownloadPhase.ConfigGetReceived;
                        break;
                    case DownloadPhase.WaitForDownloadStop:
                        if (_gwd.Funktion != RS232Protokoll.DOWNLOAD_STOP_RESPONSE)
                            throw new Exception("_gwd.Funktion != RS232Protokoll.DOWNLOAD_STOP_RESPONSE");
                        m_DownloadPhase = DownloadPhase.DownloadStopReceived;
                        break;
                    // In the data and restart phases, the acknowledgement has already moved the
                    // phase, so the record that follows is ignored here.
                    default:
                        // Received-Events die aufgrund der Quittungen zuerst gemeldet werden.
                        break;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Error, er.Message);
                m_DownloadPhase = DownloadPhase.Error;
            }
        }
        #endregion


        #region DownloadPhase

        private void timerDownloadPhase_Tick(object sender, EventArgs e)
        {
            // The timer stays off for the whole handler, so a message box or a slow protocol call
            // cannot let a nested tick run the same phase again. It is switched back on at the
            // end.
            timerDownloadPhase.Enabled = false;
            // Only Start, Timeout and the Received phases do work. WaitFor phases have no case
            // here and just wait for the next tick.
            switch (m_DownloadPhase)
            {
                case DownloadPhase.Timeout:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());
                    m_DownloadPhase = DownloadPhase.Error;
                    MessageBox.Show("Timeout");
                    break;

                // Set by buttonStart, so this case runs on the first tick after the click.
                case DownloadPhase.Start:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());

                    // 1. Daten der progressBar initialisieren
                    progressBarBlock.Minimum = 0;
                    progressBarBlock.Value = 0;
                    // Marks the block bar idle until the first memory block sets a real maximum.
                    progressBarBlock.Maximum = PROGRESS_VALUE_INVALID;
                    progressBarSumme.Minimum = 0;
                    progressBarSumme.Value = m_SummeDownloaded;
                    // Setting Value above Maximum makes ProgressBar throw, so the blocks the
                    // compiler hands out must not add up to more than BytesToDownload.
                    progressBarSumme.Maximum = m_SummeToDownload;
                    // 2. Versionsdaten vom ConsolDevice abfragen
                    textBoxInfo.Text = textVersionGet;
                    // 3. Nächste Download-Phase festlegen
                    m_DownloadPhase = DownloadPhase.WaitForVersion;
                    // 4. VersionGet-Anforderung aus dem Protokoll starten
                    m_Protokoll.VersionGet();
                    break;

                // RxEvent has already built m_DataVersion from the version response before
                // switching to this phase.
                case DownloadPhase.VersionGetReceived:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());
                    // 1. Anzeige der Versionsdaten vom ConsoleDevice abfragen
                    showInfoStatus(m_DataVersion.ToString());
                    // 3. Nächste Download-Phase festlegen
                    textBoxInfo.Text = textConfigGet;
                    // As in every step of this switch, the wait phase is stored before the request
                    // goes out. The response arrives on another thread, and a fast reply that
                    // found the old phase would be ignored.
                    m_DownloadPhase = DownloadPhase.WaitForConfig;
                    // 4. ConfigGet-Anforderung aus dem Protokoll starten
                    m_Protokoll.ConfigGet();
                    break;

                case DownloadPhase.ConfigGetReceived:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());
                    // 1. Speicherbereich für Download erzeugen
                    string info = string.Format("{2} - Flash 0x{0:X4}..0x{1:X4}", m_DataConfig.Flash.Start, m_DataConfig.Flash.End, m_DataVersion.ToString());
                    // For example, Flash.Start 0x0100 and End 0x7FFF show "<version> - Flash
                    // 0x0100..0x7FFF". The configuration is used only for this display.
                    showInfoStatus(info);
                    // 2. Download vorbereiten - wahrscheinlich wird das ConsolDevice in einen anderen
                    // Startmode gesetzt (also ggf. Reset ausführen)
                    // Hier wird der sog. Download-Modus aktiviert - das ConsolDevice wird resetet und meldet sich neu.
                    m_DownloadPhase = DownloadPhase.WaitForDownloadStart;
                    // 3. DownloadStart-Anforderung aus dem Protokoll starten
                    m_Protokoll.DownloadStart();
                    break;

                // InitDownloadBlock sets the phase to DownloadDataReceived itself. The next tick
                // therefore sends the first chunk at once, without waiting for an acknowledgement.
                case DownloadPhase.DownloadStartReceived:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());
                    // 1. Erster Speicherbereich
                    m_Memory = m_Compiler.GetFirstMemory();
                    // 2. Anhang des Downloads einrichten
                    InitDownloadBlock();
                    // 3. Erster Downloadblock wurde bereits bearbeitet
                    break;

                // Reached both after each data acknowledgement and straight after
                // InitDownloadBlock. In the second case m_DownloadOffset is 0, and both bars show
                // the start of the new block.
                case DownloadPhase.DownloadDataReceived:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());
                    // Anzeige-Werte setzen
                    progressBarBlock.Value = m_DownloadOffset;
                    AnzeigeBlockStatus();
                    progressBarSumme.Value = m_SummeDownloaded;
                    AnzeigeSummenStatus();
                    // True means a chunk has just been sent and the run now waits for its
                    // acknowledgement. False means the block is used up and no data went out on
                    // this tick.
                    if (FillDownloadData())
                    {
                        // 1. Nächste Download-Phase festlegen
                        m_DownloadPhase = DownloadPhase.WaitForDownloadData;
                    }
                    else
                    {
                        // 1. nächsten Speicherblock holen
                        m_Memory = m_Compiler.GetNextMemory(m_Memory);
                        // A null from GetNextMemory ends the data stage. Otherwise
                        // InitDownloadBlock prepares the next block, and its first chunk goes out
                        // on the following tick.
                        if (m_Memory == null)
                        {
                            // 2.1 Wenn keiner mehr da ist, dann Download beenden
                            progressBarBlock.Value = 0;
                            // Returns the block bar to its idle state so that AnzeigeBlockStatus
                            // clears the label.
                            progressBarBlock.Maximum = PROGRESS_VALUE_INVALID;
                            // 3. Nächste Download-Phase festlegen
                            m_DownloadPhase = DownloadPhase.WaitForDownloadStop;
                            // 4. DownloadStopp-Anforderung aus dem Protokoll starten
                            m_Protokoll.DownloadStop();
                        }
                        else
                        {
                            // 2.2 Wenn einer noch da, dann diesen als Download nehmen
                            InitDownloadBlock();
                        }
                    }
                    break;

                // Entered from RxEvent once the DOWNLOAD_STOP_RESPONSE has arrived. The sum bar
                // now shows every byte handed to the protocol.
                case DownloadPhase.DownloadStopReceived:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());
                    // 1. Anzeige der Download-Summe aktualisieren
                    progressBarSumme.Value = m_SummeDownloaded;
                    AnzeigeSummenStatus();
                    // 2. Wurde über RS232 gesendet, also einfaches Restart möglich
                    if (m_ViaRS232)
                    {
                        // Over serial, a single restart acknowledgement leads directly to
                        // RestartReceived.
                        showInfoStatus(textRestart);
                        // 3. Nächste Download-Phase festlegen
                        m_DownloadPhase = DownloadPhase.WaitForRestart;
                        // 4. RestartAnforderung aus dem Protokoll starten
                        m_Protokoll.Restart();
                    }
                    else
                    {
                        // 2014-11-09 - Neues Protokoll für XPort
                        // 3. Schreiben der neuen IP-Adresse im XPort vorbereiten
                        // bzw. nur lesen prüfen
                        showInfoStatus(textReadXPortRecord + @"00");
                        // 3. Einmalig starten
                        m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord00;
                        m_XPortRecordReadWrite.StartReadRecord00();
                    }
                    break;

                // Each ReceivedXPortRecord0n step logs a hex dump of the record just read and then
                // asks for record n+1. The chain runs from 00 to 07 with no step skipped.
                case DownloadPhase.ReceivedXPortRecord00:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record00\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record00.Data));
                    showInfoStatus(textReadXPortRecord + @"01");
                    m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord01;
                    m_XPortRecordReadWrite.StartReadRecord01();
                    break;
                case DownloadPhase.ReceivedXPortRecord01:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record01\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record01.Data));
                    showInfoStatus(textReadXPortRecord + @"02");
                    m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord02;
                    m_XPortRecordReadWrite.StartReadRecord02();
                    break;
                case DownloadPhase.ReceivedXPortRecord02:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record02\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record02.Data));
                    showInfoStatus(textReadXPortRecord + @"03");
                    m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord03;
                    m_XPortRecordReadWrite.StartReadRecord03();
                    break;
                case DownloadPhase.ReceivedXPortRecord03:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record03\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record03.Data));
                    showInfoStatus(textReadXPortRecord + @"04");
                    m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord04;
                    m_XPortRecordReadWrite.StartReadRecord04();
                    break;
                case DownloadPhase.ReceivedXPortRecord04:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record04\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record04.Data));
                    showInfoStatus(textReadXPortRecord + @"05");
                    m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord05;
                    m_XPortRecordReadWrite.StartReadRecord05();
                    break;
                case DownloadPhase.ReceivedXPortRecord05:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record05\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record05.Data));
                    showInfoStatus(textReadXPortRecord + @"06");
                    m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord06;
                    m_XPortRecordReadWrite.StartReadRecord06();
                    break;
                case DownloadPhase.ReceivedXPortRecord06:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record06\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record06.Data));
                    showInfoStatus(textReadXPortRecord + @"07");
                    m_DownloadPhase = DownloadPhase.WaitForReceivedXPortRecord07;
                    m_XPortRecordReadWrite.StartReadRecord07();
                    break;
                // Only after all eight reads does IPDatenuebernahme change fields in Record00 and
                // Record03. The write of Record00 then starts, and its dump is logged before the
                // write.
                case DownloadPhase.ReceivedXPortRecord07:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "XPort-Record07\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record07.Data));
                    IPDatenuebernahme();
                    showInfoStatus(textWriteXPortRecord + @"00");
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "WRITE XPort-Record00\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record00.Data));
                    m_DownloadPhase = DownloadPhase.WaitForWrittenXPortRecord00;
                    m_XPortRecordReadWrite.StartWriteRecord00();
                    break;

                // Record03 is written only after Record00 has been reported as transmitted. These
                // are the only two records written back.
                case DownloadPhase.WrittenXPortRecord00:
                    showInfoStatus(textWriteXPortRecord + @"03");
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, "WRITE XPort-Record03\r\n" + HelperMem.Dump(m_XPortRecordReadWrite.Record03.Data));
                    m_DownloadPhase = DownloadPhase.WaitForWrittenXPortRecord03;
                    m_XPortRecordReadWrite.StartWriteRecord03();
                    break;
                // The gateway restart is requested through the serial protocol. Its
                // acknowledgement in WaitForRestartGateway gives GatewayRestarted.
                case DownloadPhase.WrittenXPortRecord03:
                    // 3. Nächste Download-Phase festlegen
                    showInfoStatus(textRestart);
                    m_DownloadPhase = DownloadPhase.WaitForRestartGateway;
                    // 4. RestartAnforderung aus dem Protokoll starten
                    m_Protokoll.Restart();
                    break;

                // Restarts the record endpoint. Its Restart event moves WaitForWrittenXPortRestart
                // straight to RestartReceived.
                case DownloadPhase.GatewayRestarted:
                    showInfoStatus(textXPortRestart);
                    m_DownloadPhase = DownloadPhase.WaitForWrittenXPortRestart;
                    m_XPortRecordReadWrite.StartRestart();
                    break;
                case DownloadPhase.XPortRestarted:
                    // 3. Nächste Download-Phase festlegen
                    showInfoStatus(textRestart);
                    m_DownloadPhase = DownloadPhase.WaitForRestart;
                    // 4. RestartAnforderung aus dem Protokoll starten
                    m_Protokoll.Restart();
                    break;

                // The run is complete. Nothing follows WaitForExit, and the user closes the dialog
                // with buttonExit.
                case DownloadPhase.RestartReceived:
                    m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Debug, m_DownloadPhase.ToString());
                    // Download ist beendet
                    textBoxInfo.Text = textFertig;
                    m_DownloadPhase = DownloadPhase.WaitForExit;
                    break;

                // These phases do nothing by design: before the user starts, after an error, and
                // after success.
                case DownloadPhase.WaitForStart:
                case DownloadPhase.Error:
                case DownloadPhase.WaitForExit:
                    // nichts tun - auf Event warten bzw. keine Verarbeitung erwünscht
                    break;
            }
            // Re-enabled on every path, including after a message box, so the next phase is
            // handled 10 ms later.
            timerDownloadPhase.Enabled = true;
        }

        /// <summary>
        /// Copies the project's network settings into Record00 and Record03 before they are
        /// written. All three addresses are parsed first, so a malformed one throws before any
        /// record field changes.
        /// </summary>
        private void IPDatenuebernahme()
        {
            IPAddress _IPAddr = IPAddress.Parse(m_ProjektDaten.DeviceParameter.XPort.IPAddr);
            IPAddress _IPGateway = IPAddress.Parse(m_ProjektDaten.DeviceParameter.XPort.Gateway);
            IPAddress _NetMask = IPAddress.Parse(m_ProjektDaten.DeviceParameter.XPort.NetMask);
            //
            m_XPortRecordReadWrite.Record00.DHCPName = m_ProjektDaten.DeviceParameter.XPort.NameDHCP;
            m_XPortRecordReadWrite.Record03.DHCPName = m_ProjektDaten.DeviceParameter.XPort.NameDHCP;
            //
            m_XPortRecordReadWrite.Record00.IPGateway = _IPGateway;
            // Gateway and data port are set whether the address is fixed or dynamic.
            m_XPortRecordReadWrite.Record00.OwnIPPort = m_ProjektDaten.DeviceParameter.XPort.PortDaten;
            // IP-Adresse kann nur am Anfang des Records ausgewertet werden
            // Grund: ist die IP-Adresse = 0.0.0.0 gesetzt wird die Default-Einstellung (DHCP) gesetzt
            if (m_ProjektDaten.DeviceParameter.XPort.IPFix)
            {
                // With a fixed address, the AutoIP, BootP and DHCP fields keep the values read
                // from the device.
                m_XPortRecordReadWrite.Record00.IPAddr = _IPAddr;
                m_XPortRecordReadWrite.Record00.IPMask = _NetMask;
            }
            else
            {
                // With a dynamic address, IPAddr and IPMask keep the values read from the device,
                // and only the three mode flags are taken from the project.
                m_XPortRecordReadWrite.Record00.AutoIP = m_ProjektDaten.DeviceParameter.XPort.AutoIP;
                m_XPortRecordReadWrite.Record00.BootP = m_ProjektDaten.DeviceParameter.XPort.BootP;
                m_XPortRecordReadWrite.Record00.DHCP = m_ProjektDaten.DeviceParameter.XPort.DHCP;
            }
        }

        /// <summary>
        /// Prepares the current m_Memory block and sets the phase to DownloadDataReceived, so the
        /// next tick begins sending. For example, AddrStart 0x1000 with cbData 40 gives address
        /// 0x1000, count 40 and offset 0.
        /// </summary>
        private void InitDownloadBlock()
        {
            progressBarBlock.Minimum = 0;
            progressBarBlock.Value = 0;
            progressBarBlock.Maximum = m_Memory.cbData;
            AnzeigeBlockStatus();

            m_DownloadAddr = m_Memory.AddrStart;
            m_DownloadCount = m_Memory.cbData;
            // m_DownloadOffset indexes m_Memory.Memory from 0, while m_DownloadAddr moves forward
            // in parallel in the device's address space.
            m_DownloadOffset = 0;

            // weiter Phase im Fall: Download-Merker prüfen 
            // bzw. aktivieren
            m_DownloadPhase = DownloadPhase.DownloadDataReceived;
        }

        /// <summary>
        /// Sends the next chunk of at most 16 bytes, or returns false when the block is used up. A
        /// 40-byte block at 0x1000 goes out as 0x1000..0x100F, 0x1010..0x101F and 0x1020..0x1027,
        /// and the fourth call returns false. A block with cbData 0 returns false on the first call
        /// and sends nothing.
        /// </summary>
        private bool FillDownloadData()
        {
            int _Rest = MAX_DATA_PRO_TELEGRAMM;
            if (m_DownloadCount < MAX_DATA_PRO_TELEGRAMM)
                _Rest = m_DownloadCount;
            if (_Rest == 0)
                return false;
            // Adresse in Quittungszeile
            // StartAdrr im Protokoll
            // Vermutung: nur low wird ausgewertet
            ushort _Addr = (ushort)m_DownloadAddr;

            // _Addr keeps only the low 16 bits of m_DownloadAddr, so 0x12340 would become 0x2340.
            // The bytes are copied from m_DownloadOffset onward, and the offset advances by _Rest.
            byte[] _data = new byte[_Rest];
            for (int _idx = 0; _idx < _data.Length; _idx++)
                _data[_idx] = m_Memory.Memory[m_DownloadOffset++];
            // Address and remaining count are advanced before sending, so the next call continues
            // right after this chunk.
            m_DownloadAddr += _Rest;
            m_DownloadCount -= _Rest;
            string _SInfo = string.Format("0x{0:X4}..0x{1:X4}", _Addr, _Addr + _Rest - 1);
            textBoxInfo.Text = _SInfo;
            m_AppLog.putInfo(ALBEZO.Log.Log.enumLevel.Info, _SInfo);
            // senden 
            m_Protokoll.DownloadData(_Addr, _Rest, ref _data, 0);
            // als Gesamt-Summe ablegen
            m_SummeDownloaded += _Rest;
            // The caller stores WaitForDownloadData. m_SummeDownloaded already includes this
            // chunk, even though it has only been handed to the protocol and not yet acknowledged.
            return true;
        }

        #endregion

        #region Panel
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Disabled for good, since nothing here enables it again: each dialog instance runs
            // the download once. The tick does the actual work on its next run.
            buttonStart.Enabled = false;
            m_DownloadPhase = DownloadPhase.Start;
        }
        #endregion
        #endregion





        #region InitializeComponent

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the components container also disposes timerDownloadPhase, which was
            // created with it.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelInfoStatus = new System.Windows.Forms.Label();
            this.labelSummeStatus = new System.Windows.Forms.Label();
            this.labelBlockStatus = new System.Windows.Forms.Label();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.progressBarSumme = new System.Windows.Forms.ProgressBar();
            this.labelSumme = new System.Windows.Forms.Label();
            this.progressBarBlock = new System.Windows.Forms.ProgressBar();
            this.labelBlock = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.timerDownloadPhase = new System.Windows.Forms.Timer(this.components);
            this.buttonExit = new System.Windows.Forms.Button();
            this.groupBoxInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxInfo.Controls.Add(this.labelInfoStatus);
            this.groupBoxInfo.Controls.Add(this.labelSummeStatus);
            this.groupBoxInfo.Controls.Add(this.labelBlockStatus);
            this.groupBoxInfo.Controls.Add(this.textBoxInfo);
            this.groupBoxInfo.Controls.Add(this.labelInfo);
            this.groupBoxInfo.Controls.Add(this.progressBarSumme);
            this.groupBoxInfo.Controls.Add(this.labelSumme);
            this.groupBoxInfo.Controls.Add(this.progressBarBlock);
            this.groupBoxInfo.Controls.Add(this.labelBlock);
            this.groupBoxInfo.Location = new System.Drawing.Point(12, 12);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new System.Drawing.Size(421, 178);
            this.groupBoxInfo.TabIndex = 2;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "groupBoxInfo";
            // 
            // labelInfoStatus
            // 
            this.labelInfoStatus.Location = new System.Drawing.Point(176, 20);
            this.labelInfoStatus.Name = "labelInfoStatus";
            this.labelInfoStatus.Size = new System.Drawing.Size(239, 13);
            this.labelInfoStatus.TabIndex = 1;
            this.labelInfoStatus.Text = "labelInfoStatus";
            this.labelInfoStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSummeStatus
            // 
            this.labelSummeStatus.Location = new System.Drawing.Point(176, 127);
            this.labelSummeStatus.Name = "labelSummeStatus";
            this.labelSummeStatus.Size = new System.Drawing.Size(239, 13);
            this.labelSummeStatus.TabIndex = 7;
            this.labelSummeStatus.Text = "labelSummeStatus";
            this.labelSummeStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelBlockStatus
            // 
            this.labelBlockStatus.Location = new System.Drawing.Point(176, 73);
            this.labelBlockStatus.Name = "labelBlockStatus";
            this.labelBlockStatus.Size = new System.Drawing.Size(239, 13);
            this.labelBlockStatus.TabIndex = 4;
            this.labelBlockStatus.Text = "labelBlockStatus";
            this.labelBlockStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInfo.Location = new System.Drawing.Point(9, 36);
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.Size = new System.Drawing.Size(406, 20);
            this.textBoxInfo.TabIndex = 2;
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(6, 20);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(47, 13);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "labelInfo";
            // 
            // progressBarSumme
            // 
            this.progressBarSumme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarSumme.Location = new System.Drawing.Point(9, 143);
            this.progressBarSumme.Name = "progressBarSumme";
            this.progressBarSumme.Size = new System.Drawing.Size(406, 23);
            this.progressBarSumme.TabIndex = 8;
            // 
            // labelSumme
            // 
            this.labelSumme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSumme.AutoSize = true;
            this.labelSumme.Location = new System.Drawing.Point(6, 127);
            this.labelSumme.Name = "labelSumme";
            this.labelSumme.Size = new System.Drawing.Size(64, 13);
            this.labelSumme.TabIndex = 6;
            this.labelSumme.Text = "labelSumme";
            // 
            // progressBarBlock
            // 
            this.progressBarBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarBlock.Location = new System.Drawing.Point(9, 89);
            this.progressBarBlock.Name = "progressBarBlock";
            this.progressBarBlock.Size = new System.Drawing.Size(406, 23);
            this.progressBarBlock.TabIndex = 5;
            // 
            // labelBlock
            // 
            this.labelBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelBlock.AutoSize = true;
            this.labelBlock.Location = new System.Drawing.Point(6, 73);
            this.labelBlock.Name = "labelBlock";
            this.labelBlock.Size = new System.Drawing.Size(56, 13);
            this.labelBlock.TabIndex = 3;
            this.labelBlock.Text = "labelBlock";
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStart.Location = new System.Drawing.Point(277, 202);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // timerDownloadPhase
            // 
            this.timerDownloadPhase.Interval = 10;
            this.timerDownloadPhase.Tick += new System.EventHandler(this.timerDownloadPhase_Tick);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(358, 202);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 0;
            this.buttonExit.Text = "buttonExit";
            this.buttonExit.UseVisualStyleBackColor = true;
            // 
            // FormDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 237);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.groupBoxInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownload";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormDownload";
            this.Load += new System.EventHandler(this.FormDownload_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDownload_FormClosed);
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Controls
        private GroupBox groupBoxInfo;
        private TextBox textBoxInfo;
        private Label labelInfo;
        private ProgressBar progressBarSumme;
        private Label labelSumme;
        private ProgressBar progressBarBlock;
        private Label labelBlock;
        private Label labelSummeStatus;
        private Label labelBlockStatus;
        private Button buttonStart;
        /// <summary>
        /// A Windows Forms timer with a 10 ms interval. It ticks on the form's thread, so its
        /// handler may touch the controls directly, unlike the protocol callbacks.
        /// </summary>
        private Timer timerDownloadPhase;
        private Label labelInfoStatus;
        /// <summary>
        /// Its DialogResult is Cancel, so it closes the dialog in any phase, and FormClosed then
        /// shuts the protocol and port.
        /// </summary>
        private Button buttonExit;
        #endregion
    }
}
