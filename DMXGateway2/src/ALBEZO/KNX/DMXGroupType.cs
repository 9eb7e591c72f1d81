/*
 * Pairs a KNX object type with a display text; ToString returns only the text, so a list holding
 * these items shows the text.
 */
using KNXBasics;

namespace DMXGateway2.ALBEZO.KNX {
  public class DMXGroupType {

    #region Variablen
    public KNXObjectType Type;
    public string Text;
    #endregion

    #region Konstruktoren
    public DMXGroupType(KNXObjectType _Type, string _Text)
    {
      Type = _Type;
      Text = _Text;
    }
    #endregion

    #region Methoden
    public override string ToString()
    {
      return Text;
    }
    #endregion
  }
}
