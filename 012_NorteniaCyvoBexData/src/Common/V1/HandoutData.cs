/*
 * Describes a handout for XML: Id and Caption attributes, plus a ContentRef child element that
 * refers to its content. XmlSerializer uses the public __ fields, and the XmlIgnore properties
 * pass values through. ContentRef creates an empty ContentRefData the first time it is read.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlRoot(ElementName="HandoutData", Namespace="http://xml.vtt-suite.example/Common/v1", IsNullable=false)]
    [XmlType(TypeName="HandoutData", Namespace="http://xml.vtt-suite.example/Common/v1")]
    public class HandoutData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="Id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __Id;

        [XmlIgnore()]
        public string Id
        {
            get
            {
                return __Id;
            }
            set
            {
                __Id = value;
            }
        }

        /// <summary>
        /// Caption has no default, so unlike Id it stays null and is omitted on write until it is
        /// set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="Caption", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __Caption;

        [XmlIgnore()]
        public string Caption
        {
            get
            {
                return __Caption;
            }
            set
            {
                __Caption = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(ContentRefData), ElementName="ContentRef", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public ContentRefData __ContentRef;

        [XmlIgnore]
        public ContentRefData ContentRef
        {
            get
            {
                // Any read of ContentRef, even one that only inspects it, leaves a non-null field
                // behind, so the ContentRef element is written from then on.
                if (__ContentRef == null) __ContentRef = new ContentRefData();
                return __ContentRef;
            }
            set
            {
                __ContentRef = value;
            }
        }

        /// <summary>
        /// Id starts as an empty string, so a new handout writes Id="" rather than omitting it, and
        /// input without an Id yields an empty string rather than null.
        /// </summary>
        public HandoutData()
        {
            this.Id = string.Empty;
        }
    }
}
