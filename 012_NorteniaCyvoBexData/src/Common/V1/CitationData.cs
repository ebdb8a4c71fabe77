/*
 * Holds a citation as two XML attributes, Text and Url, in the form XmlSerializer reads and
 * writes. The public double-underscore fields carry the XML mapping, and the properties are marked
 * XmlIgnore so each value is serialized once. A null string attribute is left out on write, so a
 * new object writes Text as an empty attribute and leaves Url out until one is assigned.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "CitationData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "CitationData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class CitationData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Text", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Text;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Url", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Url;

        [System.Xml.Serialization.XmlIgnore]
        public string Text
        {
            get
            {
                return this.__Text;
            }
            set
            {
                this.__Text = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Url
        {
            get
            {
                return this.__Url;
            }
            set
            {
                this.__Url = value;
            }
        }

        /// <summary>
        /// Only Text is initialised. XmlSerializer also runs this constructor before reading, so a
        /// document with no Text attribute still yields an empty string, while a missing Url stays
        /// null.
        /// </summary>
        public CitationData()
        {
            this.Text=string.Empty;
        }
    }
}
