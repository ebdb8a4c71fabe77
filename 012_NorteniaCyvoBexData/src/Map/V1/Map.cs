/*
 * Describes a map document for XmlSerializer in the Map v1 namespace. MapData holds a Surface
 * element and a LightSources wrapper, and the Map subclass only adds the root element name, so Map
 * is the type read or written as a whole document. LightSources wraps a typed list whose items
 * appear as repeated LightSource elements, each carrying one ContentRef. Serialization runs over
 * the double-underscore fields, while the XmlIgnore'd properties create empty children the first
 * time they are read.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nortenia.CyvoBex.Data.Map.V1
{
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="MapData", Namespace="http://xml.cyvobex.com/Map/v1")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class MapData {
		
		///<remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Surface.V1.SurfaceData), ElementName="Surface", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Map/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public Nortenia.CyvoBex.Data.Surface.V1.SurfaceData __Surface;
		///<remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(LightSources), ElementName="LightSources", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Map/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public LightSources __LightSources;
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public Nortenia.CyvoBex.Data.Surface.V1.SurfaceData Surface {
			// Reading Surface never yields null. An empty SurfaceData is created and kept, so the
			// Surface element is written after any read. Assigning null omits it again until the
			// next read.
			get {
				if ((__Surface == null)) {
					__Surface = new Nortenia.CyvoBex.Data.Surface.V1.SurfaceData();
				}
				return __Surface;
			}
			set {
				__Surface = value;
			}
		}
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public LightSources LightSources {
			// Uses the same lazy creation. An untouched wrapper serializes as an empty
			// LightSources element.
			get {
				if ((__LightSources == null)) {
					__LightSources = new LightSources();
				}
				return __LightSources;
			}
			set {
				__LightSources = value;
			}
		}
	}
	
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="LightSources", Namespace="http://xml.cyvobex.com/Map/v1")]
	public class LightSources {

		///<remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(LightSourceData), ElementName="LightSource", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Map/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public LightSourceDataCollection __LightSourceCollection;
		///<remarks/>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public System.Collections.IEnumerator GetEnumerator() {
			// The XmlElement attribute on the field writes each item as a LightSource element
			// directly inside LightSources. This enumerator exposes the items as object for
			// foreach, and DispId -4 marks it for COM enumeration.
			return this.LightSourceCollection.GetEnumerator();
		}
		///<remarks/>
		public LightSourceData Add(LightSourceData obj) {
			return this.LightSourceCollection.Add(obj);
		}
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public LightSourceData this[int index] {
			get {
				return this.LightSourceCollection[index];
			}
		}
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public int Count {
			get {
				return this.LightSourceCollection.Count;
			}
		}
		///<remarks/>
		public void Clear() {
			this.LightSourceCollection.Clear();
		}
		///<remarks/>
		public LightSourceData Remove(int index) {
			// The index lookup throws on an invalid index before anything changes. Removal is then
			// by value, so if the same LightSourceData is stored earlier in the list, the earlier
			// copy is the one removed.
			LightSourceData tmp = this.LightSourceCollection[index];
			this.LightSourceCollection.Remove(tmp);
			return tmp;
		}
		///<remarks/>
		public void Remove(object obj) {
			((System.Collections.ArrayList)(this.LightSourceCollection)).Remove(obj);
		}
		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public LightSourceDataCollection LightSourceCollection {
			// Every wrapper member uses this getter, so Count and Clear work on a fresh wrapper
			// with zero items. An assigned null list is replaced by an empty one on the next read.
			get {
				if ((this.__LightSourceCollection == null)) {
					this.__LightSourceCollection = new LightSourceDataCollection();
				}
				return this.__LightSourceCollection;
			}
			set {
				this.__LightSourceCollection = value;
			}
		}
	}
	
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="LightSourceData", Namespace="http://xml.cyvobex.com/Map/v1")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class LightSourceData {
		
		///<remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.ContentRefData), ElementName="ContentRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Map/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public Nortenia.CyvoBex.Data.Common.V1.ContentRefData __ContentRef;

		///<remarks/>
		[System.Xml.Serialization.XmlIgnore]
		public Nortenia.CyvoBex.Data.Common.V1.ContentRefData ContentRef {
			// Reading ContentRef on a light source creates an empty ContentRefData when none is
			// set, so that light source then serializes with a ContentRef child.
			get {
				if ((__ContentRef == null)) {
					__ContentRef = new Nortenia.CyvoBex.Data.Common.V1.ContentRefData();
				}
				return __ContentRef;
			}
			set {
				__ContentRef = value;
			}
		}
	}
	
	///<remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="Map", Namespace="http://xml.cyvobex.com/Map/v1", IsNullable=false)]
	public class Map : MapData {
	}

	///<remarks/>
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class LightSourceDataCollection : System.Collections.ArrayList {
		
		///<remarks/>
		public new LightSourceData Add(LightSourceData obj) {
			// The typed Add returns the same object it stored. Because these members hide rather
			// than override the ArrayList ones, code holding the list as an ArrayList can insert
			// other types, and the typed indexer then fails its cast.
			base.Add(obj);
			return obj;
		}
		///<remarks/>
		public new LightSourceData Add() {
			return this.Add(new LightSourceData());
		}
		///<remarks/>
		public new void Insert(int index, LightSourceData obj) {
			base.Insert(index, obj);
		}
		///<remarks/>
		public new void Remove(LightSourceData obj) {
			base.Remove(obj);
		}
		///<remarks/>
		public new LightSourceData this[int index] {
			get {
				return ((LightSourceData)(base[index]));
			}
			set {
				base[index] = value;
			}
		}
	}
}
