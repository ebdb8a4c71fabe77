/*
 * Holds drop shadow settings (Show, Color, horizontal and vertical offset, and Blur) as XML
 * attributes on a DropShadowData element that can be a document root. For the bool and int
 * attributes, XmlSerializer uses the matching __...Specified field to decide whether the attribute
 * is written. The property setters set that flag, and the constructor sets all four flags, so
 * these attributes are written by default. Color is a string and is written whenever it is not
 * null.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlRoot(ElementName="DropShadowData", Namespace="http://xml.vtt-suite.example/Common/v1", IsNullable=false)]
    [XmlType(TypeName="DropShadowData", Namespace="http://xml.vtt-suite.example/Common/v1")]
    public class DropShadowData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="Show", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public bool __Show;

        /// <summary>
        /// XmlSerializer pairs this flag with __Show because its name is that member's name plus
        /// Specified; while it is false, the Show attribute is left out. The other Specified fields
        /// here follow the same rule for their values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore]
        public bool __ShowSpecified;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="Color", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __Color;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="OffsetHorizonal", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public int __OffsetHorizonal;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore]
        public bool __OffsetHorizonalSpecified;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="OffsetVertical", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public int __OffsetVertical;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore]
        public bool __OffsetVerticalSpecified;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="Blur", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public int __Blur;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore]
        public bool __BlurSpecified;

        [XmlIgnore()]
        public bool Show
        {
            get
            {
                return __Show;
            }
            set
            {
                // Setting the value through the property also marks it as specified, so even an
                // assigned false is written out.
                __Show = value;
                __ShowSpecified = true;
            }
        }

        [XmlIgnore()]
        public string Color
        {
            get
            {
                return __Color;
            }
            set
            {
                __Color = value;
            }
        }

        [XmlIgnore()]
        public int OffsetHorizonal
        {
            get
            {
                return __OffsetHorizonal;
            }
            set
            {
                __OffsetHorizonal = value;
                __OffsetHorizonalSpecified = true;
            }
        }

        [XmlIgnore()]
        public int OffsetVertical
        {
            get
            {
                return __OffsetVertical;
            }
            set
            {
                __OffsetVertical = value;
                __OffsetVerticalSpecified = true;
            }
        }

        [XmlIgnore()]
        public int Blur
        {
            get
            {
                return __Blur;
            }
            set
            {
                __Blur = value;
                __BlurSpecified = true;
            }
        }

        /// <summary>
        /// With all flags true and Color empty, a new instance writes Show="false" Color=""
        /// OffsetHorizonal="0" OffsetVertical="0" Blur="0". To leave one of these attributes out,
        /// set its Specified field to false after any assignment through the property, since the
        /// setter turns the flag back on.
        /// </summary>
        public DropShadowData()
        {
            this.__ShowSpecified = true;
            this.Color = string.Empty;
            this.__OffsetHorizonalSpecified = true;
            this.__OffsetVerticalSpecified = true;
            this.__BlurSpecified = true;
        }
    }
}
