/*
 * One line of print text with its font and x offset, plus a NewLine flag that the constructor
 * always sets.
 */
using System.Drawing;

namespace DMXGateway2
{
  public class DruckInfo
  {
    public string Zeile = string.Empty;
    public int xOffset;
    public Font font;
    public bool NewLine = true;

    public DruckInfo(int _xOffset, string _Zeile, Font _Font, bool _NewLine)
    {
      xOffset = _xOffset;
      Zeile = _Zeile;
      font = _Font;
      NewLine = _NewLine;
    }
  }
}
