/*
 * Holds an event invitation for XmlSerializer in the Session v1 namespace. It has three child
 * elements: EventIdentity, Invitation and EventDefinitionSnapshot. The EventInvitation subclass
 * supplies only the root element name. Each property creates an empty child on first read and
 * keeps it, so reading a part is enough to make it appear in serialized output, while assigning
 * null removes it until the next read.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nortenia.CyvoBex.Data.Session.V1
{
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="EventInvitationData", Namespace="http://xml.cyvobex.com/Session/v1")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class EventInvitationData {
		
		///<remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.IdentityData), ElementName="EventIdentity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Session/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public Nortenia.CyvoBex.Data.Common.V1.IdentityData __EventIdentity;
		///<remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Invitation), ElementName="Invitation", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Session/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public Invitation __Invitation;
		///<remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(EventDefinitionData), ElementName="EventDefinitionSnapshot", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Session/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public EventDefinitionData __EventDefinitionSnapshot;
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public Nortenia.CyvoBex.Data.Common.V1.IdentityData EventIdentity {
			// IdentityData comes from the Common namespace, but it is written as EventIdentity
			// under the Session namespace because the field's XmlElement sets both the element
			// name and the namespace.
			get {
				if ((__EventIdentity == null)) {
					__EventIdentity = new Nortenia.CyvoBex.Data.Common.V1.IdentityData();
				}
				return __EventIdentity;
			}
			set {
				__EventIdentity = value;
			}
		}
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public Invitation Invitation {
			// The stored type is the root-capable Invitation subclass. Its XmlRoot applies only
			// when it is serialized on its own; nested here, the element takes its name and
			// namespace from this field.
			get {
				if ((__Invitation == null)) {
					__Invitation = new Invitation();
				}
				return __Invitation;
			}
			set {
				__Invitation = value;
			}
		}
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public EventDefinitionData EventDefinitionSnapshot {
			// EventDefinitionSnapshot is stored as EventDefinitionData, the base of the
			// EventDefinition root type, and is written inline as a child of the invitation.
			get {
				if ((__EventDefinitionSnapshot == null)) {
					__EventDefinitionSnapshot = new EventDefinitionData();
				}
				return __EventDefinitionSnapshot;
			}
			set {
				__EventDefinitionSnapshot = value;
			}
		}
	}
	
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="EventInvitation", Namespace="http://xml.cyvobex.com/Session/v1", IsNullable=false)]
	public class EventInvitation : EventInvitationData {
	}
}
