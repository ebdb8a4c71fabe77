/*
 * Maps a message that pairs an ObjectPath attribute with a Visibility child element. It is
 * serialized through XmlSerializer, with each property over its mapped field.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Nortenia.CyvoBex.Data.Common.V1;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ObjectVisibilityData", Namespace="http://xml.cyvobex.com/Messages/v1",  IsNullable=false) ]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ObjectVisibilityData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	public  class ObjectVisibilityData
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ObjectPath", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ObjectPath;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string ObjectPath	
		{
			get{ return this.__ObjectPath;}
			set{ this.__ObjectPath = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(VisibilityData),ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public VisibilityData __Visibility;
		
		[System.Xml.Serialization.XmlIgnore()]
		public VisibilityData Visibility	
		{
			// Reading Visibility on a new instance creates an empty VisibilityData, so the
			// serializer will then write a Visibility element.
			get{ if (this.__Visibility == null) this.__Visibility=new VisibilityData(); return this.__Visibility;}
			set{ this.__Visibility = value;}
		}

		/// <summary>
		/// ObjectPath starts empty, so the attribute is written even when no path has been set.
		/// </summary>
		public ObjectVisibilityData()
		{
			this.ObjectPath = string.Empty;
		}
	}
}
