/*
 * Defines two XML types: PropertyChanges, a list wrapper, and PropertyChangeData, which holds one
 * changed property's name, new value and old value as attributes. PropertyChanges keeps a
 * PropertyChangeDataCollection that its PropertyCollection property creates on first read. Its
 * GetEnumerator, Add, indexer, Count, Clear and Remove members all work through that property.
 * XmlSerializer writes each item as a Property element directly inside PropertyChanges, with no
 * wrapper.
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
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="PropertyChanges")]
    public class PropertyChanges
    {
        /// <summary>
        /// DispId -4 is the COM enumerator slot, and this public method also lets C# foreach walk
        /// the items as object values.
        /// </summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator()
        {
            return (this.PropertyCollection.GetEnumerator());
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(PropertyChangeData), ElementName="Property", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public PropertyChangeDataCollection __PropertyCollection;

        public PropertyChangeData Add(PropertyChangeData obj)
        {
            return (this.PropertyCollection.Add(obj));
        }

        [XmlIgnore()]
        public PropertyChangeData this[int index]
        {
            get
            {
                return (this.PropertyCollection[index]);
            }
        }

        [XmlIgnore()]
        public int Count
        {
            get
            {
                return (this.PropertyCollection.Count);
            }
        }

        public void Clear()
        {
            this.PropertyCollection.Clear();
        }

        /// <summary>
        /// Looks up the item first so it can be returned, then removes it by value through the
        /// collection.
        /// </summary>
        public PropertyChangeData Remove(int index)
        {
            PropertyChangeData o = PropertyCollection[index];
            this.PropertyCollection.Remove(o);
            return (o);
        }

        /// <summary>
        /// Passes obj straight to the collection. This overload reports nothing back about whether
        /// anything was removed.
        /// </summary>
        public void Remove(object obj)
        {
            this.PropertyCollection.Remove(obj);
        }

        [XmlIgnore]
        public PropertyChangeDataCollection PropertyCollection
        {
            get
            {
                if (__PropertyCollection == null) __PropertyCollection = new PropertyChangeDataCollection();
                return __PropertyCollection;
            }
            set
            {
                __PropertyCollection = value;
            }
        }
    }

    /// <summary>
    /// Holds one property change. All three values are strings, so any typed value has to be
    /// converted to and from text by the code that uses this type.
    /// </summary>
    [Serializable()]
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="PropertyChangeData")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class PropertyChangeData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="propertyName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __propertyName;

        [XmlIgnore()]
        public string propertyName
        {
            get
            {
                return __propertyName;
            }
            set
            {
                __propertyName = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="newValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __newValue;

        [XmlIgnore()]
        public string newValue
        {
            get
            {
                return __newValue;
            }
            set
            {
                __newValue = value;
            }
        }

        /// <summary>
        /// oldValue has no default, so it is omitted on write until it is set, whereas propertyName
        /// and newValue start as empty strings and are written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="oldValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __oldValue;

        [XmlIgnore()]
        public string oldValue
        {
            get
            {
                return __oldValue;
            }
            set
            {
                __oldValue = value;
            }
        }

        /// <summary>
        /// A new item with only propertyName set to "Width" writes propertyName="Width" newValue=""
        /// and no oldValue attribute.
        /// </summary>
        public PropertyChangeData()
        {
            propertyName = string.Empty;
            newValue = string.Empty;
        }
    }
}
