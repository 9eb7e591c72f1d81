/*
 * Fixed-size record; the constructor allocates a zeroed 126-byte Data buffer.
 */
namespace DMXGateway2.XPort
{
	public class XPortRecord07 : XPortRecordBase
	{
		private const int RecordSize = 126;

		public XPortRecord07()
		{
			m_cbData = RecordSize;
			Data = new byte[cbData];
		}
	}
}
