
/*
 * Fixed-size record: the constructor sets the base byte count to 126 and allocates a zero-filled
 * Data buffer of that length.
 */
namespace DMXGateway2.XPort
{
    //----------------------------------------------------------
    public class XPortRecord09 : XPortRecordBase
    {
        //----------------------------------------------------------
        private const int RecordSize = 126;

        //----------------------------------------------------------
        public XPortRecord09()
        {
            this.m_cbData = RecordSize;
            this.Data = new byte[this.cbData];
        }
    }
}
