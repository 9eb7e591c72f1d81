/*
 * Test dialog that talks to the gateway over TCP through an RS232Protokoll and shows each reply in
 * a text box. The constructor builds the port and the protocol on top of it. On Load the captions
 * are translated, the port is opened with the address and port from TCPSetup, the receive events
 * are subscribed and the protocol is opened. On FormClosed the protocol is closed, the events are
 * removed and the port is closed. Buttons send single requests; replies, acknowledgements and
 * timeouts come back through the events and are appended to textBoxResult on the control's thread.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using DMXGateway2.RS232;

namespace DMXGateway2.IP
{
	public partial class FormGatewayInformationIP : System.Windows.Forms.Form
	{
		/// <summary>
		/// Matches ToResultInvoker so the protocol event handlers can pass it to Control.Invoke,
		/// which runs it on the thread that owns textBoxResult and waits for it.
		/// </summary>
		public delegate void ToResultCallback(string _Info);

		#region Felder*******************************************************************************

		// Variablen und Objekte

		private DMX2Sprache	m_Sprache;

		private TCPSetup	m_TCPSetup;

		private TcpIpPort				m_TcpIpPort;

		private RS232Protokoll	m_Protokoll;

		// Internal
		private string textRxTimeout;
		/// <summary>
		/// Filled by Translate, so it is null until Load has run; OpenTctIpPort uses it as the
		/// exception message when the port stays closed.
		/// </summary>
		private string textErrorOpenIP;

		#endregion

		#region Konstruktor*************************************************************************

		public FormGatewayInformationIP(DMX2Sprache _Sprache, TCPSetup _TCPSetup)
		{
			// Parameter
			this.m_Sprache			= _Sprache;
			this.m_TCPSetup	= _TCPSetup;

			// The controls exist only after InitializeComponent, so the visibility changes below
			// must follow it; afterwards only Clear, Version, Info and Restart stay visible.
			InitializeComponent();

			// vorerst alle Funktionen sperren
			bool visible = false;
			buttonDownloadStart.Visible = visible;
			buttonDownloadData.Visible = visible;
	        buttonDownloadEnde.Visible = visible;
            buttonMemoryRead.Visible = visible;

            // TCP Device anmelden
            m_TcpIpPort = new TcpIpPort();
            // Protokoll zusammenstellen
            m_Protokoll = new RS232Protokoll(ref m_TcpIpPort);
		}

		#endregion

		#region Allgemeine Form Funktionen***********************************************************

		private void FormGatewayInformationIP_Load(object sender, EventArgs e)
		{
			Translate();

            // Translate has to come first: it sets textErrorOpenIP for the failure case and
            // replaces Text, which is then extended with the address and port. If the port cannot
            // be opened, the dialog closes with DialogResult.Abort and the protocol is never
            // opened.
            if (!OpenTctIpPort())
            {
                base.DialogResult = DialogResult.Abort;
                base.Close();
                return;
            }

            // Titel erweitern
            Text += string.Format(" - {0}:{1}", m_TcpIpPort.IpAddr, m_TcpIpPort.IpPort);

            // Protokoll öffnen
			m_Protokoll.Open();
		}

        private void FormGatewayInformationIP_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Protokoll schließen
			m_Protokoll.Close();

            // TCP Device freigeben
            CloseTctIpPort();
        }

		private void Translate()
		{
			// Captions selber
			this.Text = this.m_Sprache.TranslateText(this.Name, "Caption");
			
			// die Captions aller anderen Elemente
			FieldInfo[] fieldInfos = GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
	        // Every non-public field is passed, not only controls, so TranslateObject also
	        // receives m_Sprache, m_TCPSetup, the port, the protocol and the two text fields,
	        // which are still unset at this point on the first call.
	        foreach (FieldInfo fieldInfo in fieldInfos)
	            m_Sprache.TranslateObject(this, fieldInfo.GetValue(this));

			// Internal
			textRxTimeout	= m_Sprache.TranslateText(this.Name, "textRxTimeout");
			textErrorOpenIP	= m_Sprache.TranslateText(this.Name, "textErrorOpenIP");
		}

		#endregion

        #region RS232 Protokoll**********************************************************************

        private void ToResultInvoker(string _Info)
        {
            ResultWriteLine(_Info);
        }

		private void m_Protokoll_RxTimeoutEvent()
		{
			textBoxResult.Invoke(new ToResultCallback(ToResultInvoker), textRxTimeout);
		}

		private void m_Protokoll_RxQuittungEvent(char _Quittung)
		{
			textBoxResult.Invoke(new ToResultCallback(ToResultInvoker), Hex.CharToString(_Quittung));
		}

		/// <summary>
		/// Each known response function is wrapped in its own class to be formatted with ToString;
		/// any other function code is shown through GatewayDatensatz.ToString.
		/// </summary>
		private void m_Protokoll_RxEvent(GatewayDatensatz _gwd)
		{
            string info = string.Empty;

            switch (_gwd.Funktion)
            {
                case GwFunktion.ConfigResponse:
                    {
                        DataConfig gwc = new DataConfig(_gwd);
                        info = gwc.ToString();
                        break;
                    }
                case GwFunktion.VersionResponse:
                    {
                        DataVersion gwv = new DataVersion(_gwd);
                        info = gwv.ToString();
                        break;
                    }
                case GwFunktion.ReadResponse:
                    {
                        MemoryRead gwm = new MemoryRead(_gwd);
                        info = gwm.ToString();
                        break;
                    }
                case GwFunktion.DownloadEndResponse:
                    {
                        DownloadStop gwds = new DownloadStop(_gwd);
                        info = gwds.ToString();
                        break;
                    }
                default:
                    {
                        info = _gwd.ToString();
                        break;
                    }
            }

            textBoxResult.Invoke(new ToResultCallback(ToResultInvoker), info);
		}

        #endregion

		#region Funktionen****************************************************************************

        /// <summary>
        /// Handlers are subscribed only after the port is open, so a failure leaves none attached.
        /// Open is tried only when IsOpen is false, and a failed Open is detected only by checking
        /// IsOpen again; that case throws textErrorOpenIP, which ends in a message box and false.
        /// </summary>
        private bool OpenTctIpPort()
        {
            try
            {
				m_TcpIpPort.IpAddr	= m_TCPSetup.IPAddr;
				m_TcpIpPort.IpPort	= m_TCPSetup.IPPort;

                // TCP Port öffnen
                if (!m_TcpIpPort.IsOpen)
                {
                    m_TcpIpPort.Open();
                    if (!m_TcpIpPort.IsOpen)
                        throw new Exception(textErrorOpenIP);
                }

                // Events anmelden
                m_Protokoll.RxEvent += new RS232Protokoll.RxEventHandler(m_Protokoll_RxEvent);
                m_Protokoll.RxQuittungEvent += new RS232Protokoll.RxQuittungEventHandler(m_Protokoll_RxQuittungEvent);
                m_Protokoll.RxTimeoutEvent += new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Removing handlers with new delegate instances works because delegates compare equal when
        /// they have the same target and method.
        /// </summary>
        private void CloseTctIpPort()
        {
            // Events löschen
            m_Protokoll.RxEvent -= new RS232Protokoll.RxEventHandler(m_Protokoll_RxEvent);
            m_Protokoll.RxQuittungEvent -= new RS232Protokoll.RxQuittungEventHandler(m_Protokoll_RxQuittungEvent);
            m_Protokoll.RxTimeoutEvent -= new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);

            // TCP Port schließen
            m_TcpIpPort.Close();
        }
		
		private void ResultClear()
		{
			this.textBoxResult.Text			= string.Empty;
			this.textBoxResult.SelectionStart = this.textBoxResult.Text.Length;
			this.textBoxResult.ScrollToCaret();
		}
	
		private void ResultNewLine()
		{
			ResultWrite("\r\n");
		}
		
		/// <summary>
		/// Appends without a line break and moves the caret to the end before scrolling, so the
		/// newest text stays in view; ResultClear does the same on an empty box.
		/// </summary>
		private void ResultWrite(string _Info)
		{
			this.textBoxResult.Text			+= _Info;
			this.textBoxResult.SelectionStart = this.textBoxResult.Text.Length;
			this.textBoxResult.ScrollToCaret();
		}

		private void ResultWriteLine(string _Info)
		{
			ResultWrite(_Info);
			ResultNewLine();
		}

		#endregion

		#region Button Functions**********************************************************************

		private void buttonClear_Click(object sender, EventArgs e)
		{
			ResultClear();
		}

		/// <summary>
		/// Exceptions from the protocol calls in these button handlers are written to the result
		/// box instead of a message box; the replies themselves arrive later through the receive
		/// events.
		/// </summary>
		private void buttonVersion_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.VersionGet();
			}
			catch (Exception ex)
			{
				ResultWriteLine(ex.Message);
			}
		}

		private void buttonInfo_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.ConfigGet();
			}
			catch (Exception ex)
			{
				ResultWriteLine(ex.Message);
			}
		}

		private void buttonRestart_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.Restart();
			}
			catch (Exception ex)
			{
				ResultWriteLine(ex.Message);
			}
		}

		private void buttonDownloadStart_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.DownloadStart();
			}
			catch (Exception ex)
			{
				ResultWriteLine(ex.Message);
			}
		}

		private void buttonDownloadData_Click(object sender, EventArgs e)
		{
			try
			{
				// Fixed test address and payload: six bytes written from 0x1234, taken from
				// offset 0 of the array.
				ushort start	= 0x1234;
				ushort wOffset	= 0;

				byte[] data		= new byte[] { 0x12, 0x23, 0x34, 0x45, 0x56, 0x67 };
				// The count passed is data.Length, here 6, so the whole array is sent.
				m_Protokoll.DownloadData(start, data.Length, ref data, wOffset);
			}
			catch (Exception ex)
			{
				ResultWriteLine(ex.Message);
			}
		}

		private void buttonDownloadEnde_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.DownloadStop();
			}
			catch (Exception ex)
			{
				ResultWriteLine(ex.Message);
			}
		}

		private void buttonMemoryRead_Click(object sender, EventArgs e)
		{
			try
			{
				// Reads 6 bytes from the same address the download-data test writes to.
				ushort start = 0x1234;
				m_Protokoll.MemoryRead(start, 6);
			}
			catch (Exception ex)
			{
				ResultWriteLine(ex.Message);
			}
		}

		#endregion
	}
}
