/*
 * Static conversions: bit-for-bit reinterpretation between signed and unsigned integers by
 * splitting them into halves, formatting of version words and hex bytes, and a minute-count
 * timestamp from 2008 with its matching encoder.
 */
using System;

namespace DMXGateway2 {
	public class KHWConvert {

		/// <summary>
		/// Each half is at most 0xFFFF, so Convert never throws; the left shift moves bits into the
		/// sign bit and adding the low half never carries, so 0xFFFFFFFF gives -1.
		/// </summary>
		public static int ToInt32(uint _UInt32)
		{
			uint Temp_HI = (_UInt32 >> 16) & 0xFFFF;
			uint Temp_LO = (_UInt32 & 0xFFFF);

			Int32 Int32_Temp_HI = Convert.ToInt32(Temp_HI);
			Int32 Int32_Temp_LO = Convert.ToInt32(Temp_LO);

			return (Int32_Temp_HI << 16) + Int32_Temp_LO;
		}

		/// <summary>
		/// Mirror of ToInt32: masking keeps both halves non-negative, so -1 returns 0xFFFFFFFF.
		/// </summary>
		public static uint ToUInt32(int _Int32)
		{
			int Temp_HI = (_Int32 >> 16) & 0xFFFF;
			int Temp_LO = (_Int32 & 0xFFFF);

			UInt32 UInt32_Temp_HI = Convert.ToUInt32(Temp_HI);
			UInt32 UInt32_Temp_LO = Convert.ToUInt32(Temp_LO);

			return (UInt32_Temp_HI << 16) + UInt32_Temp_LO;
		}

		public static long ToInt64(ulong _UInt64)
		{
			ulong Temp_HI = (_UInt64 >> 32) & 0xFFFFFFFF;
			ulong Temp_LO = (_UInt64 & 0xFFFFFFFF);

			Int64 Int64_Temp_HI = Convert.ToInt64(Temp_HI);
			Int64 Int64_Temp_LO = Convert.ToInt64(Temp_LO);

			return (Int64_Temp_HI << 32) + Int64_Temp_LO;
		}

		public static ulong ToUInt64(Int64 _Int64)
		{
			Int64 Temp_HI = (_Int64 >> 32) & 0xFFFFFFFF;
			Int64 Temp_LO = (_Int64 & 0xFFFFFFFF);

			UInt64 UInt64_Temp_HI = Convert.ToUInt64(Temp_HI);
			UInt64 UInt64_Temp_LO = Convert.ToUInt64(Temp_LO);

			return (UInt64_Temp_HI << 32) + UInt64_Temp_LO;
		}

		public static string ToVersion(ushort _wValue)
		{
			ushort wVersNr = (ushort)((_wValue >> 8) & 0x00ff);
			ushort wSubVersinNr = (ushort)(_wValue & 0x00ff);

			return string.Format("{0}.{1}", wVersNr, wSubVersinNr);
		}

		/// <summary>
		/// Bits 15-11, 10-6 and 5-0 form the three parts, so 0x0841 gives "1.1.1".
		/// </summary>
		public static string ToKnxVersion(ushort _wValue)
		{
			ushort wVersNr = (ushort)((_wValue >> 11) & 0x001f);
			ushort wVersKindNrUnten = (ushort)((_wValue >> 6) & 0x001f);
			ushort wVersKindNrOben = (ushort)((_wValue >> 0) & 0x003f);

			return string.Format("{0}.{1}.{2}", wVersNr, wVersKindNrUnten, wVersKindNrOben);
		}

		/// <summary>
		/// Decodes minutes with fixed radices 60, 24, 31 and 12, so every month counts 31 days, and
		/// adds the rest to 2008 for the year; 1500 gives "2.1.2008 01:00 ", trailing space
		/// included.
		/// </summary>
		public static string To3ByteTimeStamp(uint _Data)
		{
			ulong Minuten = _Data % 60;
			_Data /= 60;

			ulong Stunden = _Data % 24;
			_Data /= 24;

			ulong Tage = 1 + _Data % 31;
			_Data /= 31;

			ulong Monate = 1 + _Data % 12;
			_Data /= 12;

			ulong Jahre = _Data+2008;

			return Tage.ToString() + "." + Monate.ToString() + "." + Jahre.ToString() + " " + string.Format("{0:00}:{1:00} ", Stunden, Minuten);
		}

		public static uint To3ByteTimeStamp(int _nJahr, int _nMonat, int _nTag, int _nStunde, int _nMinute)
		{
			uint Jahre = System.Convert.ToUInt32(_nJahr);
			uint Monate = System.Convert.ToUInt32(_nMonat);
			uint Tage = System.Convert.ToUInt32(_nTag);
			uint Stunden = System.Convert.ToUInt32(_nStunde);
			uint Minuten = System.Convert.ToUInt32(_nMinute);

			// Only the year offset modulo 32 is kept, so 2040 encodes like 2008; month and day
			// become zero-based to match the decoder, so (2008, 1, 2, 1, 0) gives 1500.
			Jahre -= 2008;
			Jahre %= 32;
			Monate--;
			Tage--;

			uint _Data = 0;

			_Data += Jahre;
			_Data *= (12);
			_Data += Monate;
			_Data *= (31);
			_Data += Tage;
			_Data *= (24);
			_Data += Stunden;
			_Data *= (60);
			_Data += Minuten;

			return _Data;
		}

		public static string To2HEX(byte _Byte)
		{
			return string.Format("{0:X2}",_Byte);
		}
	}
}
