namespace DMXGateway2.DMXGate {
  using System;

  /// <summary>
  /// EventArgs für den DMXGate-Import.
  /// </summary>
  public class DMXGateImport : System.EventArgs {
    /// <summary>
    /// Constructor.
    /// </summary>
    public DMXGateImport() {
    }
  }
}
