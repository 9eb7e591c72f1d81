/*
 * A modal dialog for talking to the gateway over a serial port and showing its replies in a text
 * box. Load translates the form, opens the port with 8N1 framing, raises DTR then RTS, and
 * subscribes to the protocol object's receive, acknowledge and timeout events. Buttons send
 * requests through RS232Protokoll, and the replies come back through those events, which write to
 * the text box through Invoke. Closing reverses the order: close the protocol, unsubscribe, drop
 * RTS and DTR, close the port. DelayForRS232 supplies the blocking waits used around handshake
 * line changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using System.Diagnostics;

namespace DMXGateway2.RS232
{
	public class FormGatewayInformation : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxResult;
		private System.Windows.Forms.Button buttonInfo;
		private System.Windows.Forms.Button buttonVersion;
		private System.Windows.Forms.TextBox textBoxResult;
		private System.Windows.Forms.Button buttonRestart;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.CheckBox checkBoxRTS;
		private System.Windows.Forms.CheckBox checkBoxDTR;
		private System.Windows.Forms.GroupBox groupBoxFunction;
		private System.Windows.Forms.GroupBox groupBoxHandShake;
		private System.Windows.Forms.Button buttonDownloadStart;
		private System.Windows.Forms.Button buttonDownloadData;
		private System.Windows.Forms.Button buttonDownloadEnde;
		private System.Windows.Forms.Button buttonMemoryRead;

		private DMX2Sprache m_Sprache;
		private RS232Setup m_RS232Setup;

		private SerialPort m_serialPort;
		private RS232Protokoll m_Protokoll;

		/// <summary>
		/// Filled by Translate during Load; the timeout handler writes it as-is, so it stays null
		/// until Load has run.
		/// </summary>
		private string sTextRxTimeout;


		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		///<summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this.groupBoxResult = new System.Windows.Forms.GroupBox();
			this.textBoxResult = new System.Windows.Forms.TextBox();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonRestart = new System.Windows.Forms.Button();
			this.buttonInfo = new System.Windows.Forms.Button();
			this.buttonVersion = new System.Windows.Forms.Button();
			this.checkBoxRTS = new System.Windows.Forms.CheckBox();
			this.checkBoxDTR = new System.Windows.Forms.CheckBox();
			this.groupBoxFunction = new System.Windows.Forms.GroupBox();
			this.groupBoxHandShake = new System.Windows.Forms.GroupBox();
			this.buttonDownloadStart = new System.Windows.Forms.Button();
			this.buttonDownloadData = new System.Windows.Forms.Button();
			this.buttonDownloadEnde = new System.Windows.Forms.Button();
			this.buttonMemoryRead = new System.Windows.Forms.Button();
			this.groupBoxResult.SuspendLayout();
			this.groupBoxFunction.SuspendLayout();
			this.groupBoxHandShake.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBoxResult
			//
			this.groupBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxResult.Controls.Add(this.textBoxResult);
			this.groupBoxResult.Controls.Add(this.buttonClear);
			this.groupBoxResult.Location = new System.Drawing.Point(12, 65);
			this.groupBoxResult.Name = "groupBoxResult";
			this.groupBoxResult.Size = new System.Drawing.Size(312, 217);
			this.groupBoxResult.TabIndex = 0;
			this.groupBoxResult.TabStop = false;
			this.groupBoxResult.Text = "groupBoxResult";
			//
			// textBoxResult
			//
			this.textBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxResult.Location = new System.Drawing.Point(6, 19);
			this.textBoxResult.Multiline = true;
			this.textBoxResult.Name = "textBoxResult";
			this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxResult.Size = new System.Drawing.Size(300, 163);
			this.textBoxResult.TabIndex = 0;
			//
			// buttonClear
			//
			this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClear.Location = new System.Drawing.Point(6, 188);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(75, 23);
			this.buttonClear.TabIndex = 1;
			this.buttonClear.Text = "buttonClear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			//
			// buttonRestart
			//
			this.buttonRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRestart.Location = new System.Drawing.Point(6, 100);
			this.buttonRestart.Name = "buttonRestart";
			this.buttonRestart.Size = new System.Drawing.Size(75, 23);
			this.buttonRestart.TabIndex = 2;
			this.buttonRestart.Text = "buttonRestart";
			this.buttonRestart.UseVisualStyleBackColor = true;
			this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
			//
			// buttonInfo
			//
			this.buttonInfo.Location = new System.Drawing.Point(6, 48);
			this.buttonInfo.Name = "buttonInfo";
			this.buttonInfo.Size = new System.Drawing.Size(75, 23);
			this.buttonInfo.TabIndex = 1;
			this.buttonInfo.Text = "buttonInfo";
			this.buttonInfo.UseVisualStyleBackColor = true;
			this.buttonInfo.Click += new System.EventHandler(this.buttonInfo_Click);
			//
			// buttonVersion
			//
			this.buttonVersion.Location = new System.Drawing.Point(6, 19);
			this.buttonVersion.Name = "buttonVersion";
			this.buttonVersion.Size = new System.Drawing.Size(75, 23);
			this.buttonVersion.TabIndex = 0;
			this.buttonVersion.Text = "buttonVersion";
			this.buttonVersion.UseVisualStyleBackColor = true;
			this.buttonVersion.Click += new System.EventHandler(this.buttonVersion_Click);
			//
			// checkBoxRTS
			//
			this.checkBoxRTS.AutoSize = true;
			this.checkBoxRTS.Location = new System.Drawing.Point(6, 19);
			this.checkBoxRTS.Name = "checkBoxRTS";
			this.checkBoxRTS.Size = new System.Drawing.Size(96, 17);
			this.checkBoxRTS.TabIndex = 0;
			this.checkBoxRTS.Text = "checkBoxRTS";
			this.checkBoxRTS.UseVisualStyleBackColor = true;
			this.checkBoxRTS.CheckedChanged += new System.EventHandler(this.checkBoxRTS_CheckedChanged);
			//
			// checkBoxDTR
			//
			this.checkBoxDTR.AutoSize = true;
			this.checkBoxDTR.Location = new System.Drawing.Point(80, 19);
			this.checkBoxDTR.Name = "checkBoxDTR";
			this.checkBoxDTR.Size = new System.Drawing.Size(97, 17);
			this.checkBoxDTR.TabIndex = 1;
			this.checkBoxDTR.Text = "checkBoxDTR";
			this.checkBoxDTR.UseVisualStyleBackColor = true;
			this.checkBoxDTR.CheckedChanged += new System.EventHandler(this.checkBoxDTR_CheckedChanged);
			//
			// groupBoxFunction
			//
			this.groupBoxFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxFunction.Controls.Add(this.buttonVersion);
			this.groupBoxFunction.Controls.Add(this.buttonRestart);
			this.groupBoxFunction.Controls.Add(this.buttonInfo);
			this.groupBoxFunction.Location = new System.Drawing.Point(330, 12);
			this.groupBoxFunction.Name = "groupBoxFunction";
			this.groupBoxFunction.Size = new System.Drawing.Size(87, 129);
			this.groupBoxFunction.TabIndex = 1;
			this.groupBoxFunction.TabStop = false;
			this.groupBoxFunction.Text = "groupBoxFunction";
			//
			// groupBoxHandShake
			//
			this.groupBoxHandShake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxHandShake.Controls.Add(this.checkBoxRTS);
			this.groupBoxHandShake.Controls.Add(this.checkBoxDTR);
			this.groupBoxHandShake.Location = new System.Drawing.Point(12, 12);
			this.groupBoxHandShake.Name = "groupBoxHandShake";
			this.groupBoxHandShake.Size = new System.Drawing.Size(312, 47);
			this.groupBoxHandShake.TabIndex = 6;
			this.groupBoxHandShake.TabStop = false;
			this.groupBoxHandShake.Text = "groupBoxHandShake";
			//
			// buttonDownloadStart
			//
			this.buttonDownloadStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDownloadStart.Location = new System.Drawing.Point(336, 147);
			this.buttonDownloadStart.Name = "buttonDownloadStart";
			this.buttonDownloadStart.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadStart.TabIndex = 2;
			this.buttonDownloadStart.Text = "buttonDownloadStart";
			this.buttonDownloadStart.UseVisualStyleBackColor = true;
			this.buttonDownloadStart.Click += new System.EventHandler(this.buttonDownloadStart_Click);
			//
			// buttonDownloadData
			//
			this.buttonDownloadData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDownloadData.Location = new System.Drawing.Point(336, 176);
			this.buttonDownloadData.Name = "buttonDownloadData";
			this.buttonDownloadData.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadData.TabIndex = 3;
			this.buttonDownloadData.Text = "buttonDownloadData\r\n";
			this.buttonDownloadData.UseVisualStyleBackColor = true;
			this.buttonDownloadData.Click += new System.EventHandler(this.buttonDownloadData_Click);
			//
			// buttonDownloadEnde
			//
			this.buttonDownloadEnde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDownloadEnde.Location = new System.Drawing.Point(336, 205);
			this.buttonDownloadEnde.Name = "buttonDownloadEnde";
			this.buttonDownloadEnde.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadEnde.TabIndex = 4;
			this.buttonDownloadEnde.Text = "buttonDownloadEnde";
			this.buttonDownloadEnde.UseVisualStyleBackColor = true;
			this.buttonDownloadEnde.Click += new System.EventHandler(this.buttonDownloadEnde_Click);
			//
			// buttonMemoryRead
			//
			this.buttonMemoryRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonMemoryRead.Location = new System.Drawing.Point(336, 234);
			this.buttonMemoryRead.Name = "buttonMemoryRead";
			this.buttonMemoryRead.Size = new System.Drawing.Size(75, 23);
			this.buttonMemoryRead.TabIndex = 5;
			this.buttonMemoryRead.Text = "buttonMemoryRead";
			this.buttonMemoryRead.UseVisualStyleBackColor = true;
			this.buttonMemoryRead.Click += new System.EventHandler(this.buttonMemoryRead_Click);
			//
			// FormGatewayInformation
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 290);
			this.Controls.Add(this.groupBoxHandShake);
			this.Controls.Add(this.groupBoxFunction);
			this.Controls.Add(this.groupBoxResult);
			this.Controls.Add(this.buttonMemoryRead);
			this.Controls.Add(this.buttonDownloadEnde);
			this.Controls.Add(this.buttonDownloadData);
			this.Controls.Add(this.buttonDownloadStart);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormGatewayInformation";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormGatewayInformation";
			this.Load += new System.EventHandler(this.FormGatewayInformation_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGatewayInformation_FormClosed);
			this.groupBoxResult.ResumeLayout(false);
			this.groupBoxResult.PerformLayout();
			this.groupBoxFunction.ResumeLayout(false);
			this.groupBoxHandShake.ResumeLayout(false);
			this.groupBoxHandShake.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The download and memory-read buttons are hidden here, so their handlers only run if the
		/// buttons are made visible. The serial port object is created here but stays closed until
		/// Load.
		/// </summary>
		public FormGatewayInformation(DMX2Sprache _Sprache, RS232Setup _RS232Setup)
		{
			m_Sprache = _Sprache;
			m_RS232Setup = _RS232Setup;
			InitializeComponent();

			bool bVisible = false;
			buttonDownloadStart.Visible = bVisible;
			buttonDownloadData.Visible = bVisible;
			buttonDownloadEnde.Visible = bVisible;
			buttonMemoryRead.Visible = bVisible;

			m_serialPort = new SerialPort();
			m_Protokoll = new RS232Protokoll(ref m_serialPort);
		}

		private void FormGatewayInformation_Load(object sender, EventArgs e)
		{
			Translate();

			// If the port cannot be opened, the dialog ends with DialogResult.Abort and the
			// protocol is never opened.
			if (!OpenComPort())
			{
				DialogResult = DialogResult.Abort;
				Close();
				return;
			}
			m_Protokoll.Open();
			// Appends the port and speed to the caption, for example " - COM1: 9600 Bd".
			Text += String.Format(" - {0}: {1} Bd", m_serialPort.PortName, m_serialPort.BaudRate);
		}

		private void FormGatewayInformation_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The protocol is closed before its events are unsubscribed and the port is shut.
			m_Protokoll.Close();
			CloseComPort();
		}

		private void Translate()
		{
			Text = m_Sprache.TranslateText(Name, "Caption");

			// Gets every non-public field, including the designer controls, and passes each value
			// to TranslateObject, so new controls are picked up without extra code.
			System.Reflection.FieldInfo[] fis = this.GetType().GetFields(
				System.Reflection.BindingFlags.Instance | 
				System.Reflection.BindingFlags.Static | 
				System.Reflection.BindingFlags.NonPublic);

			foreach (var fi in fis) {
				m_Sprache.TranslateObject(this, fi.GetValue(this));
			}

			sTextRxTimeout = m_Sprache.TranslateText(Name + "_Texte", "sTextRxTimeout");
		}

		private void ResultClear()
		{
			textBoxResult.Text = string.Empty;
			textBoxResult.SelectionStart = textBoxResult.Text.Length;
			textBoxResult.ScrollToCaret();
		}

		private void ResultNewLine()
		{
			ResultWrite("\r\n");
		}

		private void ResultWrite(string _Info)
		{
			textBoxResult.Text += _Info;
			textBoxResult.SelectionStart = textBoxResult.Text.Length;
			textBoxResult.ScrollToCaret();
		}

		private void ResultWriteLine(string _Info)
		{
			ResultWrite(_Info);
			ResultNewLine();
		}

		/// <summary>
		/// Setting Checked to the value it already holds raises no CheckedChanged event, so the
		/// call coming back from the checkbox handler ends there. Each call blocks the calling
		/// thread for the configured delay.
		/// </summary>
		private void SetRTS(bool _State)
		{
			m_serialPort.RtsEnable = _State;
			checkBoxRTS.Checked = _State;

			if (_State == true)
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_RTS_TRUE);
			else
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_RTS_FALSE);
		}

		private void SetDTR(bool _State)
		{
			m_serialPort.DtrEnable = _State;
			checkBoxDTR.Checked = _State;

			if (_State == true)
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_DTR_TRUE);
			else
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_DTR_FALSE);
		}

		private bool OpenComPort()
		{
			try
			{
				m_serialPort.PortName = m_RS232Setup.PortName;
				m_serialPort.BaudRate = m_RS232Setup.Baudrate;
				m_serialPort.DataBits = 8;
				m_serialPort.StopBits = StopBits.One;
				m_serialPort.Parity = Parity.None;

				// DTR and RTS are raised only when this call opens the port. The event
				// subscriptions below are added on every successful call.
				if (!m_serialPort.IsOpen)
				{
					m_serialPort.Open();
					SetDTR(true);
					SetRTS(true);
				}

				m_Protokoll.RxEvent += new RS232Protokoll.RxEventHandler(Protokoll_RxEvent);
				m_Protokoll.RxQuittungEvent += new RS232Protokoll.RxQuittungEventHandler(Protokoll_RxQuittungEvent);
				m_Protokoll.RxTimeoutEvent += new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);

				Trace.WriteLine("OpenComPort()");
				return true;
			}
			catch (Exception _e)
			{
				// Any failure while setting up or opening the port is shown to the user and
				// reported as false.
				MessageBox.Show(_e.Message);
				return false;
			}
		}

		private void CloseComPort()
		{
			// Removing a new delegate instance works because delegates compare equal when their
			// target and method match.
			m_Protokoll.RxEvent -= new RS232Protokoll.RxEventHandler(Protokoll_RxEvent);
			m_Protokoll.RxQuittungEvent -= new RS232Protokoll.RxQuittungEventHandler(Protokoll_RxQuittungEvent);
			m_Protokoll.RxTimeoutEvent -= new RS232Protokoll.RxTimeoutEventHandler(m_Protokoll_RxTimeoutEvent);

			if (m_serialPort.IsOpen)
			{
				// RTS and DTR are dropped in the reverse of the order used when opening.
				SetRTS(false);
				SetDTR(false);
			}
			m_serialPort.Close();

			Trace.WriteLine("CloseComPort()");
		}


		/// <summary>
		/// Matches ToResultInvoker, so the receive handlers can pass it to Control.Invoke.
		/// </summary>
		public delegate void ToResultCallback(string _Info);

		private void ToResultInvoker(string _Info)
		{
			ResultWriteLine(_Info);
		}


		/// <summary>
		/// Chooses a parser for the reply from its function byte. Unknown function codes fall back
		/// to the record's own ToString.
		/// </summary>
		private void Protokoll_RxEvent(GatewayDatensatz _gwd)
		{
			string sResult = string.Empty;

			switch (_gwd.Funktion)
			{
				case (byte)ValuesGateway.CHR_ANTWORT_INFO_READ:
					DataConfig dataConfig = new DataConfig(_gwd);
					sResult = dataConfig.ToString();
					break;
				case (byte)ValuesGateway.CHR_ANTWORT_VERSION_READ:
					DataVersion dataVersion = new DataVersion(_gwd);
					sResult = dataVersion.ToString();
					break;
				case (byte)ValuesGateway.CHR_ANTWORT_MEMORY_READ:
					MemoryRead memoryRead = new MemoryRead(_gwd);
					sResult = memoryRead.ToString();
					break;
				case (byte)ValuesGateway.CHR_ANTWORT_DOWNLOAD_STOP:
					DownloadStop downloadStop = new DownloadStop(_gwd);
					sResult = downloadStop.ToString();
					break;
				default:
					sResult = _gwd.ToString();
					break;
			}

			// Invoke runs the write on the thread that owns the text box and waits for it to
			// finish.
			textBoxResult.Invoke(new ToResultCallback(ToResultInvoker), sResult);
		}

		private void Protokoll_RxQuittungEvent(char _Quittung)
		{
			string sResult = Hex.CharToString(_Quittung);
			textBoxResult.Invoke(new ToResultCallback(ToResultInvoker), sResult);
			Trace.WriteLine("Quittung von Gateway erhalten: " + Hex.CharToString(_Quittung));
		}

		private void m_Protokoll_RxTimeoutEvent()
		{
			string sResult = sTextRxTimeout;
			textBoxResult.Invoke(new ToResultCallback(ToResultInvoker), sResult);
			Trace.WriteLine("RxTimeout erhalten");
		}


		private void buttonVersion_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.VersionGet();
			}
			catch (Exception _e)
			{
				ResultWriteLine(_e.Message);
			}
		}

		private void buttonInfo_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.ConfigGet();
			}
			catch (Exception _e)
			{
				ResultWriteLine(_e.Message);
			}
		}

		/// <summary>
		/// Sends the restart command, then waits 500 ms. It drops DTR and RTS, waits 2500 ms, and
		/// raises them again. With the 100 ms wait after each of the four line changes, the UI
		/// thread is blocked for about 3.4 s.
		/// </summary>
		private void buttonRestart_Click(object sender, EventArgs e)
		{
			CursorWarten oCursorWarten = null;
			try
			{
				oCursorWarten = new CursorWarten(this);

				m_Protokoll.Restart();
				DelayForRS232.Wait(DelayForRS232.DELAY_BEFORE_DTRRTS_LOW);

				SetDTR(false);
				SetRTS(false);
				DelayForRS232.Wait(DelayForRS232.DELAY_AFTER_RESTART_TO_GW);

				SetDTR(true);
				SetRTS(true);
			}
			catch (Exception _e)
			{
				ResultWriteLine(_e.Message);
			}
			finally
			{
				oCursorWarten.Clear();
			}
		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
			ResultClear();
		}

		private void buttonDownloadStart_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.DownloadStart();
			}
			catch (Exception _e)
			{
				ResultWriteLine(_e.Message);
			}
		}

		private void buttonDownloadData_Click(object sender, EventArgs e)
		{
			try
			{
				// A fixed address and six fixed bytes, written from offset zero.
				ushort nAdresse = 0x1230;
				ushort nOffset = 0x000;

				byte[] daten = { 0x12, 0x23, 0x34, 0x45, 0x56, 0x67 };
				m_Protokoll.DownloadData(nAdresse, daten.Length, ref daten, nOffset);
			}
			catch (Exception _e)
			{
				ResultWriteLine(_e.Message);
			}
		}

		private void buttonDownloadEnde_Click(object sender, EventArgs e)
		{
			try
			{
				m_Protokoll.DownloadStop();
			}
			catch (Exception _e)
			{
				ResultWriteLine(_e.Message);
			}
		}

		private void buttonMemoryRead_Click(object sender, EventArgs e)
		{
			try
			{
				ushort nAdresse = 0x1230;
				m_Protokoll.MemoryRead(nAdresse, 6);
			}
			catch (Exception _e)
			{
				ResultWriteLine(_e.Message);
			}
		}

		private void checkBoxRTS_CheckedChanged(object sender, EventArgs e)
		{
			SetRTS(checkBoxRTS.Checked);
		}

		private void checkBoxDTR_CheckedChanged(object sender, EventArgs e)
		{
			SetDTR(checkBoxDTR.Checked);
		}		
	}

	/// <summary>
	/// Millisecond delays passed to Wait.
	/// </summary>
	public static class DelayForRS232
	{
		public static readonly int DELAY_BEFORE_DTRRTS_LOW = 500;

		public static readonly int DELAY_AFTER_RESTART_TO_GW = 2500;

		public static readonly int DELAY_AFTER_DTR_FALSE = 100;
		public static readonly int DELAY_AFTER_DTR_TRUE = 100;

		public static readonly int DELAY_AFTER_RTS_FALSE = 100;
		public static readonly int DELAY_AFTER_RTS_TRUE = 100;

		/// <summary>
		/// Sleeps in 1 ms steps until Environment.TickCount reaches start plus _ms. For example,
		/// 100 returns once at least about 100 ms have passed. Zero or a negative value returns at
		/// once.
		/// </summary>
		public static void Wait(int _ms)
		{
			int nTickStart = Environment.TickCount;
			int nTickEnde = nTickStart + _ms;

			int nTickAkt = Environment.TickCount;
			while (nTickAkt < nTickEnde)
			{
				System.Threading.Thread.Sleep(1);
				nTickAkt = Environment.TickCount;
			}
		}
	}

}
