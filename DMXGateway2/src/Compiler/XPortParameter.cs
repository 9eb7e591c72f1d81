/*
 * Describes the memory area labelled XportParameter between a given start and end address; both
 * phase methods and the disassembly produce nothing.
 */
namespace DMXGateway2.Compiler {
   public class XPortParameter : Speicherflaeche {
      // --------- constructors -------------------------------
      public XPortParameter(int _addrStart, int _addrEnde) : base("XportParameter", _addrStart, _addrEnde) {
      }

      public void Phase1() {
      }

      public void Phase2() {
      }

      public string DebugDisassemble() {
         return string.Empty;
      }
   }
}
