/*
 * Holds a 16-bit KNX physical address packed as area (top 4 bits), line (next 4) and device (low
 * 8); Split and Merge convert between packed and parts, and ToString prints area.line.device.
 */
namespace KNXBasics {
  public class KNXPhysAddr {
    public static readonly ushort ValueDEFAULT = 0xffff;
    public ushort Value;

    public KNXPhysAddr()
      : this(KNXPhysAddr.ValueDEFAULT) {
    }

    public KNXPhysAddr(ushort _PhysAddr) {
      Value = _PhysAddr;
    }

    public static void Split(ushort _PhysAddr, out int _Area, out int _Line, out int _Device) {
      _Area = (_PhysAddr >> 12) & 0x0f;
      _Line = (_PhysAddr >> 8) & 0x0f;
      _Device = (_PhysAddr) & 0xff;
    }

    public static void Merge(out ushort _PhysAddr, int _Area, int _Line, int _Device) {
      _Area &= 0x0f;
      _Line &= 0x0f;
      _Device &= 0xff;
      _Area <<= 12;
      _Line <<= 8;
      _PhysAddr = (ushort)(_Area | _Line | _Device);
    }

    public static string ToString(ushort _PhysAddr) {
      int area, line, device;
      Split(_PhysAddr, out area, out line, out device);
      return string.Format("{0}.{1}.{2}", area, line, device);
    }

    public override string ToString() {
      return ToString(Value);
    }

    public void Clear() {
      Value = ValueDEFAULT;
    }
  }
}
