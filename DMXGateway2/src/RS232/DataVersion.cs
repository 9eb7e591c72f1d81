/*
 * Reads a data version from the first two bytes of a gateway record, major then minor, and prints
 * the minor with two digits, so 1 and 5 give Version: 1.05.
 */
using System;

namespace DMXGateway2.RS232
{
  public class DataVersion
  {
    /// <summary>
    /// DataVersion
    /// </summary>
    public int Major;
    public int Minor;

    /// <summary>
    /// Version
    /// </summary>
    /// <param name="_gwd"></param>
    public DataVersion(GatewayDatensatz _gwd)
    {
      int offset = 0;
      Major = _gwd.GetByte(ref offset);
      Minor = _gwd.GetByte(ref offset);
    }

    public override string ToString()
    {
      string work = string.Empty;
      work += string.Format("Version: {0}.{1:00}", Major, Minor);
      return work;
    }
  }
}
