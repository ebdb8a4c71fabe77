/*
 * Holds an integer rectangle, X, Y, Width and Height, as XML attributes, each paired with a
 * Specified flag that XmlSerializer reads by naming convention. Property setters raise the
 * matching flag. The constructor raises all four, so every attribute is written by default, 0
 * included. Nothing here checks that Width or Height is non-negative.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "RectangleData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "RectangleData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class RectangleData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "X", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __X;
        /// <summary>
        /// This flag controls only whether X is emitted. If it is cleared, X is left out on write
        /// even though __X still holds a value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __XSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Y", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Y;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __YSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Width", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Width;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __WidthSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Height", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Height;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __HeightSpecified;

        [System.Xml.Serialization.XmlIgnore]
        public int X
        {
            get
            {
                return this.__X;
            }
            // Assigning through the property always marks X as present. Only writing false to
            // __XSpecified directly hides it again.
            set
            {
                this.__X = value;
                this.__XSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Y
        {
            get
            {
                return this.__Y;
            }
            set
            {
                this.__Y = value;
                this.__YSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Width
        {
            get
            {
                return this.__Width;
            }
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

        /// <summary>
        /// Setting the flags directly leaves all four values at 0 but marks them present, so a new
        /// rectangle writes X, Y, Width and Height all as 0. When reading, any attribute missing
        /// from the document stays 0 and is still written back out.
        /// </summary>
        public RectangleData()
        {
            this.__XSpecified = true;
            this.__YSpecified = true;
            this.__WidthSpecified = true;
            this.__HeightSpecified = true;
        }
    }
}
