/*
 * Maps a game-system XML document to objects for XmlSerializer, in the GameSystem v1 namespace.
 * GameSystemData keeps identity and credit text as XML attributes, and keeps a description, logo,
 * signature and three list wrappers as child elements. Serialization runs over the
 * double-underscore public fields, while the same-named properties are XmlIgnore'd accessors over
 * them, so only the field attributes decide the XML shape. The Citations, Roles and GameAttributes
 * wrappers each hold one typed ArrayList whose items are written inline as repeated elements.
 * Object-valued properties create empty children on first read, so a child appears in the output
 * once it has been touched.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nortenia.CyvoBex.Data.GameSystem.V1
{
		///<remarks/>
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(TypeName="GameSystemData", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public class GameSystemData {
			
			///<remarks/>
			[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id", DataType="string")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __id;
			///<remarks/>
			[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name", DataType="string")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __name;
			///<remarks/>
			[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="revision", DataType="integer")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __revision;
			///<remarks/>
			[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="isEditable", DataType="boolean")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public bool __isEditable;
			///<remarks/>
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public bool __isEditableSpecified;
			///<remarks/>
			[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gameSystemAuthor", DataType="string")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __gameSystemAuthor;
			///<remarks/>
			[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="adaptedBy", DataType="string")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __adaptedBy;
			///<remarks/>
			[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="copyrightNotice", DataType="string")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __copyrightNotice;
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(ElementName="Description", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __Description;
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.ImageData), ElementName="Logo", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public Nortenia.CyvoBex.Data.Common.V1.ImageData __Logo;
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Citations), ElementName="Citations", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public Citations __Citations;
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Roles), ElementName="Roles", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public Roles __Roles;
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(Type=typeof(GameAttributes), ElementName="GameAttributes", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public GameAttributes __GameAttributes;
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(ElementName="Signature", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public string __Signature;
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string id {
				// Each plain text property reads and writes its backing field directly, with no
				// check. Null is accepted, and for an attribute-mapped string a null field makes
				// XmlSerializer omit that attribute from the output.
				get {
					return __id;
				}
				set {
					__id = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string name {
				get {
					return __name;
				}
				set {
					__name = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string revision {
				// The field is a string even though the attribute is typed as an XML integer,
				// because XmlSerializer maps that schema type to string. The value is therefore
				// carried as text, not as a number, in both directions.
				get {
					return __revision;
				}
				set {
					__revision = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public bool isEditable {
				get {
					return __isEditable;
				}
				set {
					__isEditable = value;
					// Setting the value also marks it as present. XmlSerializer writes the
					// isEditable attribute only while __isEditableSpecified is true, so assigning
					// __isEditable directly without this step would leave the attribute out of the
					// output.
					__isEditableSpecified = true;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string gameSystemAuthor {
				get {
					return __gameSystemAuthor;
				}
				set {
					__gameSystemAuthor = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string adaptedBy {
				get {
					return __adaptedBy;
				}
				set {
					__adaptedBy = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string copyrightNotice {
				get {
					return __copyrightNotice;
				}
				set {
					__copyrightNotice = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string Description {
				get {
					return __Description;
				}
				set {
					__Description = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public Nortenia.CyvoBex.Data.Common.V1.ImageData Logo {
				get {
					// Reading Logo never returns null. A missing logo is replaced by a new empty
					// ImageData that is kept, so after any read the Logo element is serialized
					// even if nothing was set. Assigning null removes it again until the next
					// read.
					if ((__Logo == null)) {
						__Logo = new Nortenia.CyvoBex.Data.Common.V1.ImageData();
					}
					return __Logo;
				}
				set {
					__Logo = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public Citations Citations {
				get {
					// Uses the same lazy creation as Logo. An untouched wrapper created here has
					// no list yet, so it serializes as an empty Citations element with no Citation
					// children.
					if ((__Citations == null)) {
						__Citations = new Citations();
					}
					return __Citations;
				}
				set {
					__Citations = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public Roles Roles {
				get {
					// Uses the same lazy creation, so reading Roles is enough to make an empty
					// Roles element appear in the output.
					if ((__Roles == null)) {
						__Roles = new Roles();
					}
					return __Roles;
				}
				set {
					__Roles = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public GameAttributes GameAttributes {
				get {
					// Uses the same lazy creation for the GameAttributes wrapper.
					if ((__GameAttributes == null)) {
						__GameAttributes = new GameAttributes();
					}
					return __GameAttributes;
				}
				set {
					__GameAttributes = value;
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public string Signature {
				get {
					return __Signature;
				}
				set {
					__Signature = value;
				}
			}
			/// <remarks/>
			public GameSystemData() {
				this.id = string.Empty;
				this.name = string.Empty;
				this.revision = string.Empty;
				// This goes through the property rather than the field so that
				// __isEditableSpecified also becomes true. A new instance therefore serializes
				// isEditable="false" instead of dropping the attribute.
				this.isEditable = false;
				this.Description = string.Empty;
			}
		}
		
		///<remarks/>
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(TypeName="Citations", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
		public class Citations {
			
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.CitationData), ElementName="Citation", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public CitationDataCollection __CitationCollection;
			///<remarks/>
			[System.Runtime.InteropServices.DispIdAttribute(-4)]
			public System.Collections.IEnumerator GetEnumerator() {
				// Citations wraps a CitationDataCollection. The field's XmlElement attribute
				// writes each item as a Citation element directly inside Citations, with no extra
				// list element. This public GetEnumerator lets foreach walk the items, typed as
				// object. DispId -4 marks it as the COM enumeration member.
				return this.CitationCollection.GetEnumerator();
			}
			///<remarks/>
			public Nortenia.CyvoBex.Data.Common.V1.CitationData Add(Nortenia.CyvoBex.Data.Common.V1.CitationData obj) {
				// Appends the item at the end and returns the same object, so a caller can add it
				// and keep working with the reference in one expression.
				return this.CitationCollection.Add(obj);
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public Nortenia.CyvoBex.Data.Common.V1.CitationData this[int index] {
				// An index outside 0 to Count-1 throws from the underlying ArrayList. This indexer
				// has no setter, so replacing an item in place has to go through
				// CitationCollection.
				get {
					return this.CitationCollection[index];
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public int Count {
				get {
					return this.CitationCollection.Count;
				}
			}
			///<remarks/>
			public void Clear() {
				this.CitationCollection.Clear();
			}
			///<remarks/>
			public Nortenia.CyvoBex.Data.Common.V1.CitationData Remove(int index) {
				// Looks the item up by index first, so an invalid index throws before anything
				// changes. It then removes the item by value, and ArrayList removes the first
				// equal element. If the same object is also stored at a lower index, that earlier
				// entry is the one removed. The Remove(object) overload below casts to ArrayList
				// to reach the untyped base method, which does nothing when obj is not in the
				// list.
				Nortenia.CyvoBex.Data.Common.V1.CitationData tmp = this.CitationCollection[index];
				this.CitationCollection.Remove(tmp);
				return tmp;
			}
			///<remarks/>
			public void Remove(object obj) {
				((System.Collections.ArrayList)(this.CitationCollection)).Remove(obj);
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public CitationDataCollection CitationCollection {
				// Every wrapper member goes through this getter, so Count, Clear and enumeration
				// work on a wrapper whose list was never set, starting from zero items. Assigning
				// a list replaces the current one. Assigning null leaves it null until the next
				// read creates a new empty list.
				get {
					if ((this.__CitationCollection == null)) {
						this.__CitationCollection = new CitationDataCollection();
					}
					return this.__CitationCollection;
				}
				set {
					this.__CitationCollection = value;
				}
			}
		}
		
		///<remarks/>
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(TypeName="Roles", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
		public class Roles {
			
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.RoleData), ElementName="Role", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public RoleDataCollection __RoleCollection;
			///<remarks/>
			[System.Runtime.InteropServices.DispIdAttribute(-4)]
			public System.Collections.IEnumerator GetEnumerator() {
				// Roles follows the same wrapper pattern as Citations, over RoleDataCollection.
				// Its items are written as Role elements directly inside Roles.
				return this.RoleCollection.GetEnumerator();
			}
			///<remarks/>
			public Nortenia.CyvoBex.Data.Common.V1.RoleData Add(Nortenia.CyvoBex.Data.Common.V1.RoleData obj) {
				return this.RoleCollection.Add(obj);
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public Nortenia.CyvoBex.Data.Common.V1.RoleData this[int index] {
				get {
					return this.RoleCollection[index];
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public int Count {
				get {
					return this.RoleCollection.Count;
				}
			}
			///<remarks/>
			public void Clear() {
				this.RoleCollection.Clear();
			}
			///<remarks/>
			public Nortenia.CyvoBex.Data.Common.V1.RoleData Remove(int index) {
				// As in Citations, removal is by value after the index lookup. With duplicate
				// references, the first occurrence goes, not necessarily the one at index.
				Nortenia.CyvoBex.Data.Common.V1.RoleData tmp = this.RoleCollection[index];
				this.RoleCollection.Remove(tmp);
				return tmp;
			}
			///<remarks/>
			public void Remove(object obj) {
				((System.Collections.ArrayList)(this.RoleCollection)).Remove(obj);
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public RoleDataCollection RoleCollection {
				// Creates the list on first use, so the wrapper's members never see a null list.
				get {
					if ((this.__RoleCollection == null)) {
						this.__RoleCollection = new RoleDataCollection();
					}
					return this.__RoleCollection;
				}
				set {
					this.__RoleCollection = value;
				}
			}
		}
		
		///<remarks/>
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(TypeName="GameAttributes", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
		public class GameAttributes {
			
			///<remarks/>
			[System.Xml.Serialization.XmlElementAttribute(Type=typeof(GameAttributeData), ElementName="Attribute", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)] public GameAttributeDataCollection __AttributeCollection;
			///<remarks/>
			[System.Runtime.InteropServices.DispIdAttribute(-4)]
			public System.Collections.IEnumerator GetEnumerator() {
				// Follows the same wrapper pattern, but the items are this namespace's
				// GameAttributeData. They are written as Attribute elements, not GameAttribute
				// elements.
				return this.AttributeCollection.GetEnumerator();
			}
			///<remarks/>
			public GameAttributeData Add(GameAttributeData obj) {
				return this.AttributeCollection.Add(obj);
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public GameAttributeData this[int index] {
				get {
					return this.AttributeCollection[index];
				}
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public int Count {
				get {
					return this.AttributeCollection.Count;
				}
			}
			///<remarks/>
			public void Clear() {
				this.AttributeCollection.Clear();
			}
			///<remarks/>
			public GameAttributeData Remove(int index) {
				// Removes by value after the index lookup, with the same first-occurrence rule for
				// duplicate references.
				GameAttributeData tmp = this.AttributeCollection[index];
				this.AttributeCollection.Remove(tmp);
				return tmp;
			}
			///<remarks/>
			public void Remove(object obj) {
				((System.Collections.ArrayList)(this.AttributeCollection)).Remove(obj);
			}
			///<remarks/>
			[System.Xml.Serialization.XmlIgnore]
			public GameAttributeDataCollection AttributeCollection {
				get {
					if ((this.__AttributeCollection == null)) {
						this.__AttributeCollection = new GameAttributeDataCollection();
					}
					return this.__AttributeCollection;
				}
				set {
					this.__AttributeCollection = value;
				}
			}
		}

	///<remarks/>
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class CitationDataCollection : System.Collections.ArrayList {
		
		///<remarks/>
		public new Nortenia.CyvoBex.Data.Common.V1.CitationData Add(Nortenia.CyvoBex.Data.Common.V1.CitationData obj) {
			// CitationDataCollection narrows ArrayList by hiding Add, Insert, Remove and the
			// indexer with typed versions. These are chosen only when the static type is
			// CitationDataCollection. Code holding the list as an ArrayList can still store any
			// object, and the typed indexer below then throws InvalidCastException when it reads
			// that item.
			base.Add(obj);
			return obj;
		}
		///<remarks/>
		public new Nortenia.CyvoBex.Data.Common.V1.CitationData Add() {
			// Creates a default CitationData, appends it through the typed Add and returns it, so
			// the caller fills in the new item afterwards.
			return this.Add(new Nortenia.CyvoBex.Data.Common.V1.CitationData());
		}
		///<remarks/>
		public new void Insert(int index, Nortenia.CyvoBex.Data.Common.V1.CitationData obj) {
			// index may equal Count, which appends. A larger or negative index makes ArrayList
			// throw.
			base.Insert(index, obj);
		}
		///<remarks/>
		public new void Remove(Nortenia.CyvoBex.Data.Common.V1.CitationData obj) {
			base.Remove(obj);
		}
		///<remarks/>
		public new Nortenia.CyvoBex.Data.Common.V1.CitationData this[int index] {
			get {
				// The cast succeeds for CitationData items and for null, and throws for anything
				// else stored through the untyped base members.
				return ((Nortenia.CyvoBex.Data.Common.V1.CitationData)(base[index]));
			}
			set {
				base[index] = value;
			}
		}
	}

	///<remarks/>
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class PageDataCollection : System.Collections.ArrayList {
		
		///<remarks/>
		public new PageData Add(PageData obj) {
			// PageDataCollection applies the same typed-list pattern to PageData: items are added
			// at the end and returned to the caller.
			base.Add(obj);
			return obj;
		}
		///<remarks/>
		public new PageData Add() {
			return this.Add(new PageData());
		}
		///<remarks/>
		public new void Insert(int index, PageData obj) {
			base.Insert(index, obj);
		}
		///<remarks/>
		public new void Remove(PageData obj) {
			base.Remove(obj);
		}
		///<remarks/>
		public new PageData this[int index] {
			get {
				return ((PageData)(base[index]));
			}
			set {
				base[index] = value;
			}
		}
	}

	///<remarks/>
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class RoleDataCollection : System.Collections.ArrayList {
		
		///<remarks/>
		public new Nortenia.CyvoBex.Data.Common.V1.RoleData Add(Nortenia.CyvoBex.Data.Common.V1.RoleData obj) {
			// RoleDataCollection is the same typed list over RoleData, backing the Roles wrapper
			// above.
			base.Add(obj);
			return obj;
		}
		///<remarks/>
		public new Nortenia.CyvoBex.Data.Common.V1.RoleData Add() {
			return this.Add(new Nortenia.CyvoBex.Data.Common.V1.RoleData());
		}
		///<remarks/>
		public new void Insert(int index, Nortenia.CyvoBex.Data.Common.V1.RoleData obj) {
			base.Insert(index, obj);
		}
		///<remarks/>
		public new void Remove(Nortenia.CyvoBex.Data.Common.V1.RoleData obj) {
			base.Remove(obj);
		}
		///<remarks/>
		public new Nortenia.CyvoBex.Data.Common.V1.RoleData this[int index] {
			get {
				return ((Nortenia.CyvoBex.Data.Common.V1.RoleData)(base[index]));
			}
			set {
				base[index] = value;
			}
		}
	}

	///<remarks/>
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class GameAttributeDataCollection : System.Collections.ArrayList {
		
		///<remarks/>
		public new GameAttributeData Add(GameAttributeData obj) {
			// GameAttributeDataCollection is the same typed list over GameAttributeData, backing
			// the GameAttributes wrapper.
			base.Add(obj);
			return obj;
		}
		///<remarks/>
		public new GameAttributeData Add() {
			return this.Add(new GameAttributeData());
		}
		///<remarks/>
		public new void Insert(int index, GameAttributeData obj) {
			base.Insert(index, obj);
		}
		///<remarks/>
		public new void Remove(GameAttributeData obj) {
			base.Remove(obj);
		}
		///<remarks/>
		public new GameAttributeData this[int index] {
			get {
				return ((GameAttributeData)(base[index]));
			}
			set {
				base[index] = value;
			}
		}
	}

	///<remarks/>
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class VisualElementDataCollection : System.Collections.ArrayList {
		
		///<remarks/>
		public new VisualElementData Add(VisualElementData obj) {
			// VisualElementDataCollection applies the same typed-list pattern to
			// VisualElementData.
			base.Add(obj);
			return obj;
		}
		///<remarks/>
		public new VisualElementData Add() {
			return this.Add(new VisualElementData());
		}
		///<remarks/>
		public new void Insert(int index, VisualElementData obj) {
			base.Insert(index, obj);
		}
		///<remarks/>
		public new void Remove(VisualElementData obj) {
			base.Remove(obj);
		}
		///<remarks/>
		public new VisualElementData this[int index] {
			get {
				return ((VisualElementData)(base[index]));
			}
			set {
				base[index] = value;
			}
		}
	}
}
