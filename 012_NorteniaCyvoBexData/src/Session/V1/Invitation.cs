/*
 * Carries an invitation code and password as two XML attributes of an Invitation element in the
 * Session v1 namespace. Invitation adds only the root element name to InvitationData.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nortenia.CyvoBex.Data.Session.V1
{
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="InvitationData", Namespace="http://xml.cyvobex.com/Session/v1")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class InvitationData {
		
		///<remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="InvitationCode", DataType="string")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __InvitationCode;
		///<remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="InvitationPassword", DataType="string")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __InvitationPassword;
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public string InvitationCode {
			// Both properties pass straight through to their fields. A null value makes
			// XmlSerializer omit the matching attribute.
			get {
				return __InvitationCode;
			}
			set {
				__InvitationCode = value;
			}
		}
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public string InvitationPassword {
			get {
				return __InvitationPassword;
			}
			set {
				__InvitationPassword = value;
			}
		}
		/// <remarks/>
		public InvitationData() {
			// Only the code starts as an empty string, so a new object writes InvitationCode=""
			// even before it is set. InvitationPassword stays null and is left out until a value
			// is assigned.
			this.InvitationCode = string.Empty;
		}
	}
	
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="Invitation", Namespace="http://xml.cyvobex.com/Session/v1", IsNullable=false)]
	public class Invitation : InvitationData {
	}
}
