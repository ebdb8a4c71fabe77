/*
 * Defines the XML shape of a surface document in the Surface/v1 namespace for XmlSerializer.
 * SurfaceData is the root type, and it nests background, layout, surface-object and layer types
 * together with shared Common.V1 types, which are written under Surface/v1 element names. Each
 * class keeps its XML content in public fields prefixed with two underscores, which the serializer
 * reads and writes, while same-named XmlIgnore properties wrap those fields for code. Getters of
 * object-valued properties create and store an empty instance when the field is null, so reading
 * them adds an element to the next serialized output. Integer and enum values pair with a Boolean
 * Specified field that decides whether the attribute is written, and setters and constructors
 * switch those flags on.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1 {
  using System;
  using System.Xml.Serialization;
  using Nortenia.CyvoBex.Data.Common.V1;
  /// <summary>
  /// Root type of the surface document: identity, revision, name and snap setting are attributes,
  /// and everything else is a child element. XmlSerializer creates it through the public
  /// parameterless constructor at the end of the class before filling in what it reads.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="SurfaceData", Namespace="http://xml.nortenia.com/Surface/v1")]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.SerializableAttribute()]
  public class SurfaceData {

    /// <summary>
    /// Written as the unqualified Id attribute. The constructor sets it to an empty string, so a
    /// new instance writes Id="" instead of leaving the attribute out; only an explicit null omits
    /// it.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string __Id;

    /// <summary>
    /// Written only while __RevisionSpecified is true, because XmlSerializer pairs a value member
    /// with a Boolean member named after it plus Specified.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Revision", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "int", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public int __Revision;

    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.Boolean __RevisionSpecified;

    /// <summary>
    /// The constructor leaves Name null, so the Name attribute is left out of the XML until a value
    /// is assigned.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string __Name;

    /// <summary>
    /// Held as free text with the XML string type rather than as a Boolean. The constructor starts
    /// it as an empty string, so SnapToGrid="" is written by default.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SnapToGrid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string __SnapToGrid;

    /// <summary>
    /// From here on, child elements are qualified in the Surface/v1 namespace. Because IsNullable
    /// is false, a null field produces no element at all rather than an xsi:nil element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(BackgroundData), ElementName="Background", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public BackgroundData __Background;

    /// <summary>
    /// The content uses the Common.V1 rectangle type, but the element itself is named Bounds and
    /// sits in the Surface/v1 namespace. The type only shapes what goes inside the element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.RectangleData), ElementName="Bounds", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.RectangleData __Bounds;

    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(GridData), ElementName="Grid", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public GridData __Grid;

    /// <summary>
    /// Typed with SurfaceObjectProtectionsData from this namespace and written as the Protections
    /// element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(SurfaceObjectProtectionsData), ElementName="Protections", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SurfaceObjectProtectionsData __Protections;

    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData), ElementName="AllowableActions", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData __AllowableActions;

    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.VisibilityData), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.VisibilityData __Visibility;

    /// <summary>
    /// Holds the wrapper object, whose own list field becomes repeated SurfaceObject children
    /// inside one SurfaceObjects element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(SurfaceObjects), ElementName="SurfaceObjects", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SurfaceObjects __SurfaceObjects;

    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(LayoutData), ElementName="SurfaceObjectLayout", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public LayoutData __SurfaceObjectLayout;

    /// <summary>
    /// The owning and controlling participants share the IdentityData type, and only their element
    /// names tell them apart in the XML.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.IdentityData), ElementName="OwningParticipant", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.IdentityData __OwningParticipant;

    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.IdentityData), ElementName="ControllingParticipant", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.IdentityData __ControllingParticipant;

    /// <summary>
    /// The three drawing fields are plain string elements with no lazy creation. Each stays out of
    /// the output until it is set to a non-null value.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="BackgroundDrawing", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string __BackgroundDrawing;

    [System.Xml.Serialization.XmlElementAttribute(ElementName="SurfaceDrawing", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string __SurfaceDrawing;

    [System.Xml.Serialization.XmlElementAttribute(ElementName="ForegroundDrawing", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string __ForegroundDrawing;

    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(Layers), ElementName="Layers", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Layers __Layers;

    /// <summary>
    /// These properties mirror the fields one for one. They are XmlIgnore so the serializer writes
    /// each value once, through the field.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public string Id {
      get {
        return this.__Id;
      }
      set {
        this.__Id = value;
      }
    }

    /// <summary>
    /// Assigning any value, including 0, also sets __RevisionSpecified. The only way to drop the
    /// attribute again is to clear the flag field directly.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public int Revision {
      get {
        return this.__Revision;
      }
      set {
        this.__Revision = value;
        this.__RevisionSpecified = true;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public string Name {
      get {
        return this.__Name;
      }
      set {
        this.__Name = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public string SnapToGrid {
      get {
        return this.__SnapToGrid;
      }
      set {
        this.__SnapToGrid = value;
      }
    }

    /// <summary>
    /// Create-on-read: a null __Background is replaced by a new BackgroundData and kept.
    /// BackgroundData's constructor switches on its Layout flag, so merely reading this property
    /// makes the next serialization emit a Background element carrying a Layout attribute. Checking
    /// __Background for null avoids that side effect.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public BackgroundData Background {
      get {
        if (this.__Background == null) this.__Background = new BackgroundData();
        return this.__Background;
      }
      set {
        this.__Background = value;
      }
    }

    /// <summary>
    /// Same create-on-read rule as Background: reading Bounds stores an empty rectangle, which then
    /// serializes as an empty Bounds element. Setting null removes the element again until the next
    /// read.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.RectangleData Bounds {
      get {
        if (this.__Bounds == null) this.__Bounds = new Nortenia.CyvoBex.Data.Common.V1.RectangleData();
        return this.__Bounds;
      }
      set {
        this.__Bounds = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public GridData Grid {
      get {
        if (this.__Grid == null) this.__Grid = new GridData();
        return this.__Grid;
      }
      set {
        this.__Grid = value;
      }
    }

    /// <summary>
    /// Reading Protections stores a new, empty protections object when none is present, so the
    /// Protections element appears in later output.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public SurfaceObjectProtectionsData Protections {
      get {
        if (this.__Protections == null) this.__Protections = new SurfaceObjectProtectionsData();
        return this.__Protections;
      }
      set {
        this.__Protections = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData AllowableActions {
      get {
        if (this.__AllowableActions == null) this.__AllowableActions = new Nortenia.CyvoBex.Data.Common.V1.AllowableActionsData();
        return this.__AllowableActions;
      }
      set {
        this.__AllowableActions = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.VisibilityData Visibility {
      get {
        if (this.__Visibility == null) this.__Visibility = new Nortenia.CyvoBex.Data.Common.V1.VisibilityData();
        return this.__Visibility;
      }
      set {
        this.__Visibility = value;
      }
    }

    /// <summary>
    /// Returns the stored wrapper, creating it first if needed, so SurfaceObjects.Add works on a
    /// new SurfaceData without any setup.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public SurfaceObjects SurfaceObjects {
      get {
        if (this.__SurfaceObjects == null) this.__SurfaceObjects = new SurfaceObjects();
        return this.__SurfaceObjects;
      }
      set {
        this.__SurfaceObjects = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public LayoutData SurfaceObjectLayout {
      get {
        if (this.__SurfaceObjectLayout == null) this.__SurfaceObjectLayout = new LayoutData();
        return this.__SurfaceObjectLayout;
      }
      set {
        this.__SurfaceObjectLayout = value;
      }
    }

    /// <summary>
    /// Each participant getter creates its own IdentityData, so the owning and controlling
    /// participants never share an instance by default.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.IdentityData OwningParticipant {
      get {
        if (this.__OwningParticipant == null) this.__OwningParticipant = new Nortenia.CyvoBex.Data.Common.V1.IdentityData();
        return this.__OwningParticipant;
      }
      set {
        this.__OwningParticipant = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.IdentityData ControllingParticipant {
      get {
        if (this.__ControllingParticipant == null) this.__ControllingParticipant = new Nortenia.CyvoBex.Data.Common.V1.IdentityData();
        return this.__ControllingParticipant;
      }
      set {
        this.__ControllingParticipant = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public string BackgroundDrawing {
      get {
        return this.__BackgroundDrawing;
      }
      set {
        this.__BackgroundDrawing = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public string SurfaceDrawing {
      get {
        return this.__SurfaceDrawing;
      }
      set {
        this.__SurfaceDrawing = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public string ForegroundDrawing {
      get {
        return this.__ForegroundDrawing;
      }
      set {
        this.__ForegroundDrawing = value;
      }
    }

    /// <summary>
    /// Same create-on-read rule. Items added through the returned wrapper serialize as
    /// AttachedProperty elements.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public Layers Layers {
      get {
        if (this.__Layers == null) this.__Layers = new Layers();
        return this.__Layers;
      }
      set {
        this.__Layers = value;
      }
    }
  
    /// <summary>
    /// Runs before XmlSerializer fills in values while reading, so these defaults remain whenever
    /// the input lacks the matching attribute.
    /// </summary>
    public SurfaceData() {
      this.Id = string.Empty;
      // Goes through the property rather than the field, so __RevisionSpecified becomes true and
      // Revision="0" is written even for an untouched object.
      this.Revision = 0;
      this.SnapToGrid = string.Empty;
    }
  }

  /// <summary>
  /// List wrapper that does not implement IEnumerable, so XmlSerializer handles it as an ordinary
  /// class through its field. Its public GetEnumerator still lets C# foreach iterate it. Every
  /// member forwards to the lazily created SurfaceObjectCollection.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="SurfaceObjects", Namespace="http://xml.nortenia.com/Surface/v1")]
  [System.SerializableAttribute()]
  public class SurfaceObjects {

    /// <summary>
    /// Mapped as an unwrapped list: each item becomes a SurfaceObject element directly under
    /// SurfaceObjects, with no extra element around the list.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(SurfaceObjectData), ElementName="SurfaceObject", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public SurfaceObjectDataCollection __SurfaceObjectCollection;
  
    /// <summary>
    /// DispId -4 is the COM enumerator identifier, so COM clients can enumerate the items. In C#,
    /// foreach binds to this method by its name and signature.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    public System.Collections.IEnumerator GetEnumerator() {
      return SurfaceObjectCollection.GetEnumerator();
    }

    /// <summary>
    /// Returns whatever the inner collection's Add returns, unchanged.
    /// </summary>
    public SurfaceObjectData Add(SurfaceObjectData obj) {
      return SurfaceObjectCollection.Add(obj);
    }

    /// <summary>
    /// Read-only indexer that forwards to the inner collection, so a bad index is handled by that
    /// collection.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public SurfaceObjectData this[int index] {
      get {
        return SurfaceObjectCollection[index];
      }
    }

    /// <summary>
    /// On a wrapper whose list was never set, reading Count creates an empty list and returns 0
    /// rather than failing on a null reference.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public int Count {
      get {
        return SurfaceObjectCollection.Count;
      }
    }

    public void Clear() {
      SurfaceObjectCollection.Clear();
    }

    /// <summary>
    /// Removes by position and returns the removed item. The item is fetched first because the
    /// inner collection is then asked to remove it by value.
    /// </summary>
    public SurfaceObjectData Remove(int index) {
      SurfaceObjectData value = SurfaceObjectCollection[index];
      SurfaceObjectCollection.Remove(value);
      return value;
    }

    /// <summary>
    /// The parameter is typed object, so the inner collection's Remove decides what happens with an
    /// item of another type.
    /// </summary>
    public void Remove(object obj) {
      SurfaceObjectCollection.Remove(obj);
    }

    /// <summary>
    /// Every member above goes through this accessor. Setting it to null does not break them,
    /// because the next read recreates an empty collection.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public SurfaceObjectDataCollection SurfaceObjectCollection {
      get {
        if (this.__SurfaceObjectCollection == null) this.__SurfaceObjectCollection = new SurfaceObjectDataCollection();
        return this.__SurfaceObjectCollection;
      }
      set {
        this.__SurfaceObjectCollection = value;
      }
    }
  }

  /// <summary>
  /// Same wrapper shape as SurfaceObjects, but over AttachedPropertyData from Common.V1. Each item
  /// is written as an AttachedProperty element in the Surface/v1 namespace directly inside Layers.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="Layers", Namespace="http://xml.nortenia.com/Surface/v1")]
  [System.SerializableAttribute()]
  public class Layers {

    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.AttachedPropertyData), ElementName="AttachedProperty", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public AttachedPropertyDataCollection __AttachedPropertyCollection;
  
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    public System.Collections.IEnumerator GetEnumerator() {
      return AttachedPropertyCollection.GetEnumerator();
    }

    public Nortenia.CyvoBex.Data.Common.V1.AttachedPropertyData Add(Nortenia.CyvoBex.Data.Common.V1.AttachedPropertyData obj) {
      return AttachedPropertyCollection.Add(obj);
    }

    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.AttachedPropertyData this[int index] {
      get {
        return AttachedPropertyCollection[index];
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public int Count {
      get {
        return AttachedPropertyCollection.Count;
      }
    }

    public void Clear() {
      AttachedPropertyCollection.Clear();
    }

    /// <summary>
    /// As in SurfaceObjects, the item is read by index, removed by value and then returned.
    /// </summary>
    public Nortenia.CyvoBex.Data.Common.V1.AttachedPropertyData Remove(int index) {
      Nortenia.CyvoBex.Data.Common.V1.AttachedPropertyData value = AttachedPropertyCollection[index];
      AttachedPropertyCollection.Remove(value);
      return value;
    }

    public void Remove(object obj) {
      AttachedPropertyCollection.Remove(obj);
    }

    /// <summary>
    /// Created on first read, which also happens indirectly through Add, Count, Clear, Remove and
    /// GetEnumerator.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public AttachedPropertyDataCollection AttachedPropertyCollection {
      get {
        if (this.__AttachedPropertyCollection == null) this.__AttachedPropertyCollection = new AttachedPropertyDataCollection();
        return this.__AttachedPropertyCollection;
      }
      set {
        this.__AttachedPropertyCollection = value;
      }
    }
  }

  /// <summary>
  /// Layout description holding a Name attribute and a single optional FlowLayout child element.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="LayoutData", Namespace="http://xml.nortenia.com/Surface/v1")]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.SerializableAttribute()]
  public class LayoutData {

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string __Name;

    /// <summary>
    /// Once this field is set, its FlowLayoutData starts with all three Specified flags true, so
    /// all three integer attributes are written.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type=typeof(FlowLayoutData), ElementName="FlowLayout", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public FlowLayoutData __FlowLayout;

    [System.Xml.Serialization.XmlIgnore()]
    public string Name {
      get {
        return this.__Name;
      }
      set {
        this.__Name = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public FlowLayoutData FlowLayout {
      get {
        if (this.__FlowLayout == null) this.__FlowLayout = new FlowLayoutData();
        return this.__FlowLayout;
      }
      set {
        this.__FlowLayout = value;
      }
    }
  
    /// <summary>
    /// Name starts as an empty string, so a LayoutData writes Name="" unless the name is set to
    /// null.
    /// </summary>
    public LayoutData() {
      this.Name = string.Empty;
    }
  }

  /// <summary>
  /// Three integer attributes, each with its own Specified flag, plus two Common.V1 child elements:
  /// padding and a point.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="FlowLayoutData", Namespace="http://xml.nortenia.com/Surface/v1")]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.SerializableAttribute()]
  public class FlowLayoutData {

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="RowPadding", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "int", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public int __RowPadding;

    /// <summary>
    /// Same Specified convention as Revision. The flag is not written itself and only decides
    /// whether the matching integer attribute appears.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.Boolean __RowPaddingSpecified;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ColumnPadding", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "int", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public int __ColumnPadding;

    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.Boolean __ColumnPaddingSpecified;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="CurrentRowHeight", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "int", Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public int __CurrentRowHeight;

    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.Boolean __CurrentRowHeightSpecified;

    /// <summary>
    /// Padding and NextLocation follow the create-on-read rule, so reading either one adds its
    /// element to the output.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.PaddingData), ElementName="PaddingInsideContainer", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.PaddingData __PaddingInsideContainer;

    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.PointData), ElementName="NextLocation", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.PointData __NextLocation;

    /// <summary>
    /// Each integer setter also sets its flag, so after any assignment the attribute is written
    /// even when the value is 0.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public int RowPadding {
      get {
        return this.__RowPadding;
      }
      set {
        this.__RowPadding = value;
        this.__RowPaddingSpecified = true;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public int ColumnPadding {
      get {
        return this.__ColumnPadding;
      }
      set {
        this.__ColumnPadding = value;
        this.__ColumnPaddingSpecified = true;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public int CurrentRowHeight {
      get {
        return this.__CurrentRowHeight;
      }
      set {
        this.__CurrentRowHeight = value;
        this.__CurrentRowHeightSpecified = true;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.PaddingData PaddingInsideContainer {
      get {
        if (this.__PaddingInsideContainer == null) this.__PaddingInsideContainer = new Nortenia.CyvoBex.Data.Common.V1.PaddingData();
        return this.__PaddingInsideContainer;
      }
      set {
        this.__PaddingInsideContainer = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.PointData NextLocation {
      get {
        if (this.__NextLocation == null) this.__NextLocation = new Nortenia.CyvoBex.Data.Common.V1.PointData();
        return this.__NextLocation;
      }
      set {
        this.__NextLocation = value;
      }
    }
  
    /// <summary>
    /// Assigning zeros through the properties switches on all three flags. A default FlowLayoutData
    /// therefore writes RowPadding="0", ColumnPadding="0" and CurrentRowHeight="0".
    /// </summary>
    public FlowLayoutData() {
      this.RowPadding = 0;
      this.ColumnPadding = 0;
      this.CurrentRowHeight = 0;
    }
  }

  /// <summary>
  /// Background settings: an enum Layout attribute and an optional ContentRef child from Common.V1.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="BackgroundData", Namespace="http://xml.nortenia.com/Surface/v1")]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.SerializableAttribute()]
  public class BackgroundData {

    /// <summary>
    /// The serializer writes the enum as its text form of the enum member, not as the number.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Layout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public BackgroundLayoutEnum __Layout;

    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public System.Boolean __LayoutSpecified;

    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Nortenia.CyvoBex.Data.Common.V1.ContentRefData), ElementName="ContentRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.ContentRefData __ContentRef;

    /// <summary>
    /// The setter also marks the layout as specified, matching the integer properties in this
    /// document.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public BackgroundLayoutEnum Layout {
      get {
        return this.__Layout;
      }
      set {
        this.__Layout = value;
        this.__LayoutSpecified = true;
      }
    }

    /// <summary>
    /// Lazy like the other object getters, so reading ContentRef adds a ContentRef element to the
    /// output.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.ContentRefData ContentRef {
      get {
        if (this.__ContentRef == null) this.__ContentRef = new Nortenia.CyvoBex.Data.Common.V1.ContentRefData();
        return this.__ContentRef;
      }
      set {
        this.__ContentRef = value;
      }
    }
  
    /// <summary>
    /// Unlike the other constructors, this one sets the flag directly without assigning Layout.
    /// __Layout therefore keeps the default value of BackgroundLayoutEnum and is still written.
    /// </summary>
    public BackgroundData() {
      this.__LayoutSpecified = true;
    }
  }
}
