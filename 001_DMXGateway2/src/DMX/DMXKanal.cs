using System.Xml.Serialization;
using KNXBasics;

namespace DMXGateway2.DMX
{
}
