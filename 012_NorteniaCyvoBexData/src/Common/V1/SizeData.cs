/*
 * Holds an integer width and height as XML attributes. Each has a Specified flag that
 * XmlSerializer uses to decide whether to write it, and the properties raise that flag on
 * assignment. No constructor sets the flags, so a new SizeData writes neither attribute until a
 * value is assigned.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "SizeData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "SizeData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class SizeData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Width", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Width;
        /// <summary>
        /// This flag starts false, so Width is omitted until it is set through the property or read
        /// from a document that contains it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __WidthSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Height", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Height;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __HeightSpecified;

        [System.Xml.Serialization.XmlIgnore]
        public int Width
        {
            get
            {
                return this.__Width;
            }
            // Assigning any value, including 0, makes Width appear in the output. For example,
            // setting Width to 0 and leaving Height alone writes only Width.
            set
            {
                this.__Width = value;
                this.__WidthSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Height
        {
            get
            {
                return this.__Height;
            }
            set
            {
                this.__Height = value;
                this.__HeightSpecified = true;
            }
        }
    }
}
