/*
 * Holds font settings (family, size, style, colour and outline) as XML attributes on a
 * FontAttributeData element that can be a document root. The two int attributes, EmSize and
 * OutlineThickness, are written only while their __...Specified flag is true, and setting either
 * property sets its flag. The string attributes are written whenever they are not null, and the
 * constructor gives all four of them a value.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlRoot(ElementName="FontAttributeData", Namespace="http://xml.vtt-suite.example/Common/v1", IsNullable=false)]
    [XmlType(TypeName="FontAttributeData", Namespace="http://xml.vtt-suite.example/Common/v1")]
    public class FontAttributeData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="FamilyName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __FamilyName;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="EmSize", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public int __EmSize;

        /// <summary>
        /// XmlSerializer matches this flag to __EmSize by name; while it is false, the EmSize
        /// attribute is left out on write.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore]
        public bool __EmSizeSpecified;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="Style", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __Style;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="Color", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __Color;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="OutlineThickness", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public int __OutlineThickness;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore]
        public bool __OutlineThicknessSpecified;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="OutlineColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __OutlineColor;

        [XmlIgnore()]
        public string FamilyName
        {
            get
            {
                return __FamilyName;
            }
            set
            {
                __FamilyName = value;
            }
        }

        [XmlIgnore()]
        public int EmSize
        {
            get
            {
                return __EmSize;
            }
            set
            {
                __EmSize = value;
                __EmSizeSpecified = true;
            }
        }

        [XmlIgnore()]
        public string Style
        {
            get
            {
                return __Style;
            }
            set
            {
                __Style = value;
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
        public int OutlineThickness
        {
            get
            {
                return __OutlineThickness;
            }
            set
            {
                // Assigning through the property marks the value as specified, so a thickness of 0
                // is still written.
                __OutlineThickness = value;
                __OutlineThicknessSpecified = true;
            }
        }

        [XmlIgnore()]
        public string OutlineColor
        {
            get
            {
                return __OutlineColor;
            }
            set
            {
                __OutlineColor = value;
            }
        }

        /// <summary>
        /// A new instance writes FamilyName="" EmSize="0" Style="Regular" Color="black"
        /// OutlineThickness="0" OutlineColor="black". EmSize gets its flag set directly, while
        /// OutlineThickness goes through its setter, which sets __OutlineThicknessSpecified, so
        /// both flags end up true. Because XmlSerializer calls this constructor before reading,
        /// attributes absent from the input keep these defaults.
        /// </summary>
        public FontAttributeData()
        {
            this.FamilyName = string.Empty;
            this.__EmSizeSpecified = true;
            this.Style = "Regular";
            this.Color = "black";
            this.OutlineThickness = 0;
            this.OutlineColor = "black";
        }
    }
}
