/*
 * Serves as the root of a resource manifest, holding one Resources element that contains the list
 * of resources. The Resources property creates an empty list when first read, so code can add
 * entries directly to a new or freshly read manifest.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "ResourceManifestData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "ResourceManifestData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class ResourceManifestData
    {
        [System.Xml.Serialization.XmlElement( Type = typeof( Resources ), ElementName = "Resources", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public Resources __Resources;

        [System.Xml.Serialization.XmlIgnore]
        public Resources Resources
        {
            get
            {
                // A manifest read without a Resources element leaves the field null. This getter
                // replaces it with an empty list on first access.
                if( this.__Resources == null )
                    this.__Resources = new Resources();
                return this.__Resources;
            }
            set
            {
                this.__Resources = value;
            }
        }
    }
}
