/*
 * Handles the main form's commands for adding DMX groups, channels and group-address links, for
 * downloading a compiled project or firmware over RS232 or IP, for reconstructing a project from a
 * device, and for printing. Each add command shows a selection dialog, reserves a KNX object
 * number through m_KNXResourcenManager, and inserts the item into the tree through
 * m_TreeViewDMXManager. If the tree refuses the item, the reserved number is released. Project
 * downloads stop early when DMX channels overlap; otherwise they compile the project and pass the
 * result to the download dialog. Printing works in two stages: printDocument_BeginPrint fills
 * m_Druckzeilen with positioned lines, and printDocument_PrintPage draws them page by page, with
 * m_PrinterLineNr carrying the position from one page to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ProfileInfo;
using KNXBasics;
using DMXGateway2.Compiler;
using DMXGateway2.DMX;
using DMXGateway2.IP;
using DMXGateway2.KNX;
using DMXGateway2.RS232;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2
{
	public partial class FormMain : Form
	{
		#region Add

		/// <summary>
		/// The proposed start channel comes from GetNextDMXChannel, but the dialog may change it,
		/// so frm.Startkanal is read back after the dialog closes. The overlap check at the end
		/// runs even when the dialog is cancelled.
		/// </summary>
		private void DMXGroupAdd(DMXBasisGruppen _DMXBasisGruppen)
		{
			int startKanal = m_TreeViewDMXManager.GetNextDMXChannel();
			FormSelectDMXGruppe frm = new FormSelectDMXGruppe(m_Profile, m_Sprache, m_DMX2Projekt.Daten.DeviceParameter.IsMaster, _DMXBasisGruppen);

			frm.Startkanal = startKanal;
			frm.AnzahlSendeKanal = m_DMX2Projekt.Daten.DeviceParameter.AnzahlSendekanal;
			DialogResult dlgRes = frm.ShowDialog();
			if (dlgRes == DialogResult.OK)
			{
				DMXGruppe _DMXGruppe = frm.Selected;
				bool allesOK = true;
				// If no object number can be reserved, the group is not added and allesOK stays
				// true, so nothing is freed afterwards.
				if (m_KNXResourcenManager.GetObjectNumberFor(_DMXGruppe))
				{
					if (!m_TreeViewDMXManager.Add(_DMXGruppe, frm.Startkanal))
					{
						allesOK = false;
					}
				}

				// A number is freed only when it was reserved but the tree rejected the item, so
				// no number stays tied to an item that is not in the tree.
				if (!allesOK)
				{
					m_KNXResourcenManager.FreeObjectNumber(_DMXGruppe);
				}
			}
			// The return value is ignored here, unlike in the download handlers.
			m_TreeViewDMXManager.CheckForOverlappingDMXKanaele();
		}

		/// <summary>
		/// Follows the same reserve, add, free-on-failure order as DMXGroupAdd; _DarfAddMaster is
		/// only passed on to the selection dialog.
		/// </summary>
		private void DMXKanalAdd(DMXBasisKanal _DMXBasisKanal, bool _DarfAddMaster)
		{
			FormSelectDMXKanal frm = new FormSelectDMXKanal(m_Profile, m_Sprache, _DMXBasisKanal, m_DMX2Projekt.Daten.DeviceParameter.IsMaster, _DarfAddMaster);
			DialogResult dlgRes = frm.ShowDialog();
			if (dlgRes == DialogResult.OK)
			{
				DMXKanal _DMXKanal = frm.Selected;
				bool allesOK = true;
				if (m_KNXResourcenManager.GetObjectNumberFor(_DMXKanal))
				{
					if (!m_TreeViewDMXManager.Add(_DMXKanal))
					{
						allesOK = false;
					}
				}

				if (!allesOK)
				{
					m_KNXResourcenManager.FreeObjectNumber(_DMXKanal);
				}
			}
		}

		/// <summary>
		/// Every sub-group selected in the dialog goes through SubGroupToKNXObject, which may skip
		/// some of them on its own.
		/// </summary>
		private void KNXObjektAddGA(KNXObject _KNXObject)
		{
			bool isMaster = m_DMX2Projekt.Daten.DeviceParameter.IsMaster;
			FormSelectGroupaddress frm = new FormSelectGroupaddress(m_Profile, m_Sprache, m_DMX2Texte, m_DMX2Projekt.Daten.GrpAddr, _KNXObject, isMaster, m_TreeViewDMXManager);
			DialogResult dlgRes = frm.ShowDialog();
			if (dlgRes == DialogResult.OK)
			{
				foreach (SubGroup _SubGroup in frm.Selected)
				{
					SubGroupToKNXObject(_KNXObject, _SubGroup);
				}
			}
		}

		/// <summary>
		/// Nothing happens when the sub-group is already linked to the object or when the link
		/// count has reached Festwerte.MAX_VERBINDUNGEN. For example, with the count equal to the
		/// limit, the method returns without adding anything and without telling the user.
		/// </summary>
		private void SubGroupToKNXObject(KNXObject _KNXObject, SubGroup _SubGroup)
		{
			if (m_TreeViewDMXManager.IsSubGroupInKNXObject(_KNXObject, _SubGroup))
			{
				return;
			}

			if (m_TreeViewDMXManager.CountVerbindungen() >= Festwerte.MAX_VERBINDUNGEN)
			{
				return;
			}

			// A null result means the tree did not create a reference, and then neither the type
			// nor the connection number is touched.
			KNXGrpAddrRef _KNXGrpAddrRef = m_TreeViewDMXManager.Add(_SubGroup);
			if (_KNXGrpAddrRef != null)
			{
				// An untyped sub-group takes the object's type, and the group-address tree is
				// refreshed so it shows the new type.
				if (_SubGroup.Type == KNXObjectType.undefined)
				{
					_SubGroup.Type = _KNXObject.Type;
					m_TreeViewGroupAddrsManager.Update(_SubGroup);
				}

				// The connection number is requested only after the reference exists; its result
				// is not checked here.
				m_KNXResourcenManager.GetVerbindungsNumberFor(_KNXObject, _KNXGrpAddrRef);
			}
		}

		#endregion

		#region Download / Rekonstruktion

		/// <summary>
		/// A false result from the overlap check ends the download before anything is compiled.
		/// Execute runs before the dialog opens, so the dialog receives an already compiled
		/// project.
		/// </summary>
		private void clickDownloadRS232(object sender, EventArgs e)
		{
			if (!m_TreeViewDMXManager.CheckForOverlappingDMXKanaele())
			{
				return;
			}

			DMXCompiler _DMXCompiler = new DMXCompiler(m_AppLog, m_DMX2Projekt.Daten.DeviceParameter, m_DMX2Projekt.Daten.DMXGruppen, m_KNXResourcenManager);
			_DMXCompiler.Execute();
			bool isSerial = true;
			FormDownload frm = new FormDownload(m_AppLog, m_Profile, m_Sprache, m_DMX2Projekt.Daten, _DMXCompiler, isSerial);
			frm.ShowDialog();
		}

		/// <summary>
		/// Same sequence as clickDownloadRS232; the only difference is isSerial false.
		/// </summary>
		private void clickDownloadIP(object sender, EventArgs e)
		{
			if (!m_TreeViewDMXManager.CheckForOverlappingDMXKanaele())
			{
				return;
			}

			DMXCompiler _DMXCompiler = new DMXCompiler(m_AppLog, m_DMX2Projekt.Daten.DeviceParameter, m_DMX2Projekt.Daten.DMXGruppen, m_KNXResourcenManager);
			_DMXCompiler.Execute();
			bool isSerial = false;
			FormDownload frm = new FormDownload(m_AppLog, m_Profile, m_Sprache, m_DMX2Projekt.Daten, _DMXCompiler, isSerial);
			frm.ShowDialog();
		}

		/// <summary>
		/// Firmware download neither checks for overlapping channels nor compiles the project; it
		/// only passes the project data and the transport choice to the dialog.
		/// </summary>
		private void clickDownloadFirmwareRS232(object sender, EventArgs e)
		{
			bool isSerial = true;
			FormFirmwareDownload frm = new FormFirmwareDownload(m_AppLog, m_Profile, m_Sprache, m_DMX2Projekt.Daten, isSerial);
			frm.ShowDialog();
		}

		private void clickDownloadFirmwareIP(object sender, EventArgs e)
		{
			bool isSerial = false;
			FormFirmwareDownload frm = new FormFirmwareDownload(m_AppLog, m_Profile, m_Sprache, m_DMX2Projekt.Daten, isSerial);
			frm.ShowDialog();
		}

		/// <summary>
		/// Clears the status texts and replaces the current project with an empty one, then
		/// refreshes the view and resource display so the empty state is visible before
		/// reconstruction starts.
		/// </summary>
		private void VorRekonstruktion(bool _IsInterfaceIP)
		{
			m_statusKNXObjects = string.Empty;
			m_statusKNXVerbindungen = string.Empty;

			// neues (leeres) Project erstellen
			NewProject(true, _IsInterfaceIP);

			// damit es sofort sichtbar wird
			SetupNachProjektaustausch();
			m_KNXResourcenManager.UpdateAnzeige();
		}

		private void clickRekonstruktionRS232(object sender, EventArgs e)
		{
			// The interface settings are cloned before VorRekonstruktion because NewProject
			// replaces the project data. Without these copies, the user's connection settings
			// would be lost.
			RS232Setup _ComSetup = m_DMX2Projekt.Daten.ComSetup.Clone();
			TCPSetup _TCPSetup = m_DMX2Projekt.Daten.IPSetup.Clone();
			bool isInterfaceIP = m_DMX2Projekt.Daten.IsInterfaceIP;

			VorRekonstruktion(isInterfaceIP);

			// These are restored before the dialog opens so that the reconstruction connects with
			// the user's settings and not with the new project's.
			m_DMX2Projekt.Daten.ComSetup = _ComSetup.Clone();
			m_DMX2Projekt.Daten.IPSetup = _TCPSetup.Clone();
			m_DMX2Projekt.Daten.IsInterfaceIP = isInterfaceIP;

			bool isSerial = true;
			FormRekonstruktion frm = new FormRekonstruktion(m_AppLog, m_Profile, m_Sprache, m_DMX2Projekt.Daten, isSerial);
			frm.ShowDialog();

			// After the dialog, the view is rebuilt for the reconstructed data. The saved settings
			// are then written back again, so the PC-side connection settings from before remain,
			// whatever the dialog left in these fields.
			SetupNachProjektaustausch();

			m_DMX2Projekt.Daten.ComSetup = _ComSetup.Clone();
			m_DMX2Projekt.Daten.IPSetup = _TCPSetup.Clone();
			m_DMX2Projekt.Daten.IsInterfaceIP = isInterfaceIP;
			m_KNXResourcenManager.UpdateAnzeige();
		}

		/// <summary>
		/// Same sequence as clickRekonstruktionRS232, with isSerial false for the dialog.
		/// </summary>
		private void clickRekonstruktionIP(object sender, EventArgs e)
		{
			RS232Setup _ComSetup = m_DMX2Projekt.Daten.ComSetup.Clone();
			TCPSetup _TCPSetup = m_DMX2Projekt.Daten.IPSetup.Clone();
			bool isInterfaceIP = m_DMX2Projekt.Daten.IsInterfaceIP;
			VorRekonstruktion(isInterfaceIP);

			m_DMX2Projekt.Daten.ComSetup = _ComSetup.Clone();
			m_DMX2Projekt.Daten.IPSetup = _TCPSetup.Clone();
			m_DMX2Projekt.Daten.IsInterfaceIP = isInterfaceIP;

			bool isSerial = false;
			FormRekonstruktion frm = new FormRekonstruktion(m_AppLog, m_Profile, m_Sprache, m_DMX2Projekt.Daten, isSerial);
			frm.ShowDialog();

			SetupNachProjektaustausch();

			m_DMX2Projekt.Daten.ComSetup = _ComSetup.Clone();
			m_DMX2Projekt.Daten.IPSetup = _TCPSetup.Clone();
			m_DMX2Projekt.Daten.IsInterfaceIP = isInterfaceIP;
			m_KNXResourcenManager.UpdateAnzeige();
		}

		#endregion

		#region Interface

		/// <summary>
		/// Opens the setup for whichever interface the project currently uses, IP or RS232.
		/// </summary>
		private void statusVerbindung_Click(object sender, EventArgs e)
		{
			if (m_DMX2Projekt.Daten.IsInterfaceIP)
			{
				SetupInterfaceIP();
				return;
			}

			SetupInterfaceRS232();
		}

		#endregion

		#region Drucken

		/// <summary>
		/// Print raises BeginPrint, which builds the line list, and then PrintPage once per page
		/// until HasMorePages is false.
		/// </summary>
		private void clickDrucken(object sender, EventArgs e)
		{
			DialogResult dlgRes = printDialog.ShowDialog();
			if (dlgRes == DialogResult.OK)
			{
				printDocument.PrinterSettings = printDialog.PrinterSettings;
				printDocument.Print();
			}
		}

		/// <summary>
		/// Each Print helper appends one DruckInfo. The x offset sets the indent level, the font
		/// sets the style, and the last flag tells PrintPage whether to move down after drawing.
		/// This one adds an empty line at level 0.
		/// </summary>
		private void PrintNewLine()
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck0, string.Empty, m_PrintFontNormal, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintH2(string _sHeader)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck0, _sHeader, m_PrintFontHeaderH2, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintH3(string _sHeader)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck1, _sHeader, m_PrintFontHeaderH3, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintH4(string _sHeader)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck2, _sHeader, m_PrintFontHeaderH4, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintL2NL(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck2, _sLine, m_PrintFontNormal, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintL3NL(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck3, _sLine, m_PrintFontNormal, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintL4NL(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck4, _sLine, m_PrintFontNormal, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		/// <summary>
		/// Without a line feed, the next entry is drawn on the same row. For example, PrintL4
		/// writes the channel number and PrintL4S2NL then writes the name further right at
		/// xOffsetDruck4S2.
		/// </summary>
		private void PrintL4(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck4, _sLine, m_PrintFontNormal, false);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintL4S2NL(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck4S2, _sLine, m_PrintFontNormal, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		/// <summary>
		/// Like PrintL4 at level 5: PrintL5S2NL follows it on the same row.
		/// </summary>
		private void PrintL5(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck5, _sLine, m_PrintFontNormal, false);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintL5NL(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck5, _sLine, m_PrintFontNormal, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		private void PrintL5S2NL(string _sLine)
		{
			DruckInfo _DruckInfo = new DruckInfo(xOffsetDruck5S2, _sLine, m_PrintFontNormal, true);
			m_Druckzeilen.Add(_DruckInfo);
		}

		/// <summary>
		/// The list and counters are rebuilt for each print job, so printing twice starts again at
		/// page 1 and the first line. The timestamp is taken once, so every page shows the same
		/// time.
		/// </summary>
		private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			m_Druckzeilen = new List<DruckInfo>();

			m_PrinterPageNr = 0;
			m_PrinterLineNr = 0;
			m_PrinterNow = DateTime.Now.ToString(m_DMX2Texte.PrinterDateTimeFormat);

			// Einstellungen PC
			PrintH2(m_DMX2Texte.PrinterEinstellungenPC);
			PrintNewLine();
			PrintH3(m_DMX2Texte.PrinterComSetup);
			PrintL2NL(string.Format(m_DMX2Texte.PrinterBaudrateFormat, m_DMX2Projekt.Daten.ComSetup.Baudrate));
			PrintL2NL(string.Format(m_DMX2Texte.PrinterPortNameFormat, m_DMX2Projekt.Daten.ComSetup.PortName));

			PrintNewLine();
			PrintH3(m_DMX2Texte.PrinterIPSetup);
			PrintL2NL(string.Format(m_DMX2Texte.PrinterIPSetupIPAddrFormat, m_DMX2Projekt.Daten.IPSetup.IPAddr));
			PrintL2NL(string.Format(m_DMX2Texte.PrinterIPSetupIPPortFormat, m_DMX2Projekt.Daten.IPSetup.IPPort));

			PrintNewLine();
			PrintH3(m_DMX2Texte.PrinterKommunikation);
			if (m_DMX2Projekt.Daten.IsInterfaceIP)
			{
				PrintL2NL(m_DMX2Texte.PrinterInterfaceIP);
			}
			else
			{
				PrintL2NL(m_DMX2Texte.PrinterInterfaceRS232);
			}

			// Gateway Parameter
			PrintNewLine();
			PrintH2(m_DMX2Texte.PrinterGatewayParameter);
			PrintNewLine();

			PrintH3(m_DMX2Texte.PrinterDMX);
			if (m_DMX2Projekt.Daten.DeviceParameter.IsMaster)
			{
				PrintL2NL(m_DMX2Texte.PrinterDeviceMaster);
			}
			else
			{
				PrintL2NL(m_DMX2Texte.PrinterDeviceSlave);
			}

			PrintNewLine();
			PrintH3(m_DMX2Texte.PrinterKNX);
			PrintL2NL(string.Format(m_DMX2Texte.PrinterKnxPhysAddr, m_DMX2Projekt.Daten.DeviceParameter.PhysAddr.ToString()));

			PrintNewLine();
			PrintH3(m_DMX2Texte.PrinterEthernetIP);
			PrintL2NL(m_DMX2Texte.PrinterXportDHCP + ": " + (m_DMX2Projekt.Daten.DeviceParameter.XPort.DHCP ? m_DMX2Texte.PrinterEIN : m_DMX2Texte.PrinterAUS));
			PrintL2NL(m_DMX2Texte.PrinterXportAutoIP + ": " + (m_DMX2Projekt.Daten.DeviceParameter.XPort.AutoIP ? m_DMX2Texte.PrinterEIN : m_DMX2Texte.PrinterAUS));
			PrintL2NL(m_DMX2Texte.PrinterXportBootP + ": " + (m_DMX2Projekt.Daten.DeviceParameter.XPort.BootP ? m_DMX2Texte.PrinterEIN : m_DMX2Texte.PrinterAUS));
			PrintL2NL(m_DMX2Texte.PrinterXportFixIP + ": " + (m_DMX2Projekt.Daten.DeviceParameter.XPort.IPFix ? m_DMX2Texte.PrinterEIN : m_DMX2Texte.PrinterAUS));
			PrintL2NL(string.Format(m_DMX2Texte.PrinterXportIPAddrFormat, m_DMX2Projekt.Daten.DeviceParameter.XPort.IPAddr));
			PrintL2NL(string.Format(m_DMX2Texte.PrinterXportNetMaskFormat, m_DMX2Projekt.Daten.DeviceParameter.XPort.NetMask));
			PrintL2NL(string.Format(m_DMX2Texte.PrinterXportGatewayFormat, m_DMX2Projekt.Daten.DeviceParameter.XPort.Gateway));
			PrintL2NL(string.Format(m_DMX2Texte.PrinterXportIPPortFormat, m_DMX2Projekt.Daten.DeviceParameter.XPort.PortDaten));
			PrintL2NL(string.Format(m_DMX2Texte.PrinterXportNameFormat, m_DMX2Projekt.Daten.DeviceParameter.XPort.NameDHCP));

			// DMX-Gruppen
			PrintNewLine();
			PrintH3(m_DMX2Texte.PrinterDMXGruppen);
			// Each group has its own try block. An exception shows a message and drops the rest of
			// that group, but lines already added stay in the list and printing continues with the
			// next group.
			foreach (DMXGruppe _DMXGruppe in m_DMX2Projekt.Daten.DMXGruppen)
			{
				try
				{
					PrintH4(m_DMX2Texte.PrinterDMXGruppe + ": " + _DMXGruppe.Name);
					// StartKanal is printed plus one, so a stored 0 appears as channel 1.
					PrintL3NL(string.Format(m_DMX2Texte.PrinterDMXStartKanalFormat, _DMXGruppe.StartKanal + 1));
					PrintL3NL(string.Format(m_DMX2Texte.PrinterDMXAnzahlKanalFormat, _DMXGruppe.AnzahlKanal));
					PrintL3NL(string.Format(m_DMX2Texte.PrinterDMXMinWertFormat, _DMXGruppe.Parameter.MinWert));
					PrintL3NL(string.Format(m_DMX2Texte.PrinterDMXMaxWertFormat, _DMXGruppe.Parameter.MaxWert));
					PrintL3NL(string.Format(m_DMX2Texte.PrinterDMXDimAufFormat, _DMXGruppe.Parameter.DimGeschwAuf));
					PrintL3NL(string.Format(m_DMX2Texte.PrinterDMXDimAbFormat, _DMXGruppe.Parameter.DimGeschwAb));

					// DMX-Kanäle
					PrintNewLine();
					foreach (DMXKanal _DMXKanal in _DMXGruppe.liKanal)
					{
						// A negative offset prints as "---". Otherwise the channel number is
						// offset plus StartKanal plus one: offset 2 with StartKanal 10 prints 13.
						string dmxKanalNummer = "---";
						int offset = _DMXKanal.OffsetKanalNr;
						if (offset >= 0)
						{
							offset += _DMXGruppe.StartKanal;
							dmxKanalNummer = string.Format("{0}", offset + 1);
						}
						PrintL4(m_DMX2Texte.PrinterDMXKanalNr + ": " + dmxKanalNummer);
						PrintL4S2NL(m_DMX2Texte.PrinterDMXKanalName + ": " + _DMXKanal.Name);
						PrintL5(m_DMX2Texte.PrinterDMXKanalTyp + ": " + _DMXKanal.knxObject.BuildTypeName());
						string knxFlags = m_DMX2Texte.PrinterKnxFlags + ": " + _DMXKanal.knxObject.BuildFlagName(m_KNXObjectTexte.FlagName);
						PrintL5S2NL(knxFlags);

						// DMX-Gruppenadressen
						foreach (KNXGrpAddrRef _KNXGrpAddrRef in _DMXKanal.knxAddrs)
						{
							// The referenced address is looked up in the project's address list
							// and formatted with its sender flag and the project's two-level flag.
							SubGroup _SubGroup = m_DMX2Projekt.Daten.GrpAddr.Find(_KNXGrpAddrRef.Value);
							PrintL5NL(_SubGroup.ToString(_KNXGrpAddrRef.IsSender, m_DMX2Projekt.Daten.GrpAddr.Is2Stufig));
						}
						PrintNewLine();
					}
					PrintNewLine();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Application.ProductName);
				}
			}
		}

		/// <summary>
		/// Every page starts with a header: the project name, then the page number and print time,
		/// then one empty line's height. After the header, lines are drawn until the page bottom or
		/// the end of the list.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float yPos = e.MarginBounds.Top;
			float leftMargin = e.MarginBounds.Left;
			float pageBottom = e.MarginBounds.Top + e.MarginBounds.Height;

			string line = string.Empty;
			line = "DMXGate2: " + Path.GetFileNameWithoutExtension(m_DMX2Projekt.ToString());
			e.Graphics.DrawString(line, m_PrintFontHeaderH1, Brushes.Black, leftMargin, yPos, new StringFormat());
			yPos += m_PrintFontHeaderH1.GetHeight(e.Graphics);

			// Seitennummer setzen
			m_PrinterPageNr++;
			line = string.Format(m_DMX2Texte.PrinterPageFormat, m_PrinterPageNr) + "   " + m_PrinterNow;
			e.Graphics.DrawString(line, m_PrintFontNormal, Brushes.Black, leftMargin, yPos, new StringFormat());
			yPos += m_PrintFontNormal.GetHeight(e.Graphics);
			yPos += m_PrintFontNormal.GetHeight(e.Graphics);

			// Drucking der Tabelle
			while (true)
			{
				// The bottom is checked before drawing, so a line that starts above the bottom is
				// drawn even if it reaches past it. Entries without a line feed use no height.
				if (yPos >= pageBottom)
				{
					e.HasMorePages = true;
					return;
				}

				// letzte Zeile erreicht
				if (m_PrinterLineNr >= m_Druckzeilen.Count)
				{
					// Ending here stops the page loop; a page whose header was drawn but has no
					// lines left cannot occur, because the previous page already checked the
					// count.
					e.HasMorePages = false;
					return;
				}

				// The post-increment moves the shared index forward; since m_PrinterLineNr keeps
				// its value between PrintPage calls, the next page resumes at the first undrawn
				// line.
				DruckInfo di = m_Druckzeilen[m_PrinterLineNr++];
				// The stored x offset is relative to the left margin, so indent levels stay the
				// same whatever margins the printer settings give.
				e.Graphics.DrawString(di.Zeile, di.font, Brushes.Black, di.xOffset + e.MarginBounds.Left, yPos, new StringFormat());
				if (di.NewLine)
				{
					yPos += di.font.GetHeight(e.Graphics);
				}
			}
		}

		#endregion

	}
}
