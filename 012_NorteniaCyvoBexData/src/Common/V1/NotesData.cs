/*
 * Holds an ordered list of plain strings that serializes as repeated NoteData elements directly
 * inside the owning element. Every member delegates to NoteDataCollection, which is created on
 * first access, so Add, Count and enumeration work on a new instance.
 */
namespace Nortenia.CyvoBex.Data.Common.V1 {
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[XmlType(TypeName = "NotesData", Namespace = "http://xml.tabletop.example/Common/v1")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable()]
	public class NotesData {
		/// <summary>
		/// DataType and Type mark each entry as a string, and an empty collection writes no
		/// NoteData elements.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute (ElementName = "NoteData", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Type = typeof(string), Namespace = "http://xml.tabletop.example/Common/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public NoteDataCollection __NoteDataCollection;

		/// <summary> 
		/// This attribute allows you to use Foreach construct in VB with your class. 
		/// </summary>
		[DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator() {
			return this.NoteDataCollection.GetEnumerator();
		}

		public string Add(string obj) {
			return this.NoteDataCollection.Add(obj);
		}

		[XmlIgnore()]
		public string this[int index] {
			get {
				return this.NoteDataCollection[index];
			}
		}

		[XmlIgnore()]
		public int Count {
			get {
				return this.NoteDataCollection.Count;
			}
		}

		public void Clear() {
			this.NoteDataCollection.Clear();
		}

		public string Remove(int index) {
			string tmp = this.NoteDataCollection[index];
			this.NoteDataCollection.Remove(tmp);
			return tmp;
		}

		public void Remove(object obj) {
			this.NoteDataCollection.Remove(obj);
		}

		[XmlIgnore()]
		public NoteDataCollection NoteDataCollection {
			get {
				// Reading Count on a new NotesData allocates this collection, but since it is
				// empty the serialized output still has no NoteData elements.
				if ((this.__NoteDataCollection == null)) {
					this.__NoteDataCollection = new NoteDataCollection();
				}
				return this.__NoteDataCollection;
			}
			set {
				this.__NoteDataCollection = value;
			}
		}
	}
}
