using System;
using System.Timers;
using System.IO.Ports;
using DMXGateway2.IP;

namespace DMXGateway2.RS232
{
	/// <summary>
	/// Das Protokoll für die RS232-Kommunikation mit dem XPort.
	/// </summary>
	public class RS232Protokoll
	{
		public delegate void RxEventHandler(GatewayDatensatz _gwd);
		public delegate void RxQuittungEventHandler(char _Quittung);
		public delegate void RxTimeoutEventHandler();

		/// <summary>
		/// The timeout is started before each send. Any received record or acknowledgement stops
		/// it; otherwise RxTimeoutEvent fires.
		/// </summary>
		public const double		RX_TIMEOUT_MS                   = 1000.0;

		public const byte		VERSION_GET                     = 1;
		public const byte		MEMORY_WRITE                    = 2;
		public const byte		MEMORY_READ                     = 3;
		public const byte		ASK_FOR_TELEGRAMM               = 4;
		public const byte		DOWNLOAD_START                  = 5;
		public const byte		DOWNLOAD_DATA                   = 6;
		public const byte		DOWNLOAD_STOP                   = 7;
		public const byte		RESTART                         = 8;
		public const byte		CONFIG_GET                      = 9;
		public const byte		EIB_GRPADDR_WRITE               = 11;
		public const byte		EIB_GRPADDR_READ                = 12;

		public const byte		OBJECT_UPDATE                   = 32;
		public const byte		OBJECT_RESPONSE                 = 33;
		public const byte		OBJECT_WRITE                    = 34;
		public const byte		OBJECT_READ                     = 35;
		public const byte		OBJECT_VALUE_READ               = 36;
		public const byte		OBJECT_VALUE_GET_UPD            = 37;

		public const byte		FLASH_PAGE_SIZE                 = 48;
		public const byte		FLASH_ERASE_VALUE               = 49;
		public const byte		FLASH_PAGE_ERASE                = 50;
		public const byte		FIRMWARE_UPDATE                 = 51;
		public const byte		FLASH_PAGE_WRITE                = 52;
											
		public const byte		FIRMWARE_DOWNLOAD_START         = 53;
		public const byte		FIRMWARE_DOWNLOAD_DATA          = 54;
		public const byte		FIRMWARE_DOWNLOAD_END           = 55;
											
		/// <summary>
		/// Most responses equal the request code plus 128: VERSION_GET 1 gives 129 and CONFIG_GET 9
		/// gives 137. EIB_GRPADDR_READ_RESPONSE (252) does not follow this pattern.
		/// </summary>
		public const byte		VERSION_GET_RESPONSE            = 129;
		public const byte		MEMORY_WRITE_RESPONSE           = 130;
		public const byte		MEMORY_READ_RESPONSE            = 131;
		public const byte		ASK_FOR_TELEGRAMM_RESPONSE      = 132;
		public const byte		DOWNLOAD_START_RESPONSE         = 133;
		public const byte		DOWNLOAD_DATA_RESPONSE          = 134;
		public const byte		DOWNLOAD_STOP_RESPONSE          = 135;
		public const byte		RESTART_RESPONSE                = 136;
		public const byte		CONFIG_GET_RESPONSE             = 137;
		public const byte		EIB_GRPADDR_WRITE_RESPONSE      = 139;
		public const byte		EIB_GRPADDR_READ_RESPONSE       = 252;
		public const byte		ERROR_INFO                      = 254;

		public const int		TX_BUFFER_SIZE					= 80;
		public const int		RX_BUFFER_SIZE					= 80;

		private SerialPort		m_serialPort;
		private TcpIpPort		m_TcpIpPort;
		private bool			m_fConnected;
		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so timeout handlers run off
		/// the UI thread.
		/// </summary>
		private Timer			m_TimeoutTimer;

		private TxBuffer		m_TxBuffer;
		private RxBuffer		m_RxBuffer;

		// Events
		public RxEventHandler			_RxEvent;
		public RxQuittungEventHandler	_RxQuittungEvent;
		public RxTimeoutEventHandler	_RxTimeoutEvent;

		/// <summary>
		/// Liefert die Verbindungsbereitschaft.
		/// </summary>
		public bool Connected
		{
			get {return m_fConnected;}
		}

		/// <summary>
		/// Konstruktor 
		/// </summary>
		/// <param name="_serialPort">Die serielle Schnittstelle.</param>
		public RS232Protokoll(ref SerialPort _serialPort)
		{
			// Exactly one of the two ports is set and the other stays null. Every branch below
			// tests m_serialPort to decide which one to use.
			m_serialPort = _serialPort;
			m_TcpIpPort = null;
			m_RxBuffer = new RxBuffer(ref m_serialPort);
			Init();
		}

		/// <summary>
		/// Konstruktor 
		/// </summary>
		/// <param name="_TcpIpPort">Der TcpIp Port.</param>
		public RS232Protokoll(ref TcpIpPort _TcpIpPort)
		{
			m_serialPort = null;
			m_TcpIpPort = _TcpIpPort;
			m_RxBuffer = new RxBuffer(ref m_TcpIpPort);
			Init();
		}

		/// <summary>
		/// Generelle Initialisierungsfunktion von RS232Protokoll.
		/// </summary>
		void Init()
		{
			m_fConnected = false;
			// No interval is set here; StartTimeoutTimer sets it before each enable.
			this.m_TimeoutTimer = new Timer();
			this.m_TimeoutTimer.Elapsed += new ElapsedEventHandler(this.m_TimeoutTimer_Elapsed);

			this.m_TxBuffer = new TxBuffer();
			this.m_TxBuffer.Clear();
			this.m_RxBuffer.Clear();

			// Buffer events are wired once here. Open and Close only attach to and detach from the
			// port's data event.
			this.m_RxBuffer.RxEvent += new RxBuffer.RxEventHandler(this.RxHandler);
			this.m_RxBuffer.RxQuittungEvent += new RxBuffer.RxQuittungEventHandler(this.RxQuittungHandler);
		}

		/// <summary>
		/// Öffnet den Hardwarekanal und meldet sich dabei an den Events an.
		/// </summary>
		public void Open()
		{
			if (m_serialPort != null)
			{
				// Calling Open twice attaches the handler twice, and each receipt is then passed
				// to the buffer twice.
				this.m_serialPort.DataReceived += new SerialDataReceivedEventHandler(this.m_serialPort_DataReceived);
			}
			else
			{
				this.m_TcpIpPort.DataReceived += new EventHandler<EventArgs>(this.m_TcpIpPort_DataReceived);
			}
			m_fConnected = true;
		}

		void m_TcpIpPort_DataReceived(object sender, EventArgs e)
		{
			m_RxBuffer.DataReceived();
		}

		void m_serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			m_RxBuffer.DataReceived();
		}

		/// <summary>
		/// Schließt den Hardwarekanal und meldet sich dabei an den Events ab.
		/// </summary>
		public void Close()
		{
			if (m_serialPort != null)
			{
				// Removing through a new delegate works because delegate equality compares target
				// and method.
				this.m_serialPort.DataReceived -= new SerialDataReceivedEventHandler(this.m_serialPort_DataReceived);
			}
			else
			{
				this.m_TcpIpPort.DataReceived -= new EventHandler<EventArgs>(this.m_TcpIpPort_DataReceived);
			}
			m_fConnected = false;
		}

		/// <summary>
		/// Spezifisches Event soll empfangene Gateway-04-Datensätze bereitstellen.
		/// </summary>
		public event RxEventHandler RxEvent
		{
			// These accessors write to public fields, so callers can also assign _RxEvent directly
			// and bypass add and remove.
			add {_RxEvent = ( RxEventHandler)Delegate.Combine(_RxEvent, value);}
			remove {_RxEvent = ( RxEventHandler)Delegate.Remove(_RxEvent, value);}
		}

		/// <summary>
		/// Triggert gegebenenfalls das Event RxEvent, indem es die übergebenen Parameter
		/// dem Eventhandler übergibt.
		/// </summary>
		/// <param name="_gwd">Der empfangene Datensatz.</param>
		/// <returns>true, falls das Event bedient wurde.</returns>
		public bool ggfRxEvent(GatewayDatensatz _gwd)
		{
			// Returns false when nobody has subscribed; the record is then dropped.
			if(_RxEvent == null) return false;    
			_RxEvent(_gwd);
			return true;
		}

		/// <summary>
		/// Liefert Response-Texte an den Aufrufer.
		/// </summary>
		public event RxQuittungEventHandler RxQuittungEvent
		{
			add {_RxQuittungEvent = ( RxQuittungEventHandler)Delegate.Combine(_RxQuittungEvent, value);}
			remove {_RxQuittungEvent = ( RxQuittungEventHandler)Delegate.Remove(_RxQuittungEvent, value);}
		}

		/// <summary>
		/// Triggert gegebenenfalls das Event RxQuittungEvent, indem es die übergebenen Parameter
		/// dem Eventhandler übergibt.
		/// </summary>
		/// <param name="_Quittung">Der empfangene Quittungstext.</param>
		/// <returns>true, falls das Event bedient wurde.</returns>
		public bool ggfRxQuittungEvent(char _Quittung)
		{
			if(_RxQuittungEvent == null) return false;    
			_RxQuittungEvent(_Quittung);
			return true;
		}

		/// <summary>
		/// Falls der letzte Auftrag zu Ende gelaufen ist, wird dieses Event aufgerufen.
		/// </summary>
		public event RxTimeoutEventHandler RxTimeoutEvent
		{
			add {_RxTimeoutEvent = ( RxTimeoutEventHandler)Delegate.Combine(_RxTimeoutEvent, value);}
			remove {_RxTimeoutEvent = ( RxTimeoutEventHandler)Delegate.Remove(_RxTimeoutEvent, value);}
		}

		/// <summary>
		/// Triggert gegebenenfalls das Event RxTimeoutEvent, indem es die übergebenen Parameter
		/// dem Eventhandler übergibt.
		/// </summary>
		/// <returns>true, falls das Event bedient wurde.</returns>
		public bool ggfRxTimeoutEvent()
		{
			if(_RxTimeoutEvent == null) return false;    
			_RxTimeoutEvent();
			return true;
		}

		/// <summary>
		/// Startet den Timeout-Timer.
		/// </summary>
		/// <param name="_ms">Die Timeoutzeit in Millisekunden.</param>
		void StartTimeoutTimer(double _ms)
		{
			// Disabling before setting Interval makes a running countdown restart from zero.
			this.m_TimeoutTimer.Enabled = false;
			this.m_TimeoutTimer.Interval = _ms;
			this.m_TimeoutTimer.Enabled = true;
		}

		byte HiByte(ushort _Word)
		{
			// 0x1234 gives high byte 0x12 and low byte 0x34.
			return (byte)((_Word>>8) & 0xFF);
		}

		byte LoByte(ushort _Word)
		{
			return (byte)(_Word & 0xFF);
		}

		/// <summary>
		/// Sendet den internen TxBuffer ab.
		/// </summary>
		/// <param name="_RxTimeout">Die Timeout-Zeit für die Antwort.</param>
		void TxBufferSenden(double _RxTimeout)
		{
			// The timer starts before the bytes go out, so even a very fast reply stops it.
			this.StartTimeoutTimer(_RxTimeout);
			if (m_serialPort != null)
			{
				this.m_TxBuffer.Tx(this.m_serialPort);
			}
			else
			{
				this.m_TxBuffer.Tx(this.m_TcpIpPort);
			}
		}

		// -------------------------------------------------------------------------
		// RxBuffer Event-Handler

		/// <summary>
		/// Empfängt einen gültigen Gateway-04-Datenbedarf, löscht den <b>Timeout-Timer</b>
		/// und leitet ihn an im dafür vorgesehenen Eventhandler weiter.
		/// </summary>
		/// <param name="_gwd">Der empfangene Datensatz.</param>
		void RxHandler(GatewayDatensatz _gwd)
		{
			// The timer is stopped before the handler runs, so a late Elapsed does not report a
			// timeout for a request that was answered.
			this.m_TimeoutTimer.Enabled = false;
			this.ggfRxEvent(_gwd);
		}

		/// <summary>
		/// Empfängt eine Quittung, löscht den <b>Timeout-Timer</b>
		/// und leitet ihn an im dafür vorgesehenen Eventhandler weiter.
		/// </summary>
		/// <param name="_Quittung">Die empfangene Quittung.</param>
		void RxQuittungHandler(char _Quittung)
		{
			this.m_TimeoutTimer.Enabled = false;
			this.ggfRxQuittungEvent(_Quittung);
		}

		/// <summary>
		/// Leitet gegebenenfalls den vom Betriebssystem bereitgestellten DataReceived-Event
		/// zum RxBuffer weiter.
		/// </summary>
		/// <param name="e">Das standardisierte Eventdatenobjekt. <b>SerialDataReceivedEventArgs</b></param>
		public void DataReceived(SerialDataReceivedEventArgs e)
		{
			this.m_RxBuffer.DataReceived();
		}

		public void ErrorReceived(SerialErrorReceivedEventArgs e)
		{
			this.m_RxBuffer.ErrorReceived();
		}

		public void PinChanged(SerialPinChangedEventArgs e)
		{
			this.m_RxBuffer.PinChanged();
		}

		/// <summary>
		/// Stoppt den Timeout-Timer und meldet den Timeout an den RxTimeoutEventHandler.
		/// </summary>
		/// <param name="sender">Versendenes Objekt (ignoriert).</param>
		/// <param name="e">Versendete Ereignisdaten (ignoriert).</param>
		void m_TimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Disabled on each elapse so a timeout is reported once per request and does not
			// repeat.
			this.m_TimeoutTimer.Enabled = false;
			this.ggfRxTimeoutEvent();
		}

		// -------------------------------------------------------------------------
		// Kommandos

		/// <summary>
		/// Fordert den XPort-Versionsstring an.
		/// </summary>
		/// <returns>Liefert den Status des Schreibversuchs zurück.</returns>
		public bool VersionGet()
		{
			// Commands return true once the bytes are handed to the port. Exceptions are swallowed
			// and give false, and the reply arrives later through the events.
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(VERSION_GET);
				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Lies vom Flashspeicher _cbData-Bytes von Adresse _wStart ein.
		/// </summary>
		/// <param name="_wStart">Adresse im Flash des GW-04.</param>
		/// <param name="_cbData">Anzahl der zu lesenden Bytes im Flash des GW-04</param>		
		/// <returns>Liefert den Status des Lesevorgangs zurück.</returns>
		public bool MemoryRead(ushort _wStart, byte _cbData)
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(MEMORY_READ);

				// The address goes high byte first. Reading 16 bytes at 0x0100 sends 3, 0x01,
				// 0x00, 0x10.
				this.m_TxBuffer.AddData(this.HiByte(_wStart));
				this.m_TxBuffer.AddData(this.LoByte(_wStart));
				this.m_TxBuffer.AddData(_cbData);

				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Fordert ein eventuell vorhandenes Telegramm an.
		/// </summary>
		/// <returns>Liefert den Status der Anforderung zurück.</returns>
		public bool AskForTelegramm()
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(ASK_FOR_TELEGRAMM);

				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Löscht den Applikationsteil im XPort.
		/// </summary>
		/// <returns>Liefert den Status der Anforderung zurück.</returns>
		public bool DownloadStart()
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(DOWNLOAD_START);

				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Sendet einen Teil der Applikation an den XPort zur Programmierung.
		/// </summary>
		/// <param name="_wAddr">Flash-Startaddresse der Appl.</param>
		/// <param name="_nAnzahl">Anzahl der Bytes, die gesendet werden sollen.</param>
		/// <param name="_Flash">Compiler-Flash-Speicher, dessen Teile gesendet werden sollen.</param>
		/// <param name="_wOffset">Offset im Compiler-Flash-Speicher.</param>
		/// <returns>Liefert den Status der Anforderung zurück.</returns>
		public bool DownloadData(ushort _wAddr, int _nAnzahl, ref byte[] _Flash, ushort _wOffset)
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(DOWNLOAD_DATA);

				this.m_TxBuffer.AddData(this.HiByte(_wAddr));
				this.m_TxBuffer.AddData(this.LoByte(_wAddr));

				// Copies _nAnzahl bytes starting at _wOffset. A zero or negative count sends only
				// the command and the address. The caller's array is only read.
				while (_nAnzahl > 0)
				{
					this.m_TxBuffer.AddData(_Flash[_wOffset]);
					_wOffset++;
					_nAnzahl--;
				}
				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Stoppt den Programmiervorgang.
		/// </summary>
		/// <returns>Liefert den Status der Anforderung zurück.</returns>
		public bool DownloadStop()
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(DOWNLOAD_STOP);

				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Hardware-Restart-Einleitung.
		/// </summary>
		/// <returns>Liefert den Status der Anforderung zurück.</returns>
		public bool Restart()
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(RESTART);

				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Gibt das Konfigurationprotokoll des XPorts an.
		/// </summary>
		/// <returns>Liefert den Status der Anforderung zurück.</returns>
		public bool ConfigGet()
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(CONFIG_GET);

				this.TxBufferSenden(RX_TIMEOUT_MS);
				fSuccess = true;
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Erzeugt eine Gruppenadressenzuweisung im XPort.
		/// </summary>
		public bool EibGrpAddrWrite()
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(EIB_GRPADDR_WRITE);

				throw (new Exception("RS232Protokoll.EibGrpAddrWrite() nicht implementiert!"));
			}
			catch
			{
			}
			return fSuccess;
		}

		/// <summary>
		/// Liest eine Gruppenadressenzuweisung im XPort.
		/// </summary>
		public bool EibGrpAddrRead()
		{
			bool fSuccess = false;
			try
			{
				this.m_TxBuffer.Clear();
				this.m_TxBuffer.AddData(EIB_GRPADDR_READ);

				throw (new Exception("RS232Protokoll.EibGrpAddrWrite() nicht implementiert!"));
			}
			catch
			{
			}
			return fSuccess;
		}
	}
}
