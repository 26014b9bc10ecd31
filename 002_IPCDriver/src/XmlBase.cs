using System.Xml.Serialization;

namespace IPCDriver
{
}
