/*
 * Builds the memory image that is downloaded to a DMX gateway, in one of two layouts chosen by
 * DMX2DeviceParameter.IsMaster. The constructor creates and fills the memory areas for that
 * layout. Execute runs every area's Phase1 and then every Phase2, using the DMX groups and the KNX
 * connections. A caller then walks the areas with GetFirstMemory and GetNextMemory, with
 * BytesToDownload giving the total size. Both layouts share the address, connection, device and
 * XPort areas; the master adds the KNX object table and the two channel-group areas, and the slave
 * adds a DMX object table in the same address range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.DMX;
using DMXGateway2.KNX;

namespace DMXGateway2.Compiler
{
	public class DMXCompiler
	{
		#region Felder******************************************************************************

		private Log						m_AppLog;
									
		private AddressTabelle			m_AddressTabelle;
									
		private VerbindungsTabelle		m_VerbindungsTabelle;
									
		/// <summary>
		/// Set only in master mode and null in slave mode; m_DMXObjectTabelle is the reverse, and
		/// both occupy OBJECT_TABELLE_START to OBJECT_TABELLE_ENDE.
		/// </summary>
		private KNXObjectTabelle		m_KNXObjectTabelle;
									
		private DMXObjectTabelle		m_DMXObjectTabelle;
									
		/// <summary>
		/// Master-only, like m_KanalGruppenListe; it gets no Phase1 call of its own but is handed
		/// to m_KanalGruppenListe.Phase1 before its own Phase2.
		/// </summary>
		private KanalGruppenParameter	m_KanalGruppenParameter;
									
		private KanalGruppenListe		m_KanalGruppenListe;
									
		private DeviceParameter			m_DeviceParameter;
									
		private XPortParameter			m_XPortParameter;
		
		private DMX2DeviceParameter m_DMXDeviceParameter;

		/// <summary>
		/// The caller's list itself is stored, not a copy, so changes made to it before Execute are
		/// what the build sees.
		/// </summary>
		private List<DMXGruppe>			m_DMXGruppen;

		private KNXRessourcenManager m_KNXResourcenManager;
		
		#endregion
		
		#region Propertys***************************************************************************

		/// <summary>
		/// Sums cbData over exactly the areas that GetFirstMemory and GetNextMemory visit for the
		/// current mode, in the same order: seven areas for a master, five for a slave.
		/// </summary>
		public int BytesToDownload
		{
			get
			{
				int count = 0;
				
				if (m_DMXDeviceParameter.IsMaster)
				{
					count += m_AddressTabelle.cbData;
					count += m_VerbindungsTabelle.cbData;
					count += m_KNXObjectTabelle.cbData;
					count += m_KanalGruppenParameter.cbData;
					count += m_KanalGruppenListe.cbData;
					count += m_DeviceParameter.cbData;
					count += m_XPortParameter.cbData;
				}
				else
				{
	                count += m_AddressTabelle.cbData;
	                count += m_VerbindungsTabelle.cbData;
	                count += m_DMXObjectTabelle.cbData;
	                count += m_DeviceParameter.cbData;
	                count += m_XPortParameter.cbData;
				}

				return count;
			}
		}

		#endregion
		
		#region Speicherauswahl*********************************************************************

		/// <summary>
		/// Each Memory property returns its field as is, so MemoryKNXObjectTabelle,
		/// MemoryKanalGruppenParameter and MemoryKanalGruppenListe give null for a slave and
		/// MemoryDMXObjectTabelle gives null for a master.
		/// </summary>
		public Speicherflaeche MemoryAddressTabelle
		{
			get
			{
				return m_AddressTabelle;
			}
		}

		public Speicherflaeche MemoryVerbindungsTabelle
		{
			get
			{
				return m_VerbindungsTabelle;
			}
		}

		public Speicherflaeche MemoryKNXObjectTabelle
		{
			get
			{
				return m_KNXObjectTabelle;
			}
		}

		public Speicherflaeche MemoryDMXObjectTabelle
		{
			get
			{
				return m_DMXObjectTabelle;
			}
		}

		public Speicherflaeche MemoryKanalGruppenParameter
		{
			get
			{
				return m_KanalGruppenParameter;
			}
		}

		public Speicherflaeche MemoryKanalGruppenListe
		{
			get
			{
				return m_KanalGruppenListe;
			}
		}

		public Speicherflaeche MemoryDeviceParameter
		{
			get
			{
				return m_DeviceParameter;
			}
		}

		public Speicherflaeche MemoryXPortParameter
		{
			get
			{
				return m_XPortParameter;
			}
		}

		#endregion

		#region Konstruktor*************************************************************************

		/// <summary>
		/// Every later branch on IsMaster expects the value read here; if it changed afterwards,
		/// Execute, BytesToDownload or GetNextMemory would reach a member left null.
		/// </summary>
		public DMXCompiler(Log _AppLog, DMX2DeviceParameter _DeviceParameter, List<DMXGruppe> _DMXGruppen, KNXRessourcenManager _KNXResourcenManager)
		{
			// Member definieren
			m_AppLog				= _AppLog;
			m_DMXGruppen			= _DMXGruppen;
			m_DMXDeviceParameter	= _DeviceParameter;
			m_KNXResourcenManager	= _KNXResourcenManager;

			// Memory immer anlegen, auch wenn sie nur von _eigenen_ Master belegt werden
			m_AddressTabelle		= new AddressTabelle(DefineMemory.ADDRESS_TABELLE_START, DefineMemory.ADDRESS_TABELLE_ENDE);
			m_VerbindungsTabelle	= new VerbindungsTabelle(DefineMemory.VERBINDUNGS_TABELLE_START, DefineMemory.VERBINDUNGS_TABELLE_ENDE);

			if (m_DMXDeviceParameter.IsMaster)
			{
				m_KNXObjectTabelle		= new KNXObjectTabelle(DefineMemory.OBJECT_TABELLE_START, DefineMemory.OBJECT_TABELLE_ENDE);
				m_KanalGruppenParameter	= new KanalGruppenParameter(DefineMemory.KANAL_GRUPPEN_PARAMETER_START, DefineMemory.KANAL_GRUPPEN_PARAMETER_ENDE);
				m_KanalGruppenListe		= new KanalGruppenListe(DefineMemory.KANAL_GRUPPEN_LISTE_START, DefineMemory.KANAL_GRUPPEN_LISTE_ENDE);
			}
			else
			{
				m_DMXObjectTabelle		= new DMXObjectTabelle(DefineMemory.OBJECT_TABELLE_START, DefineMemory.OBJECT_TABELLE_ENDE);
			}

			m_DeviceParameter		= new DeviceParameter(DefineMemory.DEVICE_PARAMETER_START, DefineMemory.DEVICE_PARAMETER_ENDE);
			m_XPortParameter		= new XPortParameter(DefineMemory.XPORT_PARAMETER_START, DefineMemory.XPORT_PARAMETER_ENDE);

			// Memory grundinitialisieren --> eigene Master
			m_AddressTabelle.Fill(DefineMemory.MEMORY_INIT_VALUE);
			// Every area starts filled with MEMORY_INIT_VALUE, so any byte no phase writes keeps
			// that value.
			m_VerbindungsTabelle.Fill(DefineMemory.MEMORY_INIT_VALUE);

			if (m_DMXDeviceParameter.IsMaster)
			{
				m_KNXObjectTabelle.Fill(DefineMemory.MEMORY_INIT_VALUE);
				m_KanalGruppenParameter.Fill(DefineMemory.MEMORY_INIT_VALUE);
				m_KanalGruppenListe.Fill(DefineMemory.MEMORY_INIT_VALUE);
			}
			else
			{
				m_DMXObjectTabelle.Fill(DefineMemory.MEMORY_INIT_VALUE);
			}

			m_DeviceParameter.Fill(DefineMemory.MEMORY_INIT_VALUE);
			m_XPortParameter.Fill(DefineMemory.MEMORY_INIT_VALUE);
		}

		#endregion

		#region Funktionen**************************************************************************

		/// <summary>
		/// Runs the build for the mode chosen at construction and returns false when any step
		/// threw; the exception message is shown in a message box rather than passed on.
		/// </summary>
		public bool Execute()
		{
			if (m_DMXDeviceParameter.IsMaster)
				return BuildMaster();
			else
				return BuildSlave();
		}

		/// <summary>
		/// All Phase1 calls run before any Phase2 call. m_AddressTabelle.Phase1 must precede
		/// m_VerbindungsTabelle.Phase1, which receives the address table together with the same
		/// KNXVerbindungen list.
		/// </summary>
		private bool BuildSlave()
		{
            try
            {
				// Memoryphase 1
				m_AddressTabelle.Phase1(m_KNXResourcenManager.KNXVerbindungen);
                m_DMXObjectTabelle.Phase1(m_DMXGruppen);

				m_VerbindungsTabelle.Phase1(m_AddressTabelle, m_KNXResourcenManager.KNXVerbindungen);

				m_DeviceParameter.Phase1(m_DMXDeviceParameter);
				m_XPortParameter.Phase1();

				// Memoryphase 2
				m_AddressTabelle.Phase2();

                m_DMXObjectTabelle.Phase2();

	            m_VerbindungsTabelle.Phase2();

	            m_DeviceParameter.Phase2();
	            m_XPortParameter.Phase2();

				// The dump of each area is written only when the log accepts Debug level, yet each
				// line goes out through writeInfo.
				if (m_AppLog.doCheckLevel(Log.enumLevel.Debug))
				{
					string line1 = "*********************************************************************";
	                string line2 = ".....................................................................";

					m_AppLog.writeInfo(line1);
					m_AppLog.writeInfo(m_AddressTabelle.ToString());
					m_AppLog.writeInfo(m_AddressTabelle.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_VerbindungsTabelle.ToString());
					m_AppLog.writeInfo(m_VerbindungsTabelle.DebugDisassemble());
					m_AppLog.writeInfo(line2);
                    m_AppLog.writeInfo(m_DMXObjectTabelle.ToString());
                    m_AppLog.writeInfo(m_DMXObjectTabelle.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_DeviceParameter.ToString());
					m_AppLog.writeInfo(m_DeviceParameter.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_XPortParameter.ToString());
					m_AppLog.writeInfo(m_XPortParameter.DebugDisassemble());
					m_AppLog.writeInfo(line1);
				}

				return true;
            }
            catch (Exception ex)
            {
				// Any failure ends the build with false; nothing here resets the areas, so they
				// keep whatever the phases wrote before the exception.
				MessageBox.Show(ex.Message);
                return false;
            }
		}

		/// <summary>
		/// Phase1 order carries data forward: the address table first, then m_KanalGruppenListe
		/// with m_KanalGruppenParameter and the DMX groups, then m_KNXObjectTabelle from the list's
		/// KNXObjectToDMXAddresses, then the connection table from the finished address table.
		/// </summary>
		private bool BuildMaster()
		{
            try
            {
				// Memoryphase 1
				m_AddressTabelle.Phase1(m_KNXResourcenManager.KNXVerbindungen);
				m_KanalGruppenListe.Phase1(m_KanalGruppenParameter, m_DMXGruppen);
				m_KNXObjectTabelle.Phase1(m_KanalGruppenListe.KNXObjectToDMXAddresses);

				m_VerbindungsTabelle.Phase1(m_AddressTabelle, m_KNXResourcenManager.KNXVerbindungen);

				m_DeviceParameter.Phase1(m_DMXDeviceParameter);
				m_XPortParameter.Phase1();

				// Memoryphase 2
				m_AddressTabelle.Phase2();
				m_KanalGruppenParameter.Phase2();
				m_KanalGruppenListe.Phase2();
				m_KNXObjectTabelle.Phase2();

	            m_VerbindungsTabelle.Phase2();
	            
	            m_DeviceParameter.Phase2();
	            m_XPortParameter.Phase2();

				if (m_AppLog.doCheckLevel(Log.enumLevel.Debug))
				{
					string line1 = "*********************************************************************";
	                string line2 = ".....................................................................";

					m_AppLog.writeInfo(line1);
					m_AppLog.writeInfo(m_AddressTabelle.ToString());
					m_AppLog.writeInfo(m_AddressTabelle.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_VerbindungsTabelle.ToString());
					m_AppLog.writeInfo(m_VerbindungsTabelle.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_KNXObjectTabelle.ToString());
					m_AppLog.writeInfo(m_KNXObjectTabelle.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_KanalGruppenParameter.ToString());
					m_AppLog.writeInfo(m_KanalGruppenParameter.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_KanalGruppenListe.ToString());
					m_AppLog.writeInfo(m_KanalGruppenListe.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_DeviceParameter.ToString());
					m_AppLog.writeInfo(m_DeviceParameter.DebugDisassemble());
					m_AppLog.writeInfo(line2);
					m_AppLog.writeInfo(m_XPortParameter.ToString());
					m_AppLog.writeInfo(m_XPortParameter.DebugDisassemble());
					m_AppLog.writeInfo(line1);
				}

				return true;
            }
            catch (Exception ex)
            {
				MessageBox.Show(ex.Message);
				// Unlike the slave build, the master build also logs the message at Error level.
				m_AppLog.putInfo(Log.enumLevel.Error, ex.Message);
                return false;
            }
        }

		/// <summary>
		/// The address table is the first area in both layouts. Typical use: call GetFirstMemory,
		/// then GetNextMemory with each returned area until it returns null.
		/// </summary>
		public Speicherflaeche GetFirstMemory()
		{
			return m_AddressTabelle;
		}

		/// <summary>
		/// Finds the successor by the runtime type of _Memory, in the same order BytesToDownload
		/// sums. For a master the order is address, connection, KNX object, channel-group
		/// parameter, channel-group list, device, XPort, then null. An area not in the current
		/// layout, such as a DMXObjectTabelle for a master, or a null argument also gives null.
		/// </summary>
		public Speicherflaeche GetNextMemory(Speicherflaeche _Memory)
		{
			if (m_DMXDeviceParameter.IsMaster)
			{
				if (_Memory is AddressTabelle)
					return m_VerbindungsTabelle;
				if (_Memory is VerbindungsTabelle)
					return m_KNXObjectTabelle;
				if (_Memory is KNXObjectTabelle)
					return m_KanalGruppenParameter;
				if (_Memory is KanalGruppenParameter)
					return m_KanalGruppenListe;
				if (_Memory is KanalGruppenListe)
					return m_DeviceParameter;
				if (_Memory is DeviceParameter)
					return m_XPortParameter;
				if (_Memory is XPortParameter)
					return null;
			}
			else
			{
				if (_Memory is AddressTabelle)
					return m_VerbindungsTabelle;
				if (_Memory is VerbindungsTabelle)
					return m_DMXObjectTabelle;
				if (_Memory is DMXObjectTabelle)
					return m_DeviceParameter;
				if (_Memory is DeviceParameter)
					return m_XPortParameter;
				if (_Memory is XPortParameter)
					return null;
			}
				
			return null;
		}

		#endregion
	}
}
