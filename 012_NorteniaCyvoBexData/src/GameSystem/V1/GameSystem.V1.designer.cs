namespace Nortenia.CyvoBex.Data.GameSystem.V1
{
    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="SheetData", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class SheetData
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __id;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __name;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="sheetType", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __sheetType;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gameSystemId", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __gameSystemId;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="roleName", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __roleName;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="revision", DataType="integer")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __revision;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="isEditable", DataType="boolean")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __isEditable;

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __isEditableSpecified;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="author", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __author;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="copyrightNotice", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __copyrightNotice;

        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Description", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Description;

        [global::System.Xml.Serialization.XmlElementAttribute(typeof(Pages), ElementName="Pages", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Pages __Pages;

        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Signature", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Signature;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string id {
            get
            {
                return __id;
            }
            set
            {
                __id = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string name {
            get
            {
                return __name;
            }
            set
            {
                __name = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string sheetType {
            get
            {
                return __sheetType;
            }
            set
            {
                __sheetType = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string gameSystemId {
            get
            {
                return __gameSystemId;
            }
            set
            {
                __gameSystemId = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string roleName {
            get
            {
                return __roleName;
            }
            set
            {
                __roleName = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string revision {
            get
            {
                return __revision;
            }
            set
            {
                __revision = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isEditable {
            get
            {
                return __isEditable;
            }
            set
            {
                __isEditable = value;
                __isEditableSpecified = true;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string author {
            get
            {
                return __author;
            }
            set
            {
                __author = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string copyrightNotice {
            get
            {
                return __copyrightNotice;
            }
            set
            {
                __copyrightNotice = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Description {
            get
            {
                return __Description;
            }
            set
            {
                __Description = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public Pages Pages {
            get
            {
                if( __Pages == null ) __Pages = new Pages();
                return __Pages;
            }
            set
            {
                __Pages = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Signature {
            get
            {
                return __Signature;
            }
            set
            {
                __Signature = value;
            }
        }

        /// <remarks/>
        public SheetData ()
        {
            id = string.Empty;
            name = string.Empty;
            sheetType = string.Empty;
            gameSystemId = string.Empty;
            roleName = string.Empty;
            revision = string.Empty;
            isEditable = false;
            Description = string.Empty;
        }

    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="Pages", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
    [global::System.Serializable()]
    public class Pages
    {
        [global::System.Xml.Serialization.XmlElementAttribute(typeof(PageData), ElementName="Page", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageDataCollection __PageCollection;

        /// <remarks/>
        [global::System.Runtime.InteropServices.DispId(-4)]
        public global::System.Collections.IEnumerator GetEnumerator() {
            return PageCollection.GetEnumerator();
        }

        /// <remarks/>
        public PageData Add( PageData obj ) {
            return PageCollection.Add( obj );
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageData this[ int index ] {
            get {
                return PageCollection[ index ];
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return PageCollection.Count;
            }
        }

        /// <remarks/>
        public void Clear() {
            PageCollection.Clear();
        }

        /// <remarks/>
        public PageData Remove( int index ) {
            PageData o = PageCollection[ index ];
            PageCollection.Remove( o );
            return o;
        }

        /// <remarks/>
        public void Remove( object obj ) {
            PageCollection.Remove( obj );
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageDataCollection PageCollection {
            get {
                if( __PageCollection == null ) __PageCollection = new PageDataCollection();
                return __PageCollection;
            }
            set {
                __PageCollection = value;
            }
        }

    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PageData", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class PageData
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __name;

        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Description", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Description;

        [global::System.Xml.Serialization.XmlElementAttribute(typeof(global::Nortenia.CyvoBex.Data.Common.V1.ImageData), ElementName="BackgroundImage", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Nortenia.CyvoBex.Data.Common.V1.ImageData __BackgroundImage;

        [global::System.Xml.Serialization.XmlElementAttribute(typeof(Elements), ElementName="Elements", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elements __Elements;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string name {
            get
            {
                return __name;
            }
            set
            {
                __name = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Description {
            get
            {
                return __Description;
            }
            set
            {
                __Description = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::Nortenia.CyvoBex.Data.Common.V1.ImageData BackgroundImage {
            get
            {
                if( __BackgroundImage == null ) __BackgroundImage = new global::Nortenia.CyvoBex.Data.Common.V1.ImageData();
                return __BackgroundImage;
            }
            set
            {
                __BackgroundImage = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public Elements Elements {
            get
            {
                if( __Elements == null ) __Elements = new Elements();
                return __Elements;
            }
            set
            {
                __Elements = value;
            }
        }

        /// <remarks/>
        public PageData ()
        {
            name = string.Empty;
        }

    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="Elements", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
    [global::System.Serializable()]
    public class Elements
    {
        [global::System.Xml.Serialization.XmlElementAttribute(typeof(VisualElementData), ElementName="Element", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisualElementDataCollection __ElementCollection;

        /// <remarks/>
        [global::System.Runtime.InteropServices.DispId(-4)]
        public global::System.Collections.IEnumerator GetEnumerator() {
            return ElementCollection.GetEnumerator();
        }

        /// <remarks/>
        public VisualElementData Add( VisualElementData obj ) {
            return ElementCollection.Add( obj );
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisualElementData this[ int index ] {
            get {
                return ElementCollection[ index ];
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return ElementCollection.Count;
            }
        }

        /// <remarks/>
        public void Clear() {
            ElementCollection.Clear();
        }

        /// <remarks/>
        public VisualElementData Remove( int index ) {
            VisualElementData o = ElementCollection[ index ];
            ElementCollection.Remove( o );
            return o;
        }

        /// <remarks/>
        public void Remove( object obj ) {
            ElementCollection.Remove( obj );
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisualElementDataCollection ElementCollection {
            get {
                if( __ElementCollection == null ) __ElementCollection = new VisualElementDataCollection();
                return __ElementCollection;
            }
            set {
                __ElementCollection = value;
            }
        }

    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="VisualElementData", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class VisualElementData
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ElementTypeName", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __ElementTypeName;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="BoundAttribute", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __BoundAttribute;

        [global::System.Xml.Serialization.XmlElementAttribute(typeof(global::Nortenia.CyvoBex.Data.Common.V1.RectangleData), ElementName="BoundingRectangle", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Nortenia.CyvoBex.Data.Common.V1.RectangleData __BoundingRectangle;

        [global::System.Xml.Serialization.XmlElementAttribute(typeof(global::Nortenia.CyvoBex.Data.Common.V1.GraphicsPathData), ElementName="BoundingPath", IsNullable=false, Form=global::System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/GameSystem/v1")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::Nortenia.CyvoBex.Data.Common.V1.GraphicsPathData __BoundingPath;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ElementTypeName {
            get
            {
                return __ElementTypeName;
            }
            set
            {
                __ElementTypeName = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string BoundAttribute {
            get
            {
                return __BoundAttribute;
            }
            set
            {
                __BoundAttribute = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::Nortenia.CyvoBex.Data.Common.V1.RectangleData BoundingRectangle {
            get
            {
                if( __BoundingRectangle == null ) __BoundingRectangle = new global::Nortenia.CyvoBex.Data.Common.V1.RectangleData();
                return __BoundingRectangle;
            }
            set
            {
                __BoundingRectangle = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::Nortenia.CyvoBex.Data.Common.V1.GraphicsPathData BoundingPath {
            get
            {
                if( __BoundingPath == null ) __BoundingPath = new global::Nortenia.CyvoBex.Data.Common.V1.GraphicsPathData();
                return __BoundingPath;
            }
            set
            {
                __BoundingPath = value;
            }
        }

        /// <remarks/>
        public VisualElementData ()
        {
            ElementTypeName = string.Empty;
        }

    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="GameAttributeData", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class GameAttributeData
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __id;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __name;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="attributeType", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __attributeType;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="isCalculated", DataType="boolean")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __isCalculated;

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __isCalculatedSpecified;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="formula", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __formula;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="defaultValue", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __defaultValue;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string id {
            get
            {
                return __id;
            }
            set
            {
                __id = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string name {
            get
            {
                return __name;
            }
            set
            {
                __name = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string attributeType {
            get
            {
                return __attributeType;
            }
            set
            {
                __attributeType = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isCalculated {
            get
            {
                return __isCalculated;
            }
            set
            {
                __isCalculated = value;
                __isCalculatedSpecified = true;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string formula {
            get
            {
                return __formula;
            }
            set
            {
                __formula = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string defaultValue {
            get
            {
                return __defaultValue;
            }
            set
            {
                __defaultValue = value;
            }
        }

        /// <remarks/>
        public GameAttributeData ()
        {
            id = string.Empty;
            name = string.Empty;
            attributeType = "Text";
            isCalculated = false;
        }

    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="GameAttributeValueData", Namespace="http://xml.cyvobex.com/GameSystem/v1")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Serializable()]
    public class GameAttributeValueData
    {
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="attributeId", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __attributeId;

        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName="value", DataType="string")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __value;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string attributeId {
            get
            {
                return __attributeId;
            }
            set
            {
                __attributeId = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string value {
            get
            {
                return __value;
            }
            set
            {
                __value = value;
            }
        }

        /// <remarks/>
        public GameAttributeValueData ()
        {
            attributeId = string.Empty;
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute(ElementName="GameSystem", Namespace="http://xml.cyvobex.com/GameSystem/v1", IsNullable=false)]
    [global::System.Serializable()]
    public class GameSystem : GameSystemData {}

    [global::System.Xml.Serialization.XmlRootAttribute(ElementName="Sheet", Namespace="http://xml.cyvobex.com/GameSystem/v1", IsNullable=false)]
    [global::System.Serializable()]
    public class Sheet : SheetData {}
}
