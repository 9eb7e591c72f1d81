/*
 * Dialog that loads an Intel-hex-style firmware file and sends it page by page to a gateway over
 * either a serial port or TCP/IP. Load reads the file's address limits and byte total, then opens
 * the chosen port; the Start button launches a worker thread that drives ProtokollFirmware through
 * page size, erased value, download start, per-page erase, transfer and write, checksum and
 * restart. Each protocol call is retried up to three times. The worker reports to the UI only
 * through synchronous Invoke calls. m_DownloadPhase is the shared stop flag that FormClosed and
 * ExitReady use to end the worker.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using ProfileInfo;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.RS232;
using DMXGateway2.IP;

namespace DMXGateway2
{
	public class FormFirmwareDownload : Form
	{
		private Log m_AppLog;
		private bool m_ViaRS232;
		private ProfileInfo4 m_Profile;
		private DMX2Sprache m_Sprache;
		private DMX2ProjektDaten m_ProjektDaten;
		/// <summary>
		/// Number of attempts for each protocol request in Worker before the step is treated as
		/// failed and the download aborts.
		/// </summary>
		private static readonly int TELEGRAMM_MAX_REPEAT = 3;

		private string m_sFirmwareHex;
		/// <summary>
		/// Built by ReadFirmwareFile; its cbData is the byte total that the progress bar runs to.
		/// </summary>
		private HexMemory m_HexMemory;
		/// <summary>
		/// Built in Worker only after the gateway reports page size and erased value, because it
		/// splits the file into pages with those values.
		/// </summary>
		private FlashMemory m_FlashMemory;

		private int m_SummeDownloaded;
		private int m_SummeToDownload;
		private SerialPort m_serialPort;
		private TcpIpPort m_TcpIpPort;
		private enum DownloadPhase
		{
			WaitForStart,
			Running,
			WaitForExit,
		};
		/// <summary>
		/// Written on the UI thread and polled by the worker through CheckWorkerExit; WaitForExit
		/// makes every retry loop throw "Exit" at its next check.
		/// </summary>
		private DownloadPhase m_DownloadPhase;
		private byte m_VersionTyp;
		/// <summary>
		/// Wraps whichever transport Load created, so Worker's protocol calls are the same for
		/// RS232 and IP.
		/// </summary>
		private ProtokollFirmware m_Protokoll;
		/// <summary>
		/// Opened by OpenFileFirmware in the worker and closed only in FormClosed.
		/// </summary>
		private StreamReader m_srFirmwareHex;
		private Thread m_Thread_Worker;
		/// <summary>
		/// Empty string means success; ExitReady shows and logs any other value.
		/// </summary>
		private string m_ThreadError;
		private GwPageSize m_PageSize;
		private GwErasedValue m_ErasedValue;

		#region Translation
		private string textWarteAufStart;
		private string textRestart;

		private string textFertig;
		private string textErrorOpenIP;
		private string textErrorOpenFile;
		private string textOpenFileDialogTitle;
		private string textOpenFileDialogFilter;
		private string textUserAbbruch;
		private string textPageSize;
		private string textErasedValue;
		private string textFlashPageCount;
		private string textFlashPage;
		private string textLoeschen;
		private string textUebertragen;
		private string textSchreiben;
		private string textChecksumme;
		private string textGatewayRestart;
		private string textErrorOpenFirmware;
		private string textFirmwareOpened;
		#endregion

		private System.ComponentModel.IContainer components = null;
		private Button buttonExit;
		private Button buttonStart;
		private GroupBox groupBoxInfo;
		private Label labelInfoStatus;
		private Label labelSummeStatus;
		private TextBox textBoxInfo;
		private Label labelInfo;
		private ProgressBar progressBarSumme;
		private Label labelSumme;
		private Label labelFile;
		private TextBox textBoxFile;
		private Button buttonFile;
		private OpenFileDialog openFileDialog;
		private Label labelFileStatus;
		private CheckBox checkBoxUseDownloadBaudrate;

		public FormFirmwareDownload(Log _AppLog, ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMX2ProjektDaten _ProjektDaten, bool _ViaRS232)
		{
			m_AppLog = _AppLog;
			m_Profile = _Profile;
			m_Sprache = _Sprache;
			m_ProjektDaten = _ProjektDaten;

			m_ViaRS232 = _ViaRS232;

			InitializeComponent();

			m_Thread_Worker = null;
			m_srFirmwareHex = null;
			m_PageSize = null;
			m_ErasedValue = null;
			m_FlashMemory = null;

			// Both check box settings are stored under this form's Name in the profile.
			checkBoxUseDownloadBaudrate.Checked = m_Profile.getBool(Name, "checkBoxUseDownloadBaudrate.Checked", false);
			checkBoxUseDownloadBaudrate.Visible = m_Profile.getBool(Name, "CheckBoxUseDownloadBaudrate.Visible", false);

			// Dateiname
			m_sFirmwareHex = m_Profile.getString("FirmwareDownload", "File", "");
			textBoxFile.Text = Path.GetFileName(m_sFirmwareHex);
			
			m_DownloadPhase = DownloadPhase.WaitForStart;
		}

		private void FormDownload_Load(object sender, EventArgs e)
		{
			// Must run first, because the text fields it fills are used below, for example
			// textWarteAufStart and textErrorOpenFile.
			Translate();
			
			m_SummeToDownload = 0;
			m_SummeDownloaded = 0;

			AnzeigeSummenStatus();

			// The file is read before any port is opened, so an unreadable file leaves Start
			// disabled but the dialog still opens.
			buttonStart.Enabled = ReadFirmwareFile();

			if(m_ViaRS232)
			{
				m_serialPort = new SerialPort();
				m_Protokoll = new ProtokollFirmware(ref m_serialPort);
			}
			else
			{
				m_TcpIpPort = new TcpIpPort();
				m_Protokoll = new ProtokollFirmware(ref m_TcpIpPort);
			}

			// If the port fails to open, the dialog closes with Abort before the start text is
			// shown; FormClosed still runs and closes the port.
			if (m_ViaRS232)
			{
				if (!OpenComPort())
				{
					DialogResult = DialogResult.Abort;
					Close();
					return;
				}

				this.Text += string.Format(" - {0}: {1} Bd", m_serialPort.PortName, m_serialPort.BaudRate);
			}
			else
			{
				if (!OpenTctIpPort())
				{
					DialogResult = DialogResult.Abort;
					Close();
					return;
				}

				this.Text += string.Format(" - {0}:{1}", m_TcpIpPort.IpAddr, m_TcpIpPort.IpPort);
			}

			textBoxInfo.Text = textWarteAufStart;
		}

		private void FormDownload_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Setting the phase first makes the worker throw "Exit" at its next retry check.
			m_DownloadPhase = DownloadPhase.WaitForExit;
			if (m_Thread_Worker != null)
			{
				// Join is polled with DoEvents because the worker blocks in Invoke until the UI
				// thread pumps messages, so a plain Join could wait forever.
				while (!m_Thread_Worker.Join(10))
					Application.DoEvents();
			}

			if (m_srFirmwareHex != null)
			{
				m_srFirmwareHex.Close();
				m_srFirmwareHex = null;
			}

			// The transport is chosen by whether a serial port object exists, which Load only
			// creates for RS232.
			if(m_serialPort != null)
				CloseComPort();
			else
				CloseTctIpPort();
		}

		private void Translate()
		{
			this.Text = m_Sprache.TranslateText(Name, "Caption") + " - " + (m_ViaRS232 ? "RS232" : "IP");
			// Every non-public field's value, controls included, is handed to TranslateObject; the
			// explicit text strings are then loaded by key.
			System.Reflection.FieldInfo[] fields = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
			foreach (System.Reflection.FieldInfo field in fields)
			{
				m_Sprache.TranslateObject(this, field.GetValue(this));
			}

			textWarteAufStart = m_Sprache.TranslateText(Name, "textWarteAufStart");
			textRestart = m_Sprache.TranslateText(Name, "textRestart");

			textFertig = m_Sprache.TranslateText(Name, "textFertig");
			textErrorOpenIP = m_Sprache.TranslateText(Name, "textErrorOpenIP");
			textErrorOpenFile = m_Sprache.TranslateText(Name, "textErrorOpenFile");
			textOpenFileDialogTitle = m_Sprache.TranslateText(Name, "textOpenFileDialogTitle");
			textOpenFileDialogFilter = m_Sprache.TranslateText(Name, "textOpenFileDialogFilter");
			textUserAbbruch = m_Sprache.TranslateText(Name, "textUserAbbruch");
			textPageSize = m_Sprache.TranslateText(Name, "textPageSize");
			textErasedValue = m_Sprache.TranslateText(Name, "textErasedValue");
			textFlashPageCount = m_Sprache.TranslateText(Name, "textFlashPageCount");
			textFlashPage = m_Sprache.TranslateText(Name, "textFlashPage");
			textLoeschen = m_Sprache.TranslateText(Name, "textLoeschen");
			textUebertragen = m_Sprache.TranslateText(Name, "textUebertragen");
			textSchreiben = m_Sprache.TranslateText(Name, "textSchreiben");
			textChecksumme = m_Sprache.TranslateText(Name, "textChecksumme");
			textGatewayRestart = m_Sprache.TranslateText(Name, "textGatewayRestart");
			textErrorOpenFirmware = m_Sprache.TranslateText(Name, "textErrorOpenFirmware");
			textFirmwareOpened = m_Sprache.TranslateText(Name, "textFirmwareOpened");
		}

		/// <summary>
		/// Returns true only when GetLimits finds an address range; any exception also yields
		/// false, which keeps Start disabled.
		/// </summary>
		private bool ReadFirmwareFile()
		{
			// der Hex - Datei einlesen

			bool rc = false;
			try
			{
				uint AddrStart = 0;
				uint AddrEnd = 0;
				m_SummeDownloaded = 0;
				m_SummeToDownload = 0;
				labelFileStatus.Text = string.Empty;

				m_HexMemory = new HexMemory();
				if (m_HexMemory.GetLimits(m_sFirmwareHex, out AddrStart, out AddrEnd))
				{
					// For example, limits 0x800 and 0x1FFFF show as "0x000800..0x01FFFF".
					labelFileStatus.Text = string.Format("0x{0:X6}..0x{1:X6}", AddrStart, AddrEnd);

					m_HexMemory.AddrStart = AddrStart;
					m_HexMemory.AddrEnd = AddrEnd;
					m_HexMemory.Init();

					m_HexMemory.LoadFromFile(m_sFirmwareHex);
					// The byte total counts only file data, which the per-block counts in Worker
					// add up towards.
					m_SummeToDownload = (int)m_HexMemory.cbData;
					rc = true;
				}
				else
				{
					labelFileStatus.Text = textErrorOpenFile;
					rc = false;
				}
				AnzeigeSummenStatus();
			}
			catch
			{
				rc = false;
			}
			
			return rc;
		}

		/// <summary>
		/// The label is set before the progress bar, so it still updates if setting the bar throws,
		/// for example when Value would exceed Maximum.
		/// </summary>
		private void AnzeigeSummenStatus()
		{
			labelSummeStatus.Text = string.Format("{0}/{1} Byte", m_SummeDownloaded, m_SummeToDownload);
			try
			{
				progressBarSumme.Minimum = 0;
				progressBarSumme.Maximum = m_SummeToDownload;
				progressBarSumme.Value = m_SummeDownloaded;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each line change is followed by a fixed wait from DelayForRS232, which gives the far end
		/// time to react before the next step.
		/// </summary>
		private void SetRTS(bool _State)
		{
			m_serialPort.RtsEnable = _State;

			if(_State)
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_RTS_TRUE);
			else
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_RTS_FALSE);
		}

		private void SetDTR(bool _State)
		{
			m_serialPort.DtrEnable = _State;

			if(_State)
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_DTR_TRUE);
			else
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_DTR_FALSE);
		}

		/// <summary>
		/// Address and port come from the project's IP setup; a port that is already open is
		/// reused, and any failure is shown, logged and returned as false.
		/// </summary>
		private bool OpenTctIpPort()
		{
			try
			{
				m_TcpIpPort.IpAddr = m_ProjektDaten.IPSetup.IPAddr;
				m_TcpIpPort.IpPort = m_ProjektDaten.IPSetup.IPPort;

				if (!m_TcpIpPort.IsOpen)
				{
					m_TcpIpPort.Open();
					if (!m_TcpIpPort.IsOpen)
					{
						m_AppLog.putInfo(Log.enumLevel.Error, textErrorOpenIP);
						throw new Exception(textErrorOpenIP);
					}
				}
				m_AppLog.putInfo(Log.enumLevel.Info, "OpenTctIpPort");
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);
				return false;
			}
		}

		private void CloseTctIpPort()
		{
			m_TcpIpPort.Close();
			m_AppLog.putInfo(Log.enumLevel.Info, "CloseTctIpPort");
		}

		/// <summary>
		/// Line settings are fixed at 8 data bits, no parity and one stop bit; DTR and then RTS are
		/// raised only when the port is newly opened.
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
					m_serialPort.Open();
					SetDTR(true);
					SetRTS(true);
				}
				m_AppLog.putInfo(Log.enumLevel.Info, "OpenComPort");
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);
				return false;
			}
		}

		private void CloseComPort()
		{
			// Lines are dropped in reverse order to opening, RTS before DTR, and only if the port
			// is still open.
			if (m_serialPort.IsOpen)
			{
				SetRTS(false);
				SetDTR(false);
			}

			m_serialPort.Close();
			m_AppLog.putInfo(Log.enumLevel.Info, "CloseComPort");
		}

		private void buttonFile_Click(object sender, EventArgs e)
		{
			openFileDialog.Title = textOpenFileDialogTitle;
			openFileDialog.Filter = textOpenFileDialogFilter;
			// If the stored path no longer exists, the dialog starts in the program's folder with
			// a *.hex pattern.
			if (File.Exists(m_sFirmwareHex))
			{
				openFileDialog.InitialDirectory = Path.GetDirectoryName(m_sFirmwareHex);
				openFileDialog.FileName = Path.GetFileName(m_sFirmwareHex);
			}
			else
			{
				openFileDialog.InitialDirectory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
				openFileDialog.FileName = "*.hex";
			}

			DialogResult rc = openFileDialog.ShowDialog();
			if (rc == DialogResult.OK)
			{
				m_sFirmwareHex = openFileDialog.FileName;
				textBoxFile.Text = Path.GetFileName(m_sFirmwareHex);
				// The chosen path is saved to the profile right away and re-read, so Start
				// reflects whether the new file is usable.
				m_Profile.setString("FirmwareDownload", "File", m_sFirmwareHex);
				buttonStart.Enabled = ReadFirmwareFile();
			}
		}

		public delegate void showInformationCallback(string _sMessage);
		private void showInformation(string _sMessage)
		{
			textBoxInfo.Text = _sMessage;
		}
		/// <summary>
		/// Invoke is synchronous, so the worker waits until the text box has been updated on the UI
		/// thread.
		/// </summary>
		private void InvokeShowInformation(string _sMessage)
		{
			showInformationCallback dele = new showInformationCallback(showInformation);
			Invoke(dele, new object[] { _sMessage });
		}

		public delegate void DownloadInformationCallback(int _cbDataDownloaded);
		/// <summary>
		/// Adds to the running total rather than replacing it; for example, blocks of 64 and 32
		/// bytes give 96.
		/// </summary>
		private void DownloadInformation(int _cbDataDownloaded)
		{
			m_SummeDownloaded += _cbDataDownloaded;
			AnzeigeSummenStatus();
		}
		private void InvokeDownloadInformation(int _cbDataDownloaded)
		{
			DownloadInformationCallback dele = new DownloadInformationCallback(DownloadInformation);
			Invoke(dele, new object[] { _cbDataDownloaded });
		}

		/// <summary>
		/// Rewinds the reader to the start of the file and returns true.
		/// </summary>
		private bool PruefeFirmwareDatei()
		{
			m_srFirmwareHex.BaseStream.Seek(0, SeekOrigin.Begin);
			return true;
		}
		/// <summary>
		/// A missing file and a failed open both give false, which Worker turns into
		/// textErrorOpenFirmware.
		/// </summary>
		private bool OpenFileFirmware()
		{
			bool rc = false;
			try 
			{
				FileInfo fi = new FileInfo(m_sFirmwareHex); 
				if (!fi.Exists)
				{
					throw new Exception("Error open FIRMWARE.HEX");
				}

				m_srFirmwareHex = new StreamReader(m_sFirmwareHex);
				if (!PruefeFirmwareDatei())
				{
					throw new Exception("Wrong firmware file selected!");
				}
				rc = true;
			}
			catch
			{
				rc = false;
			}
			return rc;
		}

		public delegate void ExitReadyCallback();
		/// <summary>
		/// Runs on the UI thread at the end of every worker path. It sets WaitForExit so later
		/// checks stop, and shows any error text; Start stays disabled afterwards.
		/// </summary>
		private void ExitReady()
		{
			m_DownloadPhase = DownloadPhase.WaitForExit;
			if(m_ThreadError != "")
			{
				MessageBox.Show(m_ThreadError);
				m_AppLog.putInfo(Log.enumLevel.Error, m_ThreadError);
			}
			
			m_AppLog.putInfo(Log.enumLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + ": fertig");
		}

		/// <summary>
		/// Reads only the bytes already waiting on the serial port. A 0x02 byte restarts the buffer
		/// and a 0x0D byte ends a frame. The frame is accepted only if it is 10 bytes long
		/// including both markers and its second and third bytes are 0x38 and 0x31. Byte 4 minus
		/// 0x30 becomes m_VersionTyp, so 0x33 gives 3.
		/// </summary>
		private bool GgfRxVersion()
		{
			const int LINEMAXLENGTH = 1024;			

			int nReadIndex = 0;
			byte[] large_buffer = new byte[LINEMAXLENGTH];
			
			int BytesToRead = m_serialPort.BytesToRead;
			for (int i = 0; i < BytesToRead; i++)
			{
				byte RXD = (byte)m_serialPort.ReadByte();
				switch (RXD)
				{
					case 0x02:
						nReadIndex = 0;
						large_buffer[nReadIndex++] = RXD;
						break; 
					case 0x0D:
						large_buffer[nReadIndex++] = RXD;
						if (large_buffer[0] != 0x02)
						{
							nReadIndex = 0;
							return false;
						}
						if (nReadIndex != 10)
						{
							nReadIndex = 0;
							return false;
						}
						if ((large_buffer[1] != 0x38) || (large_buffer[2] != 0x31))
						{
							nReadIndex = 0;
							return false;
						}
						m_VersionTyp = (byte)(large_buffer[4] - 0x30);
						return true;
					default:
						large_buffer[nReadIndex++] = RXD;
						// Restarting at the buffer length keeps writes inside the 1024-byte buffer
						// for long runs without a 0x02 byte.
						if(nReadIndex >= LINEMAXLENGTH)
							nReadIndex = 0;
						break;
				}
			}
			return false;
		}

		private bool CheckWorkerExit()
		{
			return (m_DownloadPhase == DownloadPhase.WaitForExit);
		}

		/// <summary>
		/// Runs on its own thread. Every failure, including an "Exit" raised by a stop request,
		/// ends in a catch that stores the message, shows it and calls ExitReady.
		/// </summary>
		private void Worker()
		{
			string sMessage;

			int nLoop;

			bool b = false;
			uint AddrStart = 0;

			try
			{
				if (!OpenFileFirmware())
				{
					throw new Exception(textErrorOpenFirmware);
				}
				InvokeShowInformation(textFirmwareOpened);
				for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
				{
					// If the phase is already WaitForExit, the loop throws instead of sending.
					// ExitReady sets that phase at the end of the worker, and FormClosed sets it
					// to stop a running worker.
					if (CheckWorkerExit())
					{
						throw new Exception("Exit");
					}

					m_PageSize = m_Protokoll.GetGwPageSize();
					if (m_PageSize != null)
						break;
				}
				if (m_PageSize == null)
				{
					throw new Exception("PageSize == null");
				}
				sMessage = string.Format("{0}: 0x{1:X}", textPageSize, m_PageSize.PageSize);
				InvokeShowInformation(sMessage);

				for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
				{
					if (CheckWorkerExit())
					{
						throw new Exception("Exit");
					}

					m_ErasedValue = m_Protokoll.GetGwErasedValue();
					if (m_ErasedValue != null)
					{
						break;
					}
				}
				if (m_ErasedValue == null)
				{
					throw new Exception("ErasedValue == null");
				}
				sMessage = string.Format("{0}: 0x{1:X}", textErasedValue, m_ErasedValue.ErasedValue);
				InvokeShowInformation(sMessage);

				m_FlashMemory = new FlashMemory();

				m_FlashMemory.PageSize = (uint)m_PageSize.PageSize;
				m_FlashMemory.ErasedValue = m_ErasedValue.ErasedValue;

				// The flash image is rebuilt from the hex file with the gateway's page size and
				// erased value, independent of m_HexMemory.
				m_FlashMemory.LoadFromFile(m_sFirmwareHex);

				InvokeShowInformation(textFlashPageCount + ": " + m_FlashMemory.FlashPageCount.ToString());

				for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
				{
					if (CheckWorkerExit())
					{
						throw new Exception("Exit");
					}

					b = m_Protokoll.GwDownloadFwStart();
					if(b)
						break;
				}
				if (!b)
				{
					throw new Exception("unable to start firmware download");
				}

				foreach (FlashPage page in m_FlashMemory.Liste)
				{
					if (CheckWorkerExit())
					{
						throw new Exception("Exit");
					}

					// For example, a page at 0x1000 with size 0x200 shows "(0x001000..0011FF)".
					sMessage = string.Format("{0}(0x{1:X6}..{2:X6}) ", textFlashPage, page.dwAddrStart, (page.dwAddrStart + page.dwPageSize - 1));
					AddrStart = page.dwAddrStart;

					InvokeShowInformation(sMessage + textLoeschen);

					// For each page the order is erase, transfer blocks, then write; the write
					// uses the same start address as the erase.
					for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
					{
						if (CheckWorkerExit())
						{
							throw new Exception("Exit");
						}

						b = m_Protokoll.GwFlashPageErase(AddrStart);
						if (b)
							break;
					}
					if (!b)
					{
						throw new Exception("unable to erase flash memory");
					}

					// Blocks are built only now, per page; a page without blocks is still erased
					// and written.
					page.buildTransferBlocks();
					if (page.TransferBlocks.Count > 0)
					{
						InvokeShowInformation(sMessage + textUebertragen);

						foreach (TransferBlock block in page.TransferBlocks)
						{
							for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
							{
								if (CheckWorkerExit())
								{
									throw new Exception("Exit");
								}

								b = m_Protokoll.GwDownloadFwData(block.dwAddr, block.Data);
								if (b)
									break;
							}
							if (!b)
							{
								throw new Exception("unable to transfer flash memory");
							}

							// Progress counts each block only after it is accepted, so retried
							// blocks are counted once.
							InvokeDownloadInformation(block.cbData);
						}
					}

					InvokeShowInformation(sMessage + textSchreiben);
					for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
					{
						if (CheckWorkerExit())
						{
							throw new Exception("Exit");
						}

						b = m_Protokoll.GwFlashPageWrite(AddrStart);
						if (b)
							break;
					}
					if (!b)
					{
						throw new Exception("unable to write flash memory");
					}

				}

				GwChecksumme ch = null;
				for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
				{
					if (CheckWorkerExit())
					{
						throw new Exception("Exit");
					}

					// A non-null reply carries the checksum that is shown; null after three tries
					// aborts before the restart.
					ch = m_Protokoll.GwDownloadFwEnd();
					if (ch != null)
						break;
				}
				if (ch == null)
				{
					throw new Exception("unable to finish firmware download");
				}
				sMessage = string.Format("{0}: 0x{1:X}", textChecksumme, ch.Checksumme);
				InvokeShowInformation(sMessage);

				InvokeShowInformation(textGatewayRestart);
				
				for (nLoop = 0; nLoop < TELEGRAMM_MAX_REPEAT; nLoop++)
				{
					if (CheckWorkerExit())
					{
						throw new Exception("Exit");
					}

					b = m_Protokoll.GwRestart();
					if (b)
						break;
				}
				if (!b)
				{
					throw new Exception("unable to restart gateway");
				}

				// Waits three seconds after the restart command before reporting completion.
				Thread.Sleep(3000);
				
				InvokeShowInformation(textFertig);
				Invoke(new ExitReadyCallback(ExitReady));
			}
			catch (EscException ex)
			{
				// Any exception from these Invoke calls is swallowed, so the thread ends quietly,
				// for example when the form is already closing.
				try
				{
					m_ThreadError = ex.Message;
					InvokeShowInformation(m_ThreadError);
					Invoke(new ExitReadyCallback(ExitReady));
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				try
				{
					m_ThreadError = ex.Message;
					InvokeShowInformation(m_ThreadError);
					Invoke(new ExitReadyCallback(ExitReady));
				}
				catch
				{
				}
			}
			finally
			{
				// Whatever the outcome, an RS232 port is closed and reopened at the project baud
				// rate.
				if(m_ViaRS232)
				{
					m_serialPort.Close();
					m_serialPort.BaudRate = m_ProjektDaten.ComSetup.Baudrate;
					m_serialPort.Open();
				}
			}
		}

		private void buttonStart_Click(object sender, EventArgs e)
		{
			// Disabling Start first keeps a second worker from being launched over the same port.
			buttonStart.Enabled = false;

			m_SummeDownloaded = 0;
			AnzeigeSummenStatus();

			// The error and phase are reset before the thread starts, because the worker and
			// ExitReady read them.
			m_ThreadError = "";
			m_DownloadPhase = DownloadPhase.Running;
			m_Thread_Worker = new Thread(Worker);
			m_Thread_Worker.Start();
		}

		private void checkBoxUseDownloadBaudrate_CheckedChanged(object sender, EventArgs e)
		{
			// Saved at each change under the same key the constructor reads.
			m_Profile.setBool(Name, "checkBoxUseDownloadBaudrate.Checked", checkBoxUseDownloadBaudrate.Checked);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// buttonExit carries DialogResult Cancel, so when the form is shown as a dialog its click
		/// closes the form, which raises FormClosed and stops any running worker.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonStart = new System.Windows.Forms.Button();
			this.groupBoxInfo = new System.Windows.Forms.GroupBox();
			this.labelFileStatus = new System.Windows.Forms.Label();
			this.buttonFile = new System.Windows.Forms.Button();
			this.textBoxFile = new System.Windows.Forms.TextBox();
			this.labelInfoStatus = new System.Windows.Forms.Label();
			this.labelSummeStatus = new System.Windows.Forms.Label();
			this.textBoxInfo = new System.Windows.Forms.TextBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.progressBarSumme = new System.Windows.Forms.ProgressBar();
			this.labelSumme = new System.Windows.Forms.Label();
			this.labelFile = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.checkBoxUseDownloadBaudrate = new System.Windows.Forms.CheckBox();
			this.groupBoxInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonExit.Location = new System.Drawing.Point(358, 202);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(75, 23);
			this.buttonExit.TabIndex = 4;
			this.buttonExit.Text = "buttonExit";
			this.buttonExit.UseVisualStyleBackColor = true;
			// 
			// buttonStart
			// 
			this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonStart.Location = new System.Drawing.Point(277, 202);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 3;
			this.buttonStart.Text = "buttonStart";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// groupBoxInfo
			// 
			this.groupBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxInfo.Controls.Add(this.labelFileStatus);
			this.groupBoxInfo.Controls.Add(this.buttonFile);
			this.groupBoxInfo.Controls.Add(this.textBoxFile);
			this.groupBoxInfo.Controls.Add(this.labelInfoStatus);
			this.groupBoxInfo.Controls.Add(this.labelSummeStatus);
			this.groupBoxInfo.Controls.Add(this.textBoxInfo);
			this.groupBoxInfo.Controls.Add(this.labelInfo);
			this.groupBoxInfo.Controls.Add(this.progressBarSumme);
			this.groupBoxInfo.Controls.Add(this.labelSumme);
			this.groupBoxInfo.Controls.Add(this.labelFile);
			this.groupBoxInfo.Location = new System.Drawing.Point(12, 12);
			this.groupBoxInfo.Name = "groupBoxInfo";
			this.groupBoxInfo.Size = new System.Drawing.Size(421, 178);
			this.groupBoxInfo.TabIndex = 5;
			this.groupBoxInfo.TabStop = false;
			this.groupBoxInfo.Text = "groupBoxInfo";
			// 
			// labelFileStatus
			// 
			this.labelFileStatus.Location = new System.Drawing.Point(134, 73);
			this.labelFileStatus.Name = "labelFileStatus";
			this.labelFileStatus.Size = new System.Drawing.Size(239, 13);
			this.labelFileStatus.TabIndex = 10;
			this.labelFileStatus.Text = "labelFileStatus";
			this.labelFileStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonFile
			// 
			this.buttonFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFile.Location = new System.Drawing.Point(379, 87);
			this.buttonFile.Name = "buttonFile";
			this.buttonFile.Size = new System.Drawing.Size(36, 23);
			this.buttonFile.TabIndex = 6;
			this.buttonFile.Text = "buttonFile";
			this.buttonFile.UseVisualStyleBackColor = true;
			this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
			// 
			// textBoxFile
			// 
			this.textBoxFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFile.Location = new System.Drawing.Point(9, 89);
			this.textBoxFile.Name = "textBoxFile";
			this.textBoxFile.ReadOnly = true;
			this.textBoxFile.Size = new System.Drawing.Size(364, 20);
			this.textBoxFile.TabIndex = 9;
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
			// textBoxInfo
			// 
			this.textBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
			this.progressBarSumme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
			// labelFile
			// 
			this.labelFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelFile.AutoSize = true;
			this.labelFile.Location = new System.Drawing.Point(6, 73);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(45, 13);
			this.labelFile.TabIndex = 3;
			this.labelFile.Text = "labelFile";
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog";
			// 
			// checkBoxUseDownloadBaudrate
			// 
			this.checkBoxUseDownloadBaudrate.AutoSize = true;
			this.checkBoxUseDownloadBaudrate.Location = new System.Drawing.Point(21, 206);
			this.checkBoxUseDownloadBaudrate.Name = "checkBoxUseDownloadBaudrate";
			this.checkBoxUseDownloadBaudrate.Size = new System.Drawing.Size(184, 17);
			this.checkBoxUseDownloadBaudrate.TabIndex = 6;
			this.checkBoxUseDownloadBaudrate.Text = "checkBoxUseDownloadBaudrate";
			this.checkBoxUseDownloadBaudrate.UseVisualStyleBackColor = true;
			this.checkBoxUseDownloadBaudrate.CheckedChanged += new System.EventHandler(this.checkBoxUseDownloadBaudrate_CheckedChanged);
			// 
			// FormFirmwareDownload
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(445, 237);
			this.Controls.Add(this.checkBoxUseDownloadBaudrate);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.groupBoxInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFirmwareDownload";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormFirmwareDownload";
			this.Load += new System.EventHandler(this.FormDownload_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDownload_FormClosed);
			this.groupBoxInfo.ResumeLayout(false);
			this.groupBoxInfo.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
