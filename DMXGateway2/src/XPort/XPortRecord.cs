/*
 * Ten internal record identifiers, numbered consecutively from 0 to 9.
 */
namespace DMXGateway2.XPort
{
  enum XPortRecord
  {
    Record00 = 0,
    Record01,
    Record02,
    Record03,
    Record04,
    Record05,
    Record06,
    Record07,
    Record08,
    Record09,
  }
}
