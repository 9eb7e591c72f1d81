/*
 * Decodes a configuration record from the gateway into the program's flash and RAM address ranges
 * plus a checksum, and formats them for display.
 */
namespace DMXGateway2.RS232
{
    public class DataConfig
    {
        public MemoryMapAddrs Flash; // Flash-Bereich, in dem Programm liegt
        public MemoryMapAddrs RAM;   // RAM-Bereich, in dem Programm ausgeführt wird
        public int Checksumme;  // Die gesamte Prüfsumme des Programmes

        public DataConfig(GatewayDatensatz _gwd)
        {
            Flash = new MemoryMapAddrs();
            RAM = new MemoryMapAddrs();
            int iPos = 0;
            // Five words are read in a fixed order: Flash start and end, RAM start and end, then
            // the checksum. iPos is passed by reference to each GetWord call.
            Flash.Start = _gwd.GetWord(ref iPos);
            Flash.End = _gwd.GetWord(ref iPos);
            RAM.Start = _gwd.GetWord(ref iPos);
            RAM.End = _gwd.GetWord(ref iPos);
            Checksumme = _gwd.GetWord(ref iPos);
        }

        public override string ToString()
        {
            string sResult = string.Empty;
            sResult += string.Format("Flash: {0}", Flash);
            sResult += "\r\n";
            sResult += string.Format("RAM: {0}", RAM);
            sResult += "\r\n";
            // The checksum is printed as hex with at least four digits: 0x1A2B gives "Checksumme:
            // 0x1A2B", and 0x2B gives "0x002B".
            sResult += string.Format("Checksumme: 0x{0:X4}", Checksumme);
            return sResult;
        }
    }
}
