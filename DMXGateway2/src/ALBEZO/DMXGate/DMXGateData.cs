/*
 * Reads a binary gateway project file on a background thread and reports what it finds through
 * events instead of return values. ReadFromFile stores the path and starts Worker on a new thread.
 * Worker reads a fixed header, one project record, then a run of typed blocks up to an end marker.
 * It parses each record with the get* helpers, which walk a char buffer through a shared ref
 * offset. Parsed project and group data, progress, info and errors are all raised as events from
 * the worker thread, so handlers run on that thread. Terminate sets a flag that Worker polls
 * between reads.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
 
namespace ALBEZO.DMXGate
{
	#region class DMXGateData
	public class DMXGateData
	{
		private Thread   m_Thread_Worker;
		private String   m_Datei;
		/// <summary>
		/// Polled by Worker before each read, set by Terminate and cleared by ReadFromFile.
		/// </summary>
		private bool     m_Terminate;
		//
		#region event s:
		public event EventHandler<DMXGateDataInfo>    Info;
		public event EventHandler<DMXGateDataDebug>   Debug;
		public event EventHandler<DMXGateDataError>   Error;
		public event EventHandler<DMXGateDataProgress>Progress;
		public event EventHandler<DMXGateDataProjectData> ProjectData;
		public event EventHandler<DMXGateDataGroupData>   GroupData;
		//
		private void ggfDMXGateDataInfo(String _Info)
		{
			// Each ggf helper raises its event only when a handler is attached, wrapping the
			// arguments in the matching event-args type.
			if (Info!=null) Info(this, new DMXGateDataInfo(_Info));
		}
		private void ggfDMXGateDataInfo(DMXGateDataInfo.InfoCode _Code)
		{
			if (Info!=null) Info(this, new DMXGateDataInfo(_Code));
		}
		private void ggfDMXGateDataInfo(DMXGateDataInfo.InfoCode _Code, String _Info)
		{
			if (Info!=null) Info(this, new DMXGateDataInfo(_Code, _Info));
		}
		//
		private void ggfDMXGateDataDebug(char[] _Buffer, String _Info)
		{
			if (Debug!=null) Debug(this, new DMXGateDataDebug(_Buffer, _Info));
		}
		private void ggfDMXGateDataDebug(String _Info)
		{
			// A debug message with no buffer passes null for the buffer.
			ggfDMXGateDataDebug(null, _Info);
		}
		//
		private void ggfDMXGateDataError(DMXGateDataError.ErrorCode _Code,
                                               String               _Info)
		{
			if (Error != null) Error(this, new DMXGateDataError(_Code, _Info));
		}
		//
		private void ggfDMXGateDataProgress(long _Maximum, long _Value)
		{
			if (Progress != null) Progress(this, new DMXGateDataProgress(_Maximum, _Value));
		}
        //
        private void ggfDMXGateDataProjectData(DMXGateDataProject _Data)
        {
            if (ProjectData != null) ProjectData(this, new DMXGateDataProjectData(_Data));
        }
        //
        private void ggfDMXGateDataGroupData(DMXGateDataGroup _Data)
        {
            if (GroupData != null) GroupData(this, new DMXGateDataGroupData(_Data));
        }
		//
		#endregion
		//
		public DMXGateData()
		{
			m_Thread_Worker = null;
			m_Datei         = String.Empty;
			m_Terminate     = false;
		}
		//
		public void Worker()
		{
			// The file is read in fixed-size character blocks. With ISO-8859-1 each file byte
			// becomes one char, so a char holds one byte value.
			String     sError = String.Empty;
			StreamReader fs = null;
            Encoding code = Encoding.GetEncoding("iso-8859-1");
			Char[]     cBuffer = null;
			Int32      j = 0;
			Int32      jOffset = 0;
			//
			try
			{
				// If opening the file throws, the catch below reports it as an Error event with
				// code Exeption, the same as any later exception.
				fs = new System.IO.StreamReader(m_Datei, code);
				// Position belongs to the underlying stream, which StreamReader fills in
				// buffer-sized steps, so the reported progress can run ahead of the characters
				// actually consumed.
				ggfDMXGateDataProgress(fs.BaseStream.Length, fs.BaseStream.Position);
				// Cancelling works by throwing, so a cancelled read ends as an Error event with
				// the message "Terminate" and never raises the Ende info.
				if (m_Terminate) throw new Exception("Terminate");
				//
				#region ~~~Lesen DATA_HEADER:
				cBuffer = new Char[51];
				// The 51-character header holds the 48-character identification string checked
				// below, its terminating zero and a version word. A short read means the file
				// ended early.
				j = fs.Read(cBuffer, 0, cBuffer.Length);
				// Each format failure raises one Error and returns early. The finally block still
				// closes the reader, and Ende is not raised.
				if (j != cBuffer.Length) { ggfDMXGateDataError(DMXGateDataError.ErrorCode.unerwartetesDateiEnde, "Read: DATA_HEADER"); return; }
				ggfDMXGateDataProgress(fs.BaseStream.Length, fs.BaseStream.Position);
				// The identification string and the version come from the same header buffer in
				// turn. jOffset carries the position from one to the next, so the version word is
				// read just after the string's terminating zero.
				jOffset = 0;
				if (!AuswertungDataKennung(ref jOffset, cBuffer)) { ggfDMXGateDataError(DMXGateDataError.ErrorCode.DataKennung, "Read: DATA_HEADER"); return; }
				if (!AuswertungDataVersion(ref jOffset, cBuffer)) { ggfDMXGateDataError(DMXGateDataError.ErrorCode.DataVersion , "Read: DATA_HEADER"); return; }
				//
				#endregion
				//
				#region ~~~Lesen DATA_PROJECT:
				if (m_Terminate) throw new Exception("Terminate");
				// The project record has a fixed size from DMXGateDefines, and
				// AuswertungDataProject parses its fields.
				cBuffer = new Char[DMXGateDefines.sizeof_PROJ_DATA];
				j = fs.Read(cBuffer, 0, cBuffer.Length);
				if (j != cBuffer.Length) { ggfDMXGateDataError(DMXGateDataError.ErrorCode.unerwartetesDateiEnde, "Read: PROJ_DATA"); return; }
				ggfDMXGateDataProgress(fs.BaseStream.Length, fs.BaseStream.Position);
				if (!AuswertungDataProject(cBuffer)) { ggfDMXGateDataError(DMXGateDataError.ErrorCode.DataProject, "Read: PROJ_DATA"); return; }
				//
				#endregion
				//
				Boolean IsProgramm = true;
				// Each pass reads one fixed-size block whose first word is the record type. A
				// group type is followed by a separate group-sized record, the end type stops the
				// loop, and any other type is skipped before the next block is read. If the file
				// ends with no end block, the short read reports unerwartetesDateiEnde.
				while (IsProgramm)
				{
					//
					#region ~~~Lesen DATA_COMMAND:
					if (m_Terminate) throw new Exception("Terminate");

					cBuffer = new Char[DMXGateDefines.sizeof_DATA_BLOCK];
					j = fs.Read(cBuffer, 0, cBuffer.Length);
					if (j != cBuffer.Length) { ggfDMXGateDataError(DMXGateDataError.ErrorCode.unerwartetesDateiEnde, "Read: DATA_BLOCK"); return; }
					ggfDMXGateDataProgress(fs.BaseStream.Length, fs.BaseStream.Position);
					//
					jOffset = 0;
					// The type is a little-endian word taken from the block's first two chars, so
					// chars 0x02 and 0x00 give type 2. The rest of the block is not examined.
					UInt16 wValue = getWORD(ref jOffset, cBuffer);

					switch (wValue)
					{
						case DMXGateDefines.DATA_GRUPPE: 
							//
							#region ~~~Lesen DMXGateData_GruppeTyp:
							
							if (m_Terminate) throw new Exception("Terminate");

							cBuffer = new Char[DMXGateDefines.sizeof_GRUPPE];
							j = fs.Read(cBuffer, 0, cBuffer.Length);
							if (j != cBuffer.Length){ ggfDMXGateDataError(DMXGateDataError.ErrorCode.unerwartetesDateiEnde, "Read: DATA_GRUPPE"); return; }
							ggfDMXGateDataProgress(fs.BaseStream.Length, fs.BaseStream.Position);
							if (!AuswertungDataGruppe(cBuffer)) { ggfDMXGateDataError(DMXGateDataError.ErrorCode.DataGruppe, "Read: DATA_GRUPPE"); return; }
							//
							#endregion
							//
							break;
						case DMXGateDefines.DATA_ENDE: 
							//
							#region ~~~DATA_ENDE:
							IsProgramm = false;
							break;
							//
							#endregion
					}
					#endregion
				}
				//
				ggfDMXGateDataInfo(DMXGateDataInfo.InfoCode.Ende);
			}
			catch (Exception ex)
			{
				// This one handler covers Terminate, file-open failures and the unknown-size
				// exceptions thrown by the get* helpers.
				ggfDMXGateDataError(DMXGateDataError.ErrorCode.Exeption, ex.Message);
			}
			finally
			{
				// Runs on every way out, including the early returns after format errors.
				if (fs != null) fs.Close();
			}
		}
		//
		#region Das Einlesen der Daten:
		private bool AuswertungDataProject(Char[] _ChrBuffer)
		{
			DMXGateDataProject Project = new DMXGateDataProject();
			int offset = 0;
			// The project name is a zero-terminated string at the start of the record. The fields
			// after it sit at the fixed position 80, so offset is set there instead of following
			// the name's length.
			Project.ProjektName = getString(ref offset, _ChrBuffer);

			offset = 80;
            
            // A BOOL-sized field is read past and its value is not stored.
            getBOOL(ref offset, _ChrBuffer);

			Project.StartKanal        = getInt (ref offset, _ChrBuffer);
			Project.AnzahlKanaele     = getInt (ref offset, _ChrBuffer);
			// IsMaster is true for any nonzero int.
			Project.IsMaster          = (getInt(ref offset, _ChrBuffer) != 0);
			//
			getHGLOBAL(ref offset, _ChrBuffer);
			//
			Project.NextMainGroup     = getWORD(ref offset, _ChrBuffer);
			Project.NextMiddleGroup   = getWORD(ref offset, _ChrBuffer);
			Project.NextSubGroup      = getWORD(ref offset, _ChrBuffer);
			//
			ggfDMXGateDataProjectData(Project);
			// Always returns true. Unsupported field sizes surface instead as exceptions from the
			// get* helpers.
			return true;
		}
		private bool AuswertungDataGruppe(Char[] _ChrBuffer)
		{
			// Fields are read in file order: group address word, type word, DMX channel int, an
			// address-sized field that is read past, the read-on-init flag, then a name field of
			// fixed width MAX_LENGRPNAME.
			DMXGateDataGroup Gruppe = new DMXGateDataGroup();
			//
			int offset = 0;
			Gruppe.KNXGrpAddr = getWORD(ref offset, _ChrBuffer);
			Gruppe.KNXTyp     = getWORD(ref offset, _ChrBuffer);
			Gruppe.DMXKanal   = getInt (ref offset, _ChrBuffer);
			getADR(ref offset, _ChrBuffer);
			Gruppe.ReadOnInit = getBOOL(ref offset, _ChrBuffer);
			//
			int  offsetName = offset;
			// The name is read through a copy of the offset, because getString stops at the first
			// zero and so moves by the name's length, not by the field width.
			Gruppe.Name = getString(ref offsetName, _ChrBuffer);
			offset += DMXGateDefines.MAX_LENGRPNAME;
			//
			ggfDMXGateDataGroupData(Gruppe);
			return true;
		}
		private bool AuswertungDataVersion(ref int _Offset, Char[] _ChrBuffer)
		{
			UInt16 uValue = getWORD(ref _Offset, _ChrBuffer);
			// Only the exact value DMXGateDefines.wVERSION is accepted. The word is shown in
			// hundredths, so a value of 123 would print as "Version: 1.23".
			if (DMXGateDefines.wVERSION != uValue) return false;
			Double d = 0.01 * uValue;
			String str = String.Format("Version: {0:0.00}", d);
			ggfDMXGateDataInfo(str);
			return true;
		}
		private bool AuswertungDataKennung(ref int _Offset , Char[] _chrBuffer)
		{
			String strKennung = getString(ref _Offset, _chrBuffer);
			// The header string must match this fixed text exactly, character for character. The
			// matched string is then raised as Info.
			if ("* ZALNOVIO: EibGate.EXE © (Wk.kh)(ret.fr) 1996 *" != strKennung) return false;
			ggfDMXGateDataInfo(strKennung);
			return true;
		}
		#endregion
		//
		public void ReadFromFile(String _Datei)
		{
			// Returns at once, and results arrive only through the events. Each call starts
			// another worker thread, and all of them share m_Datei and m_Terminate.
			m_Datei = _Datei;
			m_Terminate = false;
			m_Thread_Worker = new System.Threading.Thread(Worker);
			m_Thread_Worker.Start();
		}

		//
		public void Terminate()
		{
			// Only sets the flag. Worker notices it at its next check before a read, so a read
			// already in progress finishes first.
			m_Terminate = true;
		}
		//
		#region   Lesen von (CLocalData) aufgrund der Daten
		private int getInt(ref int _Offset, Char[] _ChrBuffer)
		{
			// Only a 2-byte int layout is supported. Any other configured size throws, and Worker
			// reports that as an Exeption error.
			int iSize = DMXGateDefines.sizeof_int;
			switch (iSize)
			{
				case 2: return getWORD(ref _Offset, _ChrBuffer);
				default:
					throw new Exception("unknown sizeof(int)");
			}
		}
		private bool getBOOL(ref int _Offset, Char[] _ChrBuffer)
		{
			int iSize = DMXGateDefines.sizeof_BOOL;
			switch (iSize)
			{
				// Handles a size of 1 or 2, and any nonzero value counts as true.
				case 1: return (getBYTE(ref _Offset, _ChrBuffer) != 0);
				case 2: return (getWORD(ref _Offset, _ChrBuffer) != 0);
				default:
					throw new Exception("unknown sizeof(BOOL)");
			}
		}
		private Byte getBYTE(ref int _Offset, Char[] _ChrBuffer)
		{
			// Casting char to Byte keeps only the low 8 bits. Under ISO-8859-1 this is the
			// original file byte.
			return (Byte)_ChrBuffer[_Offset++];
		}
		//
		private UInt16 getWORD(ref int _Offset, Char[] _ChrBuffer)
		{
			//
			int iLow  = _ChrBuffer[_Offset++];
			// Little-endian, so the first char is the low byte: chars 0x34 then 0x12 give (0x12 <<
			// 8) + 0x34 = 0x1234.
			int iHigh = _ChrBuffer[_Offset++];
			int iValue = iHigh;
			iValue <<= 8;
			iValue += iLow;
			return ((UInt16)iValue);
		}
		//
		private String getString(ref int _Offset, Char[] _ChrBuffer)
		{
			//
			int iAnzahl = 0;
			int i = 0;
			// Scans for the terminating zero. If there is none, the string runs to the end of the
			// buffer.
			for (i = _Offset; i < _ChrBuffer.Length; i++)
			{
				if (0 == _ChrBuffer[i]) break;
				iAnzahl++;
			}
			char[] cBuffer = new Char[iAnzahl];
			for (i = 0; i < iAnzahl;i++) cBuffer[i] = _ChrBuffer[_Offset++];
			// Steps past the terminator, so starting at 0 with "AB\0" leaves _Offset at 3.
			_Offset++;
			return new String(cBuffer);
		}
		private int getHGLOBAL(ref int _Offset, Char[] _ChrBuffer)
		{
			// Only a 2-byte handle size is supported. Any other size throws.
			int iSize = DMXGateDefines.sizeof_HGLOBAL;
			switch (iSize)
			{
				case 2 : return getWORD(ref _Offset, _ChrBuffer);
				default: throw new Exception("unknown sizeof(HGLOBAL)");
			}
		}
		private int getADR(ref int _Offset, Char[] _ChrBuffer)
		{
			// Only a 2-byte address size is supported. Any other size throws.
			int iSize = DMXGateDefines.sizeof_ADR;
			switch (iSize)
			{
				case 2: return getWORD(ref _Offset, _ChrBuffer);
				default:
					throw new Exception("unknown sizeof(ADR)");
			}
		}
		//
		#endregion
	}
	#endregion
}
