using System.Xml.Serialization;

namespace Nortenia.CyvoBex.Data.GameSystem.V1
{
}
