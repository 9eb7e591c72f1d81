namespace DMXGateway2.IP {
  using System;

  /// <summary>
  /// Eine MAC-Adresse.
  /// </summary>
  public class MAC {
    /// <summary>
    /// Die Daten der MAC-Adresse.
    /// </summary>
    private byte[] m_Data;

    /// <summary>
    /// Die Daten der MAC-Adresse.
    /// </summary>
    public byte[] Data {
                    get { return this.m_Data; }
                    set {
                      // Only exactly six bytes are accepted; the array is kept by reference, not
                      // copied.
                      if( value.Length != 6 ) {
                        throw new Exception("MAC-Data.length not 6");
                      }

                      this.m_Data = value;
                    }
                  }

    /// <summary>
    /// Constructor.
    /// </summary>
    public MAC() {
      this.m_Data = new byte[6];
    }

    /// <summary>
    /// Gibt die MAC-Adresse als String zurück.
    /// </summary>
    public override string ToString() {
      string s = "{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}";
      return string.Format(s, this.m_Data[0], this.m_Data[1], this.m_Data[2], this.m_Data[3], this.m_Data[4], this.m_Data[5]);
    }

    /// <summary>
    /// Wandelt einen gegebenen String in eine MAC-Adresse.
    /// </summary>
    /// <param name="sValue">Die zu Parsende MAC-Adresse.</param>
    public static MAC Parse(string sValue) {
      try {
        MAC mac = new MAC();
        // Expects six hex parts separated by colons; parts after the sixth are ignored.
        String[] aDatenAsString = sValue.Split(':');
        byte[] aDatenAsByte = new byte[6];
        for (int i = 0; i < 6; ++i) {
          aDatenAsByte[i] = System.Convert.ToByte(aDatenAsString[i], 16);
        }

        mac.Data = aDatenAsByte;
        return mac;

      } catch {
        return new MAC();
      }
    }

  }
}
