namespace DMXGateway2.XPort {
    public class XPortRecord05 : XPortRecordBase {
        private const int RecordSize = 126;
        public XPortRecord05() {
            m_cbData = RecordSize;
            // Allocated after m_cbData is set; new byte arrays start zero-filled.
            Data = new byte[cbData];
        }

    }
}
