/*
 * Describes one object on a surface, and its list of extra key/value properties, as classes that
 * XmlSerializer reads and writes. SurfaceObjectData keeps each value in a public double-underscore
 * field that carries the XML mapping, and exposes it through a property marked XmlIgnore, so the
 * property is the code-facing entry and the field is the wire form. Each value-type attribute has
 * a bool ...Specified partner, which the serializer checks before it writes the attribute, and
 * each of those property setters turns the partner on. Child elements of class type are created
 * lazily when their property is read, so reading one is enough to make its element appear in the
 * output. ExtraProperties wraps a KeyValuePairDataCollection, created on demand, and forwards
 * enumeration, add, indexing, count, clear and removal to it.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using Nortenia.CyvoBex.Data.Common.V1;
#pragma warning disable 108
#pragma warning disable 114

namespace Nortenia.CyvoBex.Data.Surface.V1
{
    
    /// <summary>
    /// Surface object as an XML type in the Surface v1 namespace. Scalar values map to unqualified
    /// attributes and structured values map to qualified child elements. Because XmlSerializer
    /// builds instances through the parameterless constructor, the defaults set there hold for any
    /// attribute that the XML leaves out. Both the raw fields and the wrapping properties are
    /// public, so code can write a field directly and skip the Specified bookkeeping that the
    /// setters do.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "SurfaceObjectData", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SurfaceObjectData 
    {
        /// <summary>
        /// The constructor sets this to an empty string rather than leaving it null, so a freshly
        /// built object still writes an Id attribute, with an empty value, until a real id is
        /// assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Id;
        /// <summary>
        /// The constructor starts this as an empty string, like Id, so the attribute is written
        /// even when no type has been given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "TypeId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __TypeId;
        /// <summary>
        /// The constructor starts this empty as well. Nothing here keeps it in step with TypeId, so
        /// the two can be set independently and disagree.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "TypeName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __TypeName;
        /// <summary>
        /// This is the only string attribute that the constructor leaves null, and XmlSerializer
        /// writes no attribute for a null string, so Represents is absent from the output until
        /// something sets it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Represents", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Represents;
        /// <summary>
        /// Stored as given. The setter does no range check or wrapping, so values such as 400 or
        /// -90 are kept and serialized unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Rotation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __Rotation;
        /// <summary>
        /// XmlSerializer pairs this flag with __Rotation by the member-name-plus-Specified rule.
        /// When it is false, the Rotation attribute is not written. When the attribute is read from
        /// XML, the flag is set to true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __RotationSpecified;
        /// <summary>
        /// The constructor default is 45, so an object built in code or read from XML without this
        /// attribute reports a RotationIncrement of 45, not 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "RotationIncrement", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __RotationIncrement;
        /// <summary>
        /// This flag is set by the RotationIncrement setter, and therefore by the constructor, so
        /// it starts out true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __RotationIncrementSpecified;
        /// <summary>
        /// Nothing here compares this with SidesCount. A value of 3 is stored even while SidesCount
        /// is 1, so any bounds rule belongs to the code that consumes the data.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "SideShownIndex", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __SideShownIndex;
        /// <summary>
        /// This flag starts true because the constructor assigns SideShownIndex 0 through its
        /// property. As a result, SideShownIndex="0" is written by default.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __SideShownIndexSpecified;
        /// <summary>
        /// The constructor default is 1. That keeps the default SideShownIndex of 0 inside the
        /// range 0 to SidesCount - 1 when the object is first built.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "SidesCount", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __SidesCount;
        /// <summary>
        /// Starts true through the constructor's SidesCount assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __SidesCountSpecified;
        /// <summary>
        /// Unlike most of the bools below, the constructor never assigns this one. A new object
        /// therefore holds false with __SnapToGridSpecified also false, and no SnapToGrid attribute
        /// is written until the property is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "SnapToGrid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __SnapToGrid;
        /// <summary>
        /// Only the SnapToGrid setter, or reading the attribute from XML, turns this on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __SnapToGridSpecified;
        /// <summary>
        /// The constructor leaves this unset, as with SnapToGrid, so the attribute is omitted until
        /// the property is assigned. Assigning false still marks it specified, and
        /// SizeToGrid="false" is then written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "SizeToGrid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __SizeToGrid;
        /// <summary>
        /// Only the SizeToGrid setter, or reading the attribute, turns this on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __SizeToGridSpecified;
        /// <summary>
        /// The constructor default is 0, and the setter does no clamping, so 150 or -5 would be
        /// stored and written unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "FillOpacityPercent", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __FillOpacityPercent;
        /// <summary>
        /// Starts true through the constructor, so FillOpacityPercent="0" appears in default
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __FillOpacityPercentSpecified;
        /// <summary>
        /// Free-form string with no validation here. The constructor sets it to "black", and it is
        /// written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "TitleBorderColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __TitleBorderColor;
        /// <summary>
        /// The constructor default is 0, and that value is written because the Specified flag is
        /// set at the same time.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "TitleBorderThickness", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __TitleBorderThickness;
        /// <summary>
        /// Starts true through the constructor's TitleBorderThickness assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __TitleBorderThicknessSpecified;
        /// <summary>
        /// Free-form string that the constructor sets to "black". The stored text is not parsed or
        /// checked as a color here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "BorderColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __BorderColor;
        /// <summary>
        /// The constructor default is 0. Negative values are not rejected.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "BorderThickness", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __BorderThickness;
        /// <summary>
        /// Starts true through the constructor's BorderThickness assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __BorderThicknessSpecified;
        /// <summary>
        /// Free-form string that the constructor sets to "white".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "FillColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __FillColor;
        /// <summary>
        /// The constructor default is true, so an object read from XML without an IsVisible
        /// attribute is visible.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "IsVisible", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsVisible;
        /// <summary>
        /// Starts true because the constructor assigns IsVisible through its property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsVisibleSpecified;
        /// <summary>
        /// The constructor default is true, so a missing IsEditable attribute reads as editable.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "IsEditable", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsEditable;
        /// <summary>
        /// Starts true through the constructor's IsEditable assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsEditableSpecified;
        /// <summary>
        /// The constructor default is false. The constructor still assigns it through the property,
        /// so IsPinned="false" is written explicitly rather than omitted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "IsPinned", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsPinned;
        /// <summary>
        /// Starts true through the constructor's IsPinned assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsPinnedSpecified;
        /// <summary>
        /// The constructor default is false, and it is written explicitly for the same reason as
        /// IsPinned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "IsLocked", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsLocked;
        /// <summary>
        /// Starts true through the constructor's IsLocked assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsLockedSpecified;
        /// <summary>
        /// IsNullable=false means a null field produces no ImageRef element, rather than an element
        /// marked as nil. The ImageRef property getter fills this field on first read, so after any
        /// read the element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(ContentRefData), ElementName = "ImageRef", IsNullable = false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ContentRefData __ImageRef;
        /// <summary>
        /// Null until the Location getter or setter touches it. Reading Location only to inspect it
        /// still creates an empty PointData, which is then serialized.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(PointData), ElementName = "Location", IsNullable = false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PointData __Location;
        /// <summary>
        /// Filled lazily by the Size getter in the same way, so a read alone adds a Size element to
        /// the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(SizeData), ElementName = "Size", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SizeData __Size;
        /// <summary>
        /// Filled lazily by the Protections getter, so a read alone adds a Protections element to
        /// the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(SurfaceObjectProtectionsData), ElementName = "Protections", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SurfaceObjectProtectionsData __Protections;
        /// <summary>
        /// Filled lazily by the AllowableActions getter, so a read alone adds an AllowableActions
        /// element to the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(AllowableActionsData), ElementName = "AllowableActions", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AllowableActionsData __AllowableActions;
        /// <summary>
        /// Filled lazily by the Visibility getter. This element is separate from the IsVisible
        /// attribute, and the code here does not link the two.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(VisibilityData), ElementName = "Visibility", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityData __Visibility;
        /// <summary>
        /// Structured font element. TextFontAsString is a separate field, and the setters do not
        /// keep the two in sync, so either, both or neither may be present.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(FontAttributeData), ElementName = "TextFont", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FontAttributeData __TextFont;
        /// <summary>
        /// String form of the text font, kept independently of __TextFont. Because it is not lazily
        /// created, it is omitted while null.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="TextFontAsString", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __TextFontAsString;
        /// <summary>
        /// Structured title font element, created lazily by the TitleFont getter and independent of
        /// __TitleFontAsString.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(FontAttributeData), ElementName = "TitleFont", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FontAttributeData __TitleFont;
        /// <summary>
        /// String form of the title font, omitted while null. Nothing in this class derives it from
        /// __TitleFont or the reverse.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="TitleFontAsString", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __TitleFontAsString;
        /// <summary>
        /// Written as an element rather than an attribute, so the text can span several lines. It
        /// is omitted while null, and the constructor does not set it.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="Text", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Text;
        /// <summary>
        /// Element form. It is null and omitted until it is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="Title", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Title;
        /// <summary>
        /// Element form. It is null and omitted until it is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="TooltipText", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __TooltipText;
        /// <summary>
        /// Filled lazily by the DropShadow getter, so reading DropShadow adds the element to the
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(DropShadowData), ElementName = "DropShadow", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DropShadowData __DropShadow;
        /// <summary>
        /// Serialized as an ExtraProperties element, whose own Property children are defined by the
        /// ExtraProperties class below. The ExtraProperties getter creates an empty one on first
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(ExtraProperties), ElementName = "ExtraProperties", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ExtraProperties __ExtraProperties;
        /// <summary>
        /// Filled lazily by the Notes getter, so reading Notes adds the element to the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(NotesData), ElementName = "Notes", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NotesData __Notes;
        /// <summary>
        /// Plain pass-through to __Id. A string has no Specified partner, so presence in the XML
        /// depends only on whether the value is null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        /// Pass-through to __TypeId.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TypeId
        {
            get
            {
                return __TypeId;
            }
            set
            {
                __TypeId = value;
            }
        }
        
        /// <summary>
        /// Pass-through to __TypeName.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TypeName
        {
            get
            {
                return __TypeName;
            }
            set
            {
                __TypeName = value;
            }
        }
        
        /// <summary>
        /// Pass-through to __Represents. Setting it to null removes the attribute from the output
        /// again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Represents
        {
            get
            {
                return __Represents;
            }
            set
            {
                __Represents = value;
            }
        }
        
        /// <summary>
        /// Value-type wrapper. The setter records the value and marks it specified together, so any
        /// assignment, even of the default 0, causes the attribute to be written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Rotation
        {
            get
            {
                return __Rotation;
            }
            set
            {
                __Rotation = value;
                __RotationSpecified = true;
            }
        }

        /// <summary>
        /// Assignment marks the attribute specified. For example, setting 15 stores 15 and writes
        /// RotationIncrement="15".
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int RotationIncrement
        {
            get
            {
                return __RotationIncrement;
            }
            set
            {
                __RotationIncrement = value;
                __RotationIncrementSpecified = true;
            }
        }

        /// <summary>
        /// Assignment marks the attribute specified. The value is not checked against SidesCount.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int SideShownIndex
        {
            get
            {
                return __SideShownIndex;
            }
            set
            {
                __SideShownIndex = value;
                __SideShownIndexSpecified = true;
            }
        }

        /// <summary>
        /// Assignment marks the attribute specified. Zero and negative counts are accepted as-is.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int SidesCount
        {
            get
            {
                return __SidesCount;
            }
            set
            {
                __SidesCount = value;
                __SidesCountSpecified = true;
            }
        }

        /// <summary>
        /// Setting either true or false marks the attribute specified, which is the only way this
        /// flag becomes set in code apart from writing the field directly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SnapToGrid
        {
            get
            {
                return __SnapToGrid;
            }
            set
            {
                __SnapToGrid = value;
                __SnapToGridSpecified = true;
            }
        }

        /// <summary>
        /// Setting either true or false marks the attribute specified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SizeToGrid
        {
            get
            {
                return __SizeToGrid;
            }
            set
            {
                __SizeToGrid = value;
                __SizeToGridSpecified = true;
            }
        }

        /// <summary>
        /// Assignment marks the attribute specified. The value is not limited to 0 through 100.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int FillOpacityPercent
        {
            get
            {
                return __FillOpacityPercent;
            }
            set
            {
                __FillOpacityPercent = value;
                __FillOpacityPercentSpecified = true;
            }
        }

        /// <summary>
        /// Pass-through with no Specified flag, since a null string is itself enough to omit the
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TitleBorderColor
        {
            get
            {
                return __TitleBorderColor;
            }
            set
            {
                __TitleBorderColor = value;
            }
        }
        
        /// <summary>
        /// Assignment marks the attribute specified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int TitleBorderThickness
        {
            get
            {
                return __TitleBorderThickness;
            }
            set
            {
                __TitleBorderThickness = value;
                __TitleBorderThicknessSpecified = true;
            }
        }

        /// <summary>
        /// Pass-through to __BorderColor.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string BorderColor
        {
            get
            {
                return __BorderColor;
            }
            set
            {
                __BorderColor = value;
            }
        }
        
        /// <summary>
        /// Assignment marks the attribute specified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int BorderThickness
        {
            get
            {
                return __BorderThickness;
            }
            set
            {
                __BorderThickness = value;
                __BorderThicknessSpecified = true;
            }
        }

        /// <summary>
        /// Pass-through to __FillColor.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FillColor
        {
            get
            {
                return __FillColor;
            }
            set
            {
                __FillColor = value;
            }
        }
        
        /// <summary>
        /// Assignment marks the attribute specified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsVisible
        {
            get
            {
                return __IsVisible;
            }
            set
            {
                __IsVisible = value;
                __IsVisibleSpecified = true;
            }
        }

        /// <summary>
        /// Assignment marks the attribute specified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEditable
        {
            get
            {
                return __IsEditable;
            }
            set
            {
                __IsEditable = value;
                __IsEditableSpecified = true;
            }
        }

        /// <summary>
        /// Assignment marks the attribute specified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPinned
        {
            get
            {
                return __IsPinned;
            }
            set
            {
                __IsPinned = value;
                __IsPinnedSpecified = true;
            }
        }

        /// <summary>
        /// Assignment marks the attribute specified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLocked
        {
            get
            {
                return __IsLocked;
            }
            set
            {
                __IsLocked = value;
                __IsLockedSpecified = true;
            }
        }

        /// <summary>
        /// The getter never returns null: it creates and stores an empty ContentRefData on first
        /// read. Assigning null through the setter clears the field, so the element is omitted
        /// again until the next read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ContentRefData ImageRef
        {
            get
            {
                if (this.__ImageRef == null)
                    this.__ImageRef = new ContentRefData();
                return this.__ImageRef;
            }
            set
            {
                __ImageRef = value;
            }
        }
        
        /// <summary>
        /// The getter creates a PointData on first read, so callers can write Location members
        /// without a null check. Doing so commits the element to the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PointData Location
        {
            get
            {
                if (this.__Location == null)
                    this.__Location = new PointData();
                return this.__Location;
            }
            set
            {
                __Location = value;
            }
        }
        
        /// <summary>
        /// The getter creates a SizeData on first read. The setter accepts null, which drops the
        /// element from the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SizeData Size
        {
            get
            {
                if (this.__Size == null)
                    this.__Size = new SizeData();
                return this.__Size;
            }
            set
            {
                __Size = value;
            }
        }
        
        /// <summary>
        /// The getter creates a SurfaceObjectProtectionsData on first read. Assigning an instance
        /// shares it rather than copying it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SurfaceObjectProtectionsData Protections
        {
            get
            {
                if (this.__Protections == null)
                    this.__Protections = new SurfaceObjectProtectionsData();
                return this.__Protections;
            }
            set
            {
                __Protections = value;
            }
        }
        
        /// <summary>
        /// The getter creates an AllowableActionsData on first read, with the same lazy rule as the
        /// other child elements.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public AllowableActionsData AllowableActions
        {
            get
            {
                if (this.__AllowableActions == null)
                    this.__AllowableActions = new AllowableActionsData();
                return this.__AllowableActions;
            }
            set
            {
                __AllowableActions = value;
            }
        }
        
        /// <summary>
        /// The getter creates a VisibilityData on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityData Visibility
        {
            get
            {
                if (this.__Visibility == null)
                    this.__Visibility = new VisibilityData();
                return this.__Visibility;
            }
            set
            {
                __Visibility = value;
            }
        }

        /// <summary>
        /// The getter creates a FontAttributeData on first read. It does not fill in or consult
        /// TextFontAsString.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FontAttributeData TextFont
        {
            get
            {
                if (this.__TextFont == null)
                    this.__TextFont = new FontAttributeData();
                return this.__TextFont;
            }
            set
            {
                __TextFont = value;
            }
        }
        
        /// <summary>
        /// Plain pass-through. It has no lazy creation, so it stays null, and the element stays
        /// absent, until set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TextFontAsString
        {
            get
            {
                return __TextFontAsString;
            }
            set
            {
                __TextFontAsString = value;
            }
        }
        
        /// <summary>
        /// The getter creates a FontAttributeData on first read, independent of TitleFontAsString.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FontAttributeData TitleFont
        {
            get
            {
                if (this.__TitleFont == null)
                    this.__TitleFont = new FontAttributeData();
                return this.__TitleFont;
            }
            set
            {
                __TitleFont = value;
            }
        }
        
        /// <summary>
        /// Plain pass-through for the string form of the title font.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TitleFontAsString
        {
            get
            {
                return __TitleFontAsString;
            }
            set
            {
                __TitleFontAsString = value;
            }
        }
        
        /// <summary>
        /// Pass-through to __Text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Text
        {
            get
            {
                return __Text;
            }
            set
            {
                __Text = value;
            }
        }
        
        /// <summary>
        /// Pass-through to __Title.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Title
        {
            get
            {
                return __Title;
            }
            set
            {
                __Title = value;
            }
        }
        
        /// <summary>
        /// Pass-through to __TooltipText.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TooltipText
        {
            get
            {
                return __TooltipText;
            }
            set
            {
                __TooltipText = value;
            }
        }

        /// <summary>
        /// The getter creates a DropShadowData on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DropShadowData DropShadow
        {
            get
            {
                if (this.__DropShadow == null)
                    this.__DropShadow = new DropShadowData();
                return this.__DropShadow;
            }
            set
            {
                __DropShadow = value;
            }
        }
        
        /// <summary>
        /// The getter creates an empty ExtraProperties on first read, so callers can Add without
        /// checking for null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ExtraProperties ExtraProperties
        {
            get
            {
                if (this.__ExtraProperties == null)
                    this.__ExtraProperties = new ExtraProperties();
                return this.__ExtraProperties;
            }
            set
            {
                __ExtraProperties = value;
            }
        }
        
        /// <summary>
        /// The getter creates a NotesData on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NotesData Notes
        {
            get
            {
                if (this.__Notes == null)
                    this.__Notes = new NotesData();
                return this.__Notes;
            }
            set
            {
                __Notes = value;
            }
        }
        
        /// <summary>
        /// Sets the defaults through the properties rather than the fields, so each value-type
        /// default is also marked specified and is written out. The bools SnapToGrid and SizeToGrid
        /// are not assigned and stay unspecified. No child element is created here, so a new object
        /// serializes with attributes only until one of the lazy getters is read.
        /// </summary>
        public SurfaceObjectData() {
            this.Id = string.Empty;
            this.TypeId = string.Empty;
            this.TypeName = string.Empty;
            this.Rotation = 0;
            // A default of 45 rather than 0. Because it goes through the setter,
            // RotationIncrement="45" is written for new objects.
            this.RotationIncrement = 45;
            this.SideShownIndex = 0;
            // Together with SideShownIndex 0 above, this gives a one-sided object showing its only
            // side.
            this.SidesCount = 1;
            this.FillOpacityPercent = 0;
            this.TitleBorderColor = "black";
            this.TitleBorderThickness = 0;
            this.BorderColor = "black";
            this.BorderThickness = 0;
            this.FillColor = "white";
            this.IsVisible = true;
            this.IsEditable = true;
            this.IsPinned = false;
            this.IsLocked = false;
        }
    }
    
    /// <summary>
    /// Container serialized as an ExtraProperties element. Its contents are stored in a
    /// KeyValuePairDataCollection, and this class forwards collection operations to that store.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ExtraProperties", Namespace="http://xml.nortenia.com/Surface/v1")]
    public class ExtraProperties 
    {
        /// <summary>
        /// Mapping an XmlElement straight onto the collection field writes each item as its own
        /// Property element directly inside ExtraProperties, with no extra wrapper around the list.
        /// IsNullable=false applies to each item.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(KeyValuePairData), ElementName = "Property", IsNullable=false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public KeyValuePairDataCollection __PropertyCollection;
        /// <summary>
        /// DispId -4 is the COM dispatch id for enumeration. Enumeration goes through the
        /// PropertyCollection property, so it creates the backing collection if none exists yet.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {
            return this.PropertyCollection.GetEnumerator();
        }
        /// <summary>
        /// Returns whatever the collection's Add returns for the object passed in. The backing
        /// collection is created on demand first.
        /// </summary>
        public KeyValuePairData Add(KeyValuePairData obj)
        {
            return this.PropertyCollection.Add(obj);
        }
        
        /// <summary>
        /// Read-only index into the backing collection. An index outside 0 to Count - 1 is handled
        /// by that collection, not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public KeyValuePairData this[int index]
        {
            get
            {
                return this.PropertyCollection[index];
            }
        }
        
        /// <summary>
        /// Reads the collection's Count. On an object that has never been touched, this creates an
        /// empty collection and returns 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.PropertyCollection.Count;
            }
        }
        
        /// <summary>
        /// Empties the backing collection but keeps the collection object itself, so a later read
        /// of PropertyCollection returns the same instance.
        /// </summary>
        public void Clear()
        {
            this.PropertyCollection.Clear();
        }
        
        /// <summary>
        /// Looks the item up by position and then removes it by value. For example, Remove(2)
        /// fetches the third item, removes it and returns it. An invalid index fails at the lookup,
        /// before anything is removed.
        /// </summary>
        public KeyValuePairData Remove(int index)
        {
            KeyValuePairData val = this.PropertyCollection[index];
            this.PropertyCollection.Remove(val);
            return val;
        }
        
        /// <summary>
        /// Casts the backing collection to ArrayList and removes by value. This works only while
        /// the collection object is an ArrayList at runtime; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public void Remove(object obj)
        {
            ((ArrayList)(this.PropertyCollection)).Remove(obj);
        }
        
        /// <summary>
        /// Lazily creates the backing collection, so every forwarding member above works on a fresh
        /// object. The setter may store null, in which case the next read creates a new, empty
        /// collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public KeyValuePairDataCollection PropertyCollection
        {
            get
            {
                if (this.__PropertyCollection == null)
                    this.__PropertyCollection = new KeyValuePairDataCollection();
                return this.__PropertyCollection;
            }
            set
            {
                __PropertyCollection = value;
            }
        }
    }
}
