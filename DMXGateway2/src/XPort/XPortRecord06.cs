/*
 * Sets up a record type whose fixed size of 126 bytes is stored as its byte count before its data
 * array is created.
 */
namespace DMXGateway2.XPort {
   public class XPortRecord06 : XPortRecordBase {
      // --------- constants ----------------------------------
      private const int RecordSize = 126;

      // --------- constructors -------------------------------
      public XPortRecord06() {
         m_cbData = RecordSize;
         Data     = new byte[cbData];
      }
   }
}
