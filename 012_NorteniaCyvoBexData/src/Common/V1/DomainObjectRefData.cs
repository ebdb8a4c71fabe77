/*
 * Defines a reference to a domain object, given by type, name, location and owner attributes, and
 * a list type that serializes such references as repeated DomainObject elements.
 * DomainObjectRefList does not store items itself. Every member goes through the
 * DomainObjectCollection property, which creates the underlying collection on first access.
 * Callers can therefore add, index, count, clear and remove without ever seeing a null collection.
 * XmlSerializer works on the public double-underscore fields, and the properties are XmlIgnore so
 * values are not written twice.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "DomainObjectRefData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "DomainObjectRefData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class DomainObjectRefData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "ObjectType", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __ObjectType;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Name;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Uri", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Uri;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Owner", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Owner;

        [System.Xml.Serialization.XmlIgnore]
        public string ObjectType
        {
            get
            {
                return this.__ObjectType;
            }
            set
            {
                this.__ObjectType = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get
            {
                return this.__Name;
            }
            set
            {
                this.__Name = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Uri
        {
            get
            {
                return this.__Uri;
            }
            set
            {
                this.__Uri = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Owner
        {
            get
            {
                return this.__Owner;
            }
            set
            {
                this.__Owner = value;
            }
        }

        /// <summary>
        /// ObjectType, Name and Uri start empty, so they are written as blank attributes on a new
        /// reference. Owner stays null and is left out. On read, missing attributes among the first
        /// three come back as empty strings.
        /// </summary>
        public DomainObjectRefData()
        {
            this.ObjectType=string.Empty;
            this.Name=string.Empty;
            this.Uri=string.Empty;
        }
    }

    /// <summary>
    /// Wraps the collection so that it serializes as the content of one element. The enumeration,
    /// indexing and removal members let code treat this wrapper like a list.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "DomainObjectRefList", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
    public class DomainObjectRefList
    {
        /// <summary>
        /// XmlElement on a collection field writes one DomainObject element per entry directly
        /// inside the list's element, with no extra wrapper. A null field writes no elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement( Type = typeof( DomainObjectRefData ), ElementName = "DomainObject", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public DomainObjectRefDataCollection __DomainObjectCollection;

        /// <summary>
        /// DispId -4 is the standard COM enumerator id, so COM clients can iterate the list. The
        /// public GetEnumerator also lets C# foreach work over the wrapper through the
        /// pattern-based lookup.
        /// </summary>
        [DispId( -4 )]
        public IEnumerator GetEnumerator()
        {
            return this.DomainObjectCollection.GetEnumerator();
        }

        /// <summary>
        /// This goes through the lazy property, so adding to a list whose field is still null first
        /// creates an empty collection.
        /// </summary>
        public DomainObjectRefData Add( DomainObjectRefData obj )
        {
            return this.DomainObjectCollection.Add( obj );
        }

        [System.Xml.Serialization.XmlIgnore]
        public DomainObjectRefData this[ int index ]
        {
            get
            {
                return this.DomainObjectCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Count
        {
            get
            {
                return this.DomainObjectCollection.Count;
            }
        }

        public void Clear()
        {
            this.DomainObjectCollection.Clear();
        }

        /// <summary>
        /// The item is fetched by index first so that it can be returned. It is then removed
        /// through the collection's Remove by value rather than by position.
        /// </summary>
        public DomainObjectRefData Remove( int index )
        {
            DomainObjectRefData __item = this.DomainObjectCollection[index];
            this.DomainObjectCollection.Remove( __item );
            return __item;
        }

        /// <summary>
        /// The cast means the collection object must be an ArrayList, or this call throws
        /// InvalidCastException. It accepts any object and removes by equality, not by index.
        /// </summary>
        public void Remove( object obj )
        {
            ((ArrayList)this.DomainObjectCollection).Remove( obj );
        }

        [System.Xml.Serialization.XmlIgnore]
        public DomainObjectRefDataCollection DomainObjectCollection
        {
            get
            {
                // Creating the collection on first read keeps every list member free of null
                // checks. Assigning null through the setter simply causes a fresh empty collection
                // to be made on the next access.
                if( this.__DomainObjectCollection == null )
                    this.__DomainObjectCollection = new DomainObjectRefDataCollection();
                return this.__DomainObjectCollection;
            }
            set
            {
                this.__DomainObjectCollection = value;
            }
        }
    }
}
