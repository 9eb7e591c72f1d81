/*
 * Wraps one unicast interface address and derives from it the address of its subnet with every
 * host bit set, the broadcast address.
 */
using System.Net.NetworkInformation;
using System.Net;

namespace DMXGateway2.IP
{
  public class IPSuchAddr
  {
    public UnicastIPAddressInformation uiai;

    public IPAddress IPAddr
    {
      get
      {
        return uiai.Address;
      }
    }
    public IPAddress IPMask
    {
      get
      {
        return uiai.IPv4Mask;
      }
    }
    public IPAddress SuchAddr
    {
      get
      {
        byte[] SA = IPAddr.GetAddressBytes();
        // This relies on IPv4; the mask needs as many bytes as the address.
        byte[] NM = IPMask.GetAddressBytes();
        for (int i = 0; i < SA.Length; i++)
        {
          NM[i] = (byte)(NM[i] ^ 255);
          SA[i] = (byte)(SA[i] | NM[i]);
        }
        return new IPAddress(SA);
      }
    }
    public IPSuchAddr(UnicastIPAddressInformation _uiai)
    {
      uiai = _uiai;
    }
    public override string ToString()
    {
      return IPAddr.ToString();
    }
  }
}
