/*
 * Wraps a ContentChangeDataCollection so that ContentChangeData items can be enumerated, indexed,
 * counted, added and removed, and also serialized as XML. Only the public
 * __ContentChangeCollection field is seen by XmlSerializer. Every other member reaches the list
 * through the ContentChangeCollection property, which builds an empty collection the first time it
 * is read.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="ContentChanges")]
    public class ContentChanges
    {
        /// <summary>
        /// DispId -4 is the COM enumerator slot. For C# callers, this method lets foreach iterate
        /// the changes as object values.
        /// </summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator()
        {
            return (this.ContentChangeCollection.GetEnumerator());
        }

        /// <summary>
        /// The items appear as repeated ContentChange elements directly inside ContentChanges, with
        /// no extra wrapper element around them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(ContentChangeData), ElementName="ContentChange", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public ContentChangeDataCollection __ContentChangeCollection;

        public ContentChangeData Add(ContentChangeData obj)
        {
            return (this.ContentChangeCollection.Add(obj));
        }

        [XmlIgnore()]
        public ContentChangeData this[int index]
        {
            get
            {
                return (this.ContentChangeCollection[index]);
            }
        }

        [XmlIgnore()]
        public int Count
        {
            get
            {
                return (this.ContentChangeCollection.Count);
            }
        }

        public void Clear()
        {
            this.ContentChangeCollection.Clear();
        }

        /// <summary>
        /// Looks up the item before removing it so the caller gets it back. The removal itself is
        /// done by value through the collection.
        /// </summary>
        public ContentChangeData Remove(int index)
        {
            ContentChangeData o = ContentChangeCollection[index];
            this.ContentChangeCollection.Remove(o);
            return (o);
        }

        public void Remove(object obj)
        {
            this.ContentChangeCollection.Remove(obj);
        }

        [XmlIgnore]
        public ContentChangeDataCollection ContentChangeCollection
        {
            get
            {
                if (__ContentChangeCollection == null) __ContentChangeCollection = new ContentChangeDataCollection();
                return __ContentChangeCollection;
            }
            set
            {
                __ContentChangeCollection = value;
            }
        }
    }
}
