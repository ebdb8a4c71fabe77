/*
 * Maps a message that applies an action to a shared object. The Action attribute is an enum, and
 * SharedObject is a child element. A Specified flag controls whether Action is written, and the
 * child is created on first read.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Nortenia.CyvoBex.Data.Common.V1;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="SharedObjectActionData", Namespace="http://xml.cyvobex.com/Messages/v1",  IsNullable=false) ]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="SharedObjectActionData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	public  class SharedObjectActionData
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Action")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SharedObjectActionEnum __Action;

		/// <summary>
		/// The constructor raises this flag, so Action is always serialized, as the enum's zero
		/// value if never set.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __ActionSpecified;

		[System.Xml.Serialization.XmlIgnore()]
		public SharedObjectActionEnum Action	
		{
			get{ return this.__Action;}
			set
			{
				this.__Action = value;
				this.__ActionSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(ShareableDomainObjectData),ElementName="SharedObject", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ShareableDomainObjectData __SharedObject;
		
		[System.Xml.Serialization.XmlIgnore()]
		public ShareableDomainObjectData SharedObject	
		{
			// A null field is replaced with a new ShareableDomainObjectData on read, so reading
			// the property causes an empty SharedObject element to be written.
			get{ if (this.__SharedObject == null) this.__SharedObject=new ShareableDomainObjectData(); return this.__SharedObject;}
			set{ this.__SharedObject = value;}
		}

		public SharedObjectActionData()
		{
			this.__ActionSpecified = true;
		}
	}
}
