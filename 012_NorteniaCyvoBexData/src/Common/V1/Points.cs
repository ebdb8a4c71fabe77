/*
 * Wraps an ordered collection of PointData so that it serializes as repeated Point elements. Every
 * member goes through the PointCollection property, which creates the collection on first use.
 * This lets code add, index, count, clear and remove points on a freshly constructed or freshly
 * read object without null checks.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "Points", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class Points
    {
        [System.Xml.Serialization.XmlElement( Type = typeof( PointData ), ElementName = "Point", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public PointDataCollection __PointCollection;

        [DispId( -4 )]
        public IEnumerator GetEnumerator()
        {
            return this.PointCollection.GetEnumerator();
        }

        public PointData Add( PointData obj )
        {
            return this.PointCollection.Add( obj );
        }

        [System.Xml.Serialization.XmlIgnore]
        public PointData this[ int index ]
        {
            get
            {
                return this.PointCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Count
        {
            get
            {
                return this.PointCollection.Count;
            }
        }

        public void Clear()
        {
            this.PointCollection.Clear();
        }

        /// <summary>
        /// The point is read by index before removal so it can be returned. It is then removed by
        /// value through the collection rather than by position.
        /// </summary>
        public PointData Remove( int index )
        {
            PointData __item = this.PointCollection[index];
            this.PointCollection.Remove( __item );
            return __item;
        }

        /// <summary>
        /// The cast requires the collection object to be an ArrayList, otherwise this throws
        /// InvalidCastException. Removal is by equality with the given object.
        /// </summary>
        public void Remove( object obj )
        {
            ((ArrayList)this.PointCollection).Remove( obj );
        }

        [System.Xml.Serialization.XmlIgnore]
        public PointDataCollection PointCollection
        {
            get
            {
                // An empty Points element, or a missing one, leaves the field null after reading.
                // This check supplies an empty collection instead.
                if( this.__PointCollection == null )
                    this.__PointCollection = new PointDataCollection();
                return this.__PointCollection;
            }
            set
            {
                this.__PointCollection = value;
            }
        }
    }
}
