/*
 * Pairs a name with a string value, written as a Name attribute and a PropertyValue child element
 * in the Common/v1 namespace. XmlRoot lets it stand as a document root, and XmlType lets it nest
 * inside other types.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;

	[XmlRoot("AttachedPropertyData", Namespace="http://xml.tabletop.example/Common/v1", IsNullable=false)]
	[XmlType(TypeName="AttachedPropertyData", Namespace="http://xml.tabletop.example/Common/v1")]
	[Serializable()]
	public class AttachedPropertyData
	{
		public AttachedPropertyData() 
		{
			// Both start empty so a new instance writes Name="" and an empty PropertyValue element
			// instead of omitting them.
			Name = string.Empty;
			PropertyValue = string.Empty;
		}

		[XmlAttribute(AttributeName = "Name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Common/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Name;

		[XmlElement(ElementName="PropertyValue", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.tabletop.example/Common/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __PropertyValue;

		[XmlIgnore()]
		public string Name
		{
			get
			{
				return __Name;
			}
			set
			{
				__Name = value;
			}
		}

		[XmlIgnore()]
		public string PropertyValue
		{
			get
			{
				return __PropertyValue;
			}
			set
			{
				__PropertyValue = value;
			}
		}
	}
}
