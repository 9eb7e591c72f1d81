/*
 * Record type that gives XPortRecordBase a fixed data buffer of RecordSize bytes.
 */
namespace DMXGateway2.XPort {
  /// <summary>
  /// XPort-Record.
  /// </summary>
  public class XPortRecord02 : XPortRecordBase {
    private const int RecordSize = 126;

    /// <summary>
    /// Constructor
    /// </summary>
    public XPortRecord02() {
      this.m_cbData = RecordSize;
      this.Data = new byte[this.cbData];
    }
  }
}
