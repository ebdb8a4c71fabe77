/*
 * Wraps a ShareableContentDataCollection so a character's notes serialize as repeated Note
 * elements directly inside the owning element, with no extra wrapper element. Every member routes
 * through NoteCollection, which builds the list on first use, so a new Notes object can be
 * counted, added to or enumerated at once.
 */
namespace Nortenia.CyvoBex.Data.Character.V1 {
	using System.Xml.Serialization;
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Nortenia.CyvoBex.Data.Common.V1;
	using System.Collections;

	[XmlType(TypeName="Notes", Namespace="http://xml.tabletop.example/Character/v1")]
	[Serializable()]
	public class Notes {
		/// <summary>
		/// Type tells the serializer what each untyped ArrayList entry is; a null or empty
		/// collection writes no Note elements.
		/// </summary>
		[XmlElement(Type=typeof(ShareableContentData), ElementName = "Note", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ShareableContentDataCollection __NoteCollection;

		/// <summary> 
		/// This attribute allows you to use Foreach construct in VB with your class. 
		/// </summary>
		[DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator() {
			return this.NoteCollection.GetEnumerator();
		}

		/// <summary>
		/// Returns the object passed in, so a note can be added and then filled in.
		/// </summary>
		public ShareableContentData Add(ShareableContentData obj) {
			return this.NoteCollection.Add(obj);
		}

		[XmlIgnore()]
		public ShareableContentData this[int index] {
			get {
				// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the
				// underlying ArrayList.
				return this.NoteCollection[index];
			}
		}

		[XmlIgnore()]
		public int Count {
			get {
				return this.NoteCollection.Count;
			}
		}

		public void Clear() {
			this.NoteCollection.Clear();
		}

		public ShareableContentData Remove(int index) {
			ShareableContentData tmp = this.NoteCollection[index];
			this.NoteCollection.Remove(tmp);
			return tmp;
		}

		public void Remove(object obj) {
			// With an object argument this resolves to ArrayList.Remove, which does nothing when
			// no entry matches.
			this.NoteCollection.Remove(obj);
		}

		[XmlIgnore()]
		public ShareableContentDataCollection NoteCollection {
			get {
				if ((this.__NoteCollection == null)) {
					this.__NoteCollection = new ShareableContentDataCollection();
				}
				return this.__NoteCollection;
			}
			set {
				this.__NoteCollection = value;
			}
		}
	}
}
