/*
 * Holds an integer point with X, Y and an optional Z as XML attributes. Each coordinate has a
 * Specified flag that XmlSerializer uses to decide whether to write that attribute. The properties
 * raise the flag on assignment. The constructor switches on only X and Y, so a two-dimensional
 * point is the default, and Z appears only once it is assigned or read from XML.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "PointData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "PointData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class PointData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "X", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __X;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __XSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Y", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Y;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __YSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Z", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Z;
        /// <summary>
        /// This flag starts false. Z is written only after the Z property is set or a document
        /// containing a Z attribute is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __ZSpecified;

        [System.Xml.Serialization.XmlIgnore]
        public int X
        {
            get
            {
                return this.__X;
            }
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
        public int Z
        {
            get
            {
                return this.__Z;
            }
            set
            {
                this.__Z = value;
                this.__ZSpecified = true;
            }
        }

        /// <summary>
        /// X and Y are marked present without assigning them, so a new point writes X and Y as 0
        /// and omits Z. For example, setting only Z to 5 serializes X, Y and Z as 0, 0 and 5.
        /// </summary>
        public PointData()
        {
            this.__XSpecified = true;
            this.__YSpecified = true;
        }
    }
}
