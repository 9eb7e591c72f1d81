/*
 * Declares the enumerations for KNX priorities, object types, ETS3 import options and
 * group-address icon states.
 */
using System.Windows.Forms;

namespace KNXBasics {
  /// <summary>
  /// undefined is -1 and System is 0, so Alarm, Hight and Low take 1, 2 and 3.
  /// </summary>
  public enum KNXPriority {
    undefined = -1,
    System = 0,
    Alarm,
    Hight,
    Low
  }

  public enum KNXObjectType {
    undefined = -1,
    Schalter,
    Dimmer,
    Wert,
    Master
  }

  public enum ETS3ImportFormat {
    Format11,
    Format13,
    Format31,
    Format33,
    Format12,
    Format21,
    Format22
  }

  public enum ETS3ImportTrennzeichen {
    Tabulator,
    Komma,
    Semikolon
  }

  public enum KNXGaIconStatus {
    Root,
    Main,
    Middle,
    Sub,
    undef,
    delete
  }

}
