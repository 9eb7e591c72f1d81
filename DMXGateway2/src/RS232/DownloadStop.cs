/*
 * Reads a checksum from a gateway record, starting at index 0, combining two bytes high byte
 * first, and shows it as four hex digits.
 */
namespace DMXGateway2.RS232 {
   public class DownloadStop {
      // --------- members ------------------------------------
      public int CheckSumme;

      // --------- constructors -------------------------------
      public DownloadStop(GatewayDatensatz _gwd) {
         int i = 0;

         // unverschlüsselt, abspeichern
         CheckSumme  = _gwd.GetByte(ref i);
         // Shifting the first byte up eight bits makes bytes 0x12 then 0x34 give 0x1234.
         CheckSumme <<= 8;
         CheckSumme += _gwd.GetByte(ref i);
      }

      public override string ToString() {
         string s = string.Empty;
         s += string.Format("Checksumme: 0x{0:X4}", CheckSumme);
         return s;
      }
   }
}
