/*
 * Wraps an ordered collection of ResourceData that serializes as repeated Resource elements inside
 * the Resources element. Every list member reaches the data only through the ResourceCollection
 * property, which creates the collection on first use. Because of that, indexing, counting,
 * clearing and removing work even before anything has been added.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "Resources", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class Resources
    {
        [System.Xml.Serialization.XmlElement( Type = typeof( ResourceData ), ElementName = "Resource", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public ResourceDataCollection __ResourceCollection;

        [DispId( -4 )]
        public IEnumerator GetEnumerator()
        {
            return this.ResourceCollection.GetEnumerator();
        }

        public ResourceData Add( ResourceData obj )
        {
            return this.ResourceCollection.Add( obj );
        }

        [System.Xml.Serialization.XmlIgnore]
        public ResourceData this[ int index ]
        {
            get
            {
                return this.ResourceCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Count
        {
            get
            {
                return this.ResourceCollection.Count;
            }
        }

        public void Clear()
        {
            this.ResourceCollection.Clear();
        }

        /// <summary>
        /// The resource is fetched first so that it can be returned. It is then removed by value,
        /// not by position, through the collection's Remove.
        /// </summary>
        public ResourceData Remove( int index )
        {
            ResourceData __item = this.ResourceCollection[index];
            this.ResourceCollection.Remove( __item );
            return __item;
        }

        /// <summary>
        /// Casting to ArrayList means this throws InvalidCastException unless the collection object
        /// is an ArrayList. Any object is accepted and matched by equality.
        /// </summary>
        public void Remove( object obj )
        {
            ((ArrayList)this.ResourceCollection).Remove( obj );
        }

        [System.Xml.Serialization.XmlIgnore]
        public ResourceDataCollection ResourceCollection
        {
            get
            {
                // Creating the collection lazily keeps the field null until it is first used, and
                // means every member above can assume a non-null collection.
                if( this.__ResourceCollection == null )
                    this.__ResourceCollection = new ResourceDataCollection();
                return this.__ResourceCollection;
            }
            set
            {
                this.__ResourceCollection = value;
            }
        }
    }
}
