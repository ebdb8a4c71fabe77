/*
 * Holds a graphics path as a single Points element containing an ordered list of Point entries.
 * XmlSerializer uses the __Points field, and the Points property creates the list on first access
 * so that callers can add points straight away.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "GraphicsPathData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "GraphicsPathData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class GraphicsPathData
    {
        [System.Xml.Serialization.XmlElement( Type = typeof( Points ), ElementName = "Points", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public Points __Points;

        [System.Xml.Serialization.XmlIgnore]
        public Points Points
        {
            get
            {
                // A path read from XML without a Points element leaves the field null. This getter
                // then supplies an empty list instead.
                if( this.__Points == null )
                    this.__Points = new Points();
                return this.__Points;
            }
            set
            {
                this.__Points = value;
            }
        }
    }
}
