namespace DMXGateway2.RS232
{
    /// <summary>
    /// Ein Adressbereich Start..End (einschließlich) aus der Konfigurationsantwort des Gateways.
    /// </summary>
    public class MemoryMapAddrs
    {
        public int Start;
        public int End;

        public override string ToString()
        {
            return string.Format("0x{0:X4}..0x{1:X4}", Start, End);
        }
    }
}
