/*
 * Holds four integer padding values, Top, Right, Bottom and Left, as XML attributes. Each value
 * field is paired with a bool Specified field that XmlSerializer consults by its naming
 * convention. When the flag is false the attribute is omitted on write, and when an attribute is
 * present on read the serializer sets the flag to true. The properties set the flag whenever a
 * value is assigned. Because the constructor assigns all four sides, every side is written by
 * default.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "PaddingData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "PaddingData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class PaddingData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Top", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Top;
        /// <summary>
        /// XmlSerializer matches this flag to __Top by its name. It controls only whether Top is
        /// written; it does not affect the value held in __Top.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __TopSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Right", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Right;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __RightSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Bottom", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Bottom;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __BottomSpecified;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Left", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.Int32 __Left;
        [System.Xml.Serialization.XmlIgnore]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool __LeftSpecified;

        [System.Xml.Serialization.XmlIgnore]
        public int Top
        {
            get
            {
                return this.__Top;
            }
            // Any assignment, including 0, marks the side as present, so code cannot clear a side
            // through the property. Only setting __TopSpecified to false omits it.
            set
            {
                this.__Top = value;
                this.__TopSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Right
        {
            get
            {
                return this.__Right;
            }
            set
            {
                this.__Right = value;
                this.__RightSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Bottom
        {
            get
            {
                return this.__Bottom;
            }
            set
            {
                this.__Bottom = value;
                this.__BottomSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Left
        {
            get
            {
                return this.__Left;
            }
            set
            {
                this.__Left = value;
                this.__LeftSpecified = true;
            }
        }

        /// <summary>
        /// The four assignments go through the properties to switch on every Specified flag. A new
        /// PaddingData therefore writes Top, Right, Bottom and Left all as 0. On read, a side
        /// missing from the document stays 0 with its flag already true.
        /// </summary>
        public PaddingData()
        {
            this.Top=0;
            this.Right=0;
            this.Bottom=0;
            this.Left=0;
        }
    }
}
