using System.Xml.Serialization;

namespace Nortenia.CyvoBex.Data.Session.V1
{
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="EventDefinition", Namespace="http://xml.cyvobex.com/Session/v1", IsNullable=false)]
	public class EventDefinition : EventDefinitionData {
	}
}
