/*
 * A 126-byte record whose OEM MAC address fills the six bytes at offsets 4 to 9. The property
 * reads them byte by byte into a new MAC and writes a given MAC's bytes back into the same place.
 */
using DMXGateway2.IP;

namespace DMXGateway2.XPort
{
  public class XPortRecord04:XPortRecordBase
  {
    public const int RecordSize = 126; 
    public const int offsetOEM_MAC = 0x04; // OEM-MAC-Adresse

    /// <summary>
    /// OEM Mac-Address
    /// </summary>
    public MAC OEM_MAC
    {
      get
      {
        MAC mac = new MAC();
        for (int i = 0; i < 6; i++)
        {
          mac.Data[i] = this.Data[offsetOEM_MAC + i];
        }
        return mac;
      }
      set
      {
        for (int i = 0; i < 6; i++)
        {
          this.Data[offsetOEM_MAC + i] = value.Data[i];
        }
      }
    }
    /// <summary>
    /// Erzeugt einen leeren 126Byte-Datensatz.
    /// </summary>
    public XPortRecord04()
      : base()
    {
      m_cbData = RecordSize;
      this.Data = new byte[cbData];
    }
  }
}
