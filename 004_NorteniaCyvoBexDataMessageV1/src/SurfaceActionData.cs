/*
 * Maps an action on a surface to XML. Three string attributes name the action, the surface and the
 * object on it, and an Args child holds key/value arguments. Args is a thin wrapper: every member
 * goes through ArgCollection, which creates its KeyValuePairDataCollection on first use. The
 * serializer writes that list as repeated Arg elements directly inside Args.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="SurfaceActionData", Namespace="http://xml.cyvobex.com/Messages/v1",  IsNullable=false) ]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="SurfaceActionData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	public  class SurfaceActionData
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Action", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Action;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string Action	
		{
			get{ return this.__Action;}
			set{ this.__Action = value;}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SurfaceId", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string SurfaceId	
		{
			get{ return this.__SurfaceId;}
			set{ this.__SurfaceId = value;}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SurfaceObjectId", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceObjectId;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string SurfaceObjectId	
		{
			get{ return this.__SurfaceObjectId;}
			set{ this.__SurfaceObjectId = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(Args),ElementName="Args", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Args __Args;
		
		[System.Xml.Serialization.XmlIgnore()]
		public Args Args	
		{
			// Reading Args creates an empty instance, which is then written as an empty Args
			// element.
			get{ if (this.__Args == null) this.__Args=new Args(); return this.__Args;}
			set{ this.__Args = value;}
		}

		public SurfaceActionData()
		{
			this.Action = string.Empty;
			this.SurfaceId = string.Empty;
			this.SurfaceObjectId = string.Empty;
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Args", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	public  class Args
	{
		/// <summary>
		/// Each item in the list is written as its own Arg element with no extra wrapper. An empty
		/// or null list produces no Arg elements.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData),ElementName="Arg", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public KeyValuePairDataCollection __ArgCollection;
		
		/// <summary>
		/// DispId -4 marks this method as the COM enumerator, letting COM clients iterate the
		/// arguments.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.ArgCollection.GetEnumerator();
		}

		public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Add(Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj)
		{
			return this.ArgCollection.Add(obj);
		}

		[System.Xml.Serialization.XmlIgnore()]
		public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData this[int index]
		{
			get{ return this.ArgCollection[index];}
		}

		[System.Xml.Serialization.XmlIgnore()]
		public int Count
		{
			get{ return this.ArgCollection.Count;}
		}

		public void Clear()
		{
			this.ArgCollection.Clear();
		}

		/// <summary>
		/// The item at index is fetched first, which throws ArgumentOutOfRangeException for a bad
		/// index. It is then removed by value, which takes the first occurrence of that instance in
		/// the list.
		/// </summary>
		public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Remove(int index)
		{
			Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj = this.ArgCollection[index];
			this.ArgCollection.Remove(obj);
			return obj;
		}

		/// <summary>
		/// This resolves to the untyped ArrayList.Remove. That removes the first item equal to obj
		/// and does nothing if none matches.
		/// </summary>
		public void Remove(Object obj)
		{
			ArgCollection.Remove(obj);
		}
		[System.Xml.Serialization.XmlIgnore()]
		public KeyValuePairDataCollection ArgCollection
		{
			// Every Args member reads through this getter, so even Count or Clear on a fresh Args
			// allocates the backing list.
			get
			{
				if ( this.__ArgCollection == null ) this.__ArgCollection=new KeyValuePairDataCollection();
				return this.__ArgCollection;
			}
			set
			{
				this.__ArgCollection = value;          
			}
		}
	}
}
