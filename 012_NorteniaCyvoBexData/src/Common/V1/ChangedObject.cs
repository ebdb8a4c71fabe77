/*
 * Wraps an ObjectChangeDataCollection that is created on first use, so a list of ObjectChangeData
 * items can be used like a list and also read and written by XmlSerializer. XmlSerializer works
 * only with the public __ChangedObjectCollection field, which carries the element mapping.
 * GetEnumerator, Add, the indexer, Count, Clear and both Remove overloads all go through the
 * ChangedObjectCollection property, which is marked XmlIgnore. That property creates the
 * collection on first read, so none of these members ever sees a null collection.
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
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="ChangedObject")]
    public class ChangedObject
    {
        /// <summary>
        /// DispId -4 marks this as the COM enumerator member. In C#, this public GetEnumerator is
        /// enough for foreach to walk the items, which come back typed as object.
        /// </summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator()
        {
            return (this.ChangedObjectCollection.GetEnumerator());
        }

        /// <summary>
        /// Each item is written as its own ChangedObject element directly inside this one, with no
        /// wrapper. The item elements therefore share the name of the element that
        /// ObjectChangeCollection maps this class to.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(ObjectChangeData), ElementName="ChangedObject", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public ObjectChangeDataCollection __ChangedObjectCollection;

        public ObjectChangeData Add(ObjectChangeData obj)
        {
            return (this.ChangedObjectCollection.Add(obj));
        }

        [XmlIgnore()]
        public ObjectChangeData this[int index]
        {
            get
            {
                return (this.ChangedObjectCollection[index]);
            }
        }

        [XmlIgnore()]
        public int Count
        {
            get
            {
                return (this.ChangedObjectCollection.Count);
            }
        }

        public void Clear()
        {
            this.ChangedObjectCollection.Clear();
        }

        /// <summary>
        /// Fetches the item at index first so it can be returned, then removes it by value rather
        /// than by position.
        /// </summary>
        public ObjectChangeData Remove(int index)
        {
            ObjectChangeData o = ChangedObjectCollection[index];
            this.ChangedObjectCollection.Remove(o);
            return (o);
        }

        public void Remove(object obj)
        {
            this.ChangedObjectCollection.Remove(obj);
        }

        [XmlIgnore]
        public ObjectChangeDataCollection ChangedObjectCollection
        {
            get
            {
                if (__ChangedObjectCollection == null) __ChangedObjectCollection = new ObjectChangeDataCollection();
                return __ChangedObjectCollection;
            }
            set
            {
                __ChangedObjectCollection = value;
            }
        }
    }
}
