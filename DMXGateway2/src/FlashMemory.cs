/*
 * Turns the bytes loaded from a hex file into flash pages of a power-of-two size, then splits each
 * page's written bytes into short blocks for transfer. FlashMemory.LoadFromFile reads the file
 * through HexMemory and walks its address range. Every byte that HexMemory reports as patched is
 * copied into the FlashPage covering its address, and a page is created only when it receives its
 * first byte. Each FlashPage keeps a Patch flag per byte, and buildTransferBlocks turns runs of
 * flagged bytes into TransferBlock objects of at most 16 bytes with absolute addresses.
 * LoadFromFile does not build these blocks, so buildTransferBlocks must be called on each page
 * first.
 */
using System;
using System.Windows.Forms;

namespace DMXGateway2
{
	internal class TransferBlock
	{
		public uint dwAddr;
		public byte[] Data;
		private int m_cbData;
		public int cbData
		{
			get { return m_cbData; }
		}

		public TransferBlock(
			uint _dwAddr,
			uint _dwSize)
		{
			dwAddr = _dwAddr;
			Data = new byte[_dwSize];
            m_cbData = 0;
		}

		/// <summary>
		/// Copies exactly Data.Length bytes starting at _Offset in the page, so _Offset plus the
		/// block size must not pass the page end. Afterwards cbData equals the block size.
		/// </summary>
		public void LoadFromFlashPage(
			FlashPage _FlashPage,
			uint _Offset)
		{
            m_cbData = 0;
			for(uint i=0; i<Data.Length; i++) {
				Data[i] = _FlashPage.Data[_Offset++];
                m_cbData++;
			}
		}
	}

	internal class FlashPage
	{		
		public uint dwPageSize;
		public uint dwAddrStart;
        public byte bInitValue;
		public byte[] Data;
		/// <summary>
		/// True where putData wrote a byte. Bytes left false keep bInitValue and go into no
		/// transfer block.
		/// </summary>
		public bool[] Patch;

        public System.Collections.Generic.List<TransferBlock> TransferBlocks;

		public FlashPage(
			uint _dwAddrStart,
			uint _dwPageSize) {
				dwPageSize = _dwPageSize;
                dwAddrStart = _dwAddrStart;
                bInitValue = 0xFF;
				Init();
		}

        public FlashPage(
            uint _dwAddrStart,
            uint _dwPageSize,
            byte _bInitValue) {
                dwPageSize = _dwPageSize;
                dwAddrStart = _dwAddrStart;
                bInitValue = _bInitValue;
                Init();
        }

        private void Init() {
			TransferBlocks = new System.Collections.Generic.List<TransferBlock>();

			Data = new byte[dwPageSize];
			Patch = new bool[dwPageSize];
			for(int i=0; i<dwPageSize; i++) {
				Data[i] = bInitValue;
				Patch[i] = false;
			}
		}

		public void putData(
			uint _dwAddr, 
			byte _bData) {
				// _dwAddr must lie inside this page. An address below dwAddrStart wraps to a huge
				// unsigned offset and, like one past the page end, fails on the array index.
				uint l_Offset = _dwAddr - dwAddrStart;
				Patch[l_Offset] = true;
				Data[l_Offset] = _bData;
		}

		/// <summary>
		/// Example with patched indices 0-19 and 30: the blocks are [0,16), [16,20) and [30,31),
		/// holding 16, 4 and 1 bytes. A run is cut when it reaches 16 bytes or meets an unpatched
		/// byte. Calling this again replaces the earlier block list.
		/// </summary>
		public void buildTransferBlocks() {
			uint nvalue = 0xFFFFFFFF; //-1 == keine Patches vorhanden
			uint ixStart;
			uint ixPatchStart = nvalue;
			uint ixPatchLength = 0;
			uint i2cbuflen = 16;

			TransferBlocks = new System.Collections.Generic.List<TransferBlock>();

			for(ixStart=0; ixStart<dwPageSize; ixStart++) {
				if(Patch[ixStart] == true) {
					// Patch:
					if(ixPatchStart == nvalue) {
						ixPatchStart = ixStart;
						ixPatchLength = 0;
					}
					ixPatchLength++;
					if(ixPatchLength >= i2cbuflen) {
						// Länge Patch >= I²C-Grenze
						ErstelleDatenTransferBlock(ixPatchStart, ixStart+1);

						ixPatchStart = nvalue;
						ixPatchLength = 0;
					}
				}
				else {
					// noo patch:
					if(ixPatchStart != nvalue) {
						// Letzter Block war ein Patch
						ErstelleDatenTransferBlock(ixPatchStart, ixStart);

						ixPatchStart = nvalue;
						ixPatchLength = 0;
					}
				}
			}

			// A run still open at the page end is closed here, with ixStart equal to dwPageSize.
			if(ixPatchStart != nvalue) {
				// Datei endet in einem Patch
				ErstelleDatenTransferBlock(ixPatchStart, ixStart);
			}
		}

        /// <summary>
        /// idxEnde is exclusive, and the block address is the page start plus the index.
        /// </summary>
        private void ErstelleDatenTransferBlock(uint ixStart, uint idxEnde) {
            uint dwSize = idxEnde - ixStart;
            uint dwAddr = dwAddrStart + ixStart;
            TransferBlock tb = new TransferBlock(dwAddr, dwSize);
            tb.LoadFromFlashPage(this, ixStart);
            TransferBlocks.Add(tb);
        }
	}

	internal class FlashMemory
	{
		private int m_Exponent;
		private uint m_dwPageSize;
		private uint m_MaskeHI;
		private uint m_MaskeLO;
        private byte m_ErasedValue;

		private HexMemory m_HexMemory;
		
		private System.Collections.Generic.List<FlashPage> m_FlashPages;
        public System.Collections.Generic.List<FlashPage> Liste {
            get {
                return m_FlashPages;
            }
        }

		/// <summary>
		/// Setting the exponent fixes the page size and both masks. For example, 8 gives 256,
		/// 0xFFFFFF00 and 0x000000FF.
		/// </summary>
		public int Exponent {
			get { return m_Exponent; }
			set {
				m_Exponent = value;
				m_dwPageSize = (uint) (1 << m_Exponent);
				m_MaskeHI = getMaskeHI(m_Exponent);
				m_MaskeLO = getMaskeLO(m_Exponent);
			}
		}

		public uint PageSize
		{
			get { return m_dwPageSize; }
			set {
				m_dwPageSize = value;
                // Only powers of two are accepted, since page starts are found by masking off the
                // low bits.
                if(! getExponent(m_dwPageSize, out m_Exponent)) {
                    throw new Exception(String.Format("FlashMemory.Pagesize={0}=0x{0:X} is not power of 2", m_dwPageSize));
                }
				m_MaskeHI = getMaskeHI(m_Exponent);
				m_MaskeLO = getMaskeLO(m_Exponent);
			}
		}

        public byte ErasedValue {
            get {
                return m_ErasedValue;
            }
            set {
                m_ErasedValue = value;
            }
        }

        public int FlashPageCount {
            get {
                return m_FlashPages.Count;
            }
        }

		public FlashMemory() {
            m_HexMemory = new HexMemory();
            m_FlashPages = new System.Collections.Generic.List<FlashPage>();
			// ErasedValue fills the unwritten bytes of every page and serves as HexMemory's init
			// value in LoadFromFile.
			ErasedValue = 0xFF;
			PageSize = 256;
		}

		/// <summary>
		/// Tries 1, 2, 4 and so on, returning the shift count at the exact match. Zero and values
		/// that are not powers of two give false.
		/// </summary>
		private bool getExponent(
			uint _dwPageSize,
			out int _Exponent)
		{
			_Exponent = 0;
			int Potenz = 1;
			for(int ix=0; ix<32; ix++) {
				if(Potenz == _dwPageSize) {
					_Exponent = ix;
					return true;
				}
				Potenz <<= 1;
			}
			return false;
		}

		private uint getMaskeHI(int _Exponent)
		{
			return 0xFFFFFFFFu << _Exponent;
		}

		private uint getMaskeLO(int _Exponent)
		{
			return getMaskeHI(_Exponent) ^ 0xFFFFFFFF;
		}

		/// <summary>
		/// Clears the low bits to get the page start and returns the inclusive end. For example,
		/// 0x1234 with size 256 gives 0x1200 to 0x12FF.
		/// </summary>
		private bool getPage(
			uint _dwAdresse,
			uint _dwPageSize,
			out uint _dwStart,
			out uint _dwEnd)
		{
			_dwStart = 0;
			_dwEnd = 0;

			try {
				int Exponent;
				if(! getExponent(_dwPageSize, out Exponent)) {
					return false;
				}
				_dwStart = _dwAdresse & getMaskeHI(Exponent);
				_dwEnd = _dwStart + _dwPageSize - 1;
				return true;
			}
			catch {
				return false;
			}
		}

		public void LoadFromFile(string _sDatei) {
			m_HexMemory.InitValue = m_ErasedValue;
			m_HexMemory.LoadFromFile(_sDatei);

			uint dwStart = m_HexMemory.AddrStart;
			uint dwEnd = m_HexMemory.AddrEnd;
			uint dwFlashStart, dwFlashEnde;
			// Gives dwFlashEnde a value for the first comparison in the loop, before any page
			// exists.
			getPage(dwStart, m_dwPageSize, out dwFlashStart, out dwFlashEnde);

            m_FlashPages = new System.Collections.Generic.List<FlashPage>();
			FlashPage oFlashPage = null;

			// The range includes AddrEnd. Addresses HexMemory does not report as patched are
			// skipped, so a page holding none of them is never created.
			for(uint lAddr = dwStart; lAddr < (dwEnd+1); lAddr++) {

				if(m_HexMemory.getPatch(lAddr)) {
					if(oFlashPage == null) {
						if(! getPage(lAddr, m_dwPageSize, out dwFlashStart, out dwFlashEnde)) {
							throw new Exception("Error calculation FlashPage start address");
						}
						oFlashPage = new FlashPage(dwFlashStart, m_dwPageSize, m_ErasedValue);
						m_FlashPages.Add(oFlashPage);
					}
					
					byte bData = m_HexMemory.getByte(lAddr);
					oFlashPage.putData(lAddr, bData);
				}

				// Reaching the page's last address drops the current page, so the next patched
				// byte opens a new page with its own start.
				if(lAddr >= dwFlashEnde) {
					oFlashPage = null;
				}
			}
		}
	}
}
