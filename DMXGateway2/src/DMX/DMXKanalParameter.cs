/*
 * Holds one DMX channel's minimum, maximum and up/down dim speeds, each kept within 0..255 so it
 * fits the single bytes KanalGruppenParameter writes.
 */
namespace DMXGateway2.DMX
{
  public class DMXKanalParameter
  {
    public static readonly  int     MinWertDEFAULT       = 0;
    public static readonly  int     MaxWertDEFAULT       = 255;
    public static readonly  int     DimGeschwAufDEFAULT  = 20;
    public static readonly  int     DimGeschwAbDEFAULT   = 20;

    private int                           m_MinWert;
    private int                           m_MaxWert;
    private int                           m_DimGeschwAuf;
    private int                           m_DimGeschwAb;
    
    public int                               MinWert
    {
      get{return m_MinWert; }
      // Masking keeps only the low eight bits, so 300 becomes 44 and -1 becomes 255; the other
      // setters do the same.
      set{m_MinWert = value&0xFF; }
    }
    public int                               MaxWert
    {
      get{return m_MaxWert; }
      set{m_MaxWert = value&0xFF; }
    }
    public int                               DimGeschwAuf
    {
      get{return m_DimGeschwAuf; }
      set{m_DimGeschwAuf = value&0xFF; }
    }
    public int                               DimGeschwAb
    {
      get{return m_DimGeschwAb; }
      set{m_DimGeschwAb = value&0xFF; }
    }

    public DMXKanalParameter()
    {
      Clear();
    }
    /// <summary>
    /// Copies through the setters, which mask again; the values are already in range, so nothing
    /// changes.
    /// </summary>
    public DMXKanalParameter Clone()
    {
      DMXKanalParameter x = new DMXKanalParameter();
      x.DimGeschwAb       = DimGeschwAb;
      x.DimGeschwAuf      = DimGeschwAuf;
      x.MaxWert           = MaxWert;
      x.MinWert           = MinWert;
      return x;
    }
    /// <summary>
    /// Writes the defaults directly, bypassing the setters; they are already within 0..255.
    /// </summary>
    public void Clear()
    {
      m_MinWert          = MinWertDEFAULT;
      m_MaxWert          = MaxWertDEFAULT;
      m_DimGeschwAuf     = DimGeschwAufDEFAULT;
      m_DimGeschwAb      = DimGeschwAbDEFAULT;
    }
  }
}
