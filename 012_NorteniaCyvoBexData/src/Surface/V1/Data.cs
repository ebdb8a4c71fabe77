/*
 * Defines XML-serializable data for the Surface v1 schema: two settings blocks (object protections
 * and grid), message classes that add, remove, rename, re-background and update surfaces and the
 * objects on them, and a Tabletop root. The classes keep their XML state in public
 * double-underscore fields that XmlSerializer reads and writes directly, while the matching
 * XmlIgnore properties wrap those fields for ordinary code. A value-type field can have a
 * companion bool ending in "Specified", which the serializer checks to decide whether to write the
 * attribute; property setters set that flag, so values assigned in constructors are written out.
 * Element-typed properties create their object on first read, so callers never get null from them,
 * but a field that is never touched stays null and its element is left out. Constructors set
 * string ids to empty strings and settings to the defaults given in the property comments.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Nortenia.CyvoBex.Data.Surface.V1
{
	/// <summary>
	/// Description of the options about how to handle protection from modifications
	/// </summary>
	[Serializable]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceObjectProtectionsData")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class SurfaceObjectProtectionsData
	{
		/// <summary>
		/// The CanMove attribute is bound to this field, not to the property, because the property
		/// is XmlIgnore. XmlSerializer pairs this field with __CanMoveSpecified by the
		/// member-name-plus-"Specified" convention.
		/// </summary>
		[XmlAttribute(AttributeName="CanMove", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanMove;
		
		/// <summary>
		/// When this is false the serializer leaves the CanMove attribute out. When it reads a
		/// document that contains CanMove, it sets this to true. The CanMove setter also sets it,
		/// so any value assigned through the property appears in the output.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanMoveSpecified;
		
		/// <summary>
		/// Bound to the CanChangeState attribute and paired with __CanChangeStateSpecified in the
		/// same way as __CanMove.
		/// </summary>
		[XmlAttribute(AttributeName="CanChangeState", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanChangeState;
		
		/// <summary>
		/// Controls whether CanChangeState is written. The CanChangeState setter sets it to true.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanChangeStateSpecified;
		
		/// <summary>
		/// Bound to the CanResize attribute and paired with __CanResizeSpecified.
		/// </summary>
		[XmlAttribute(AttributeName="CanResize", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanResize;
		
		/// <summary>
		/// Controls whether CanResize is written. It is set to true by the setter and by the
		/// serializer when the attribute is read.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanResizeSpecified;
		
		/// <summary>
		/// Bound to the CanStack attribute and paired with __CanStackSpecified.
		/// </summary>
		[XmlAttribute(AttributeName="CanStack", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanStack;
		
		/// <summary>
		/// Controls whether CanStack is written. The CanStack setter sets it to true.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanStackSpecified;
		
		/// <summary>
		/// Bound to the CanRotate attribute and paired with __CanRotateSpecified.
		/// </summary>
		[XmlAttribute(AttributeName="CanRotate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanRotate;
		
		/// <summary>
		/// Controls whether CanRotate is written. The CanRotate setter sets it to true.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CanRotateSpecified;
		
		/// <summary>
		/// Bound to the MaintainAspectRatio attribute and paired with
		/// __MaintainAspectRatioSpecified.
		/// </summary>
		[XmlAttribute(AttributeName="MaintainAspectRatio", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __MaintainAspectRatio;
		
		/// <summary>
		/// Controls whether MaintainAspectRatio is written. The MaintainAspectRatio setter sets it
		/// to true.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __MaintainAspectRatioSpecified;
		/// <summary>
		///
		///              Whether the player can move the object.
		///
		///              <p>
		///              Default = true
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool CanMove { get { return __CanMove; } set { __CanMove = value; __CanMoveSpecified = true; } }
		/// <summary>
		///
		///              Whether the player can change/toggle the state of the object.
		///
		///              <p>
		///              Default = true
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool CanChangeState { get { return __CanChangeState; } set { __CanChangeState = value; __CanChangeStateSpecified = true; } }
		/// <summary>
		///
		///              Whether the player can resize the object.
		///
		///              <p>
		///              Default = true
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool CanResize { get { return __CanResize; } set { __CanResize = value; __CanResizeSpecified = true; } }
		/// <summary>
		///
		///              Whether the player can stack other objects onto the target object.
		///
		///              <p>
		///              Default = true
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool CanStack { get { return __CanStack; } set { __CanStack = value; __CanStackSpecified = true; } }
		/// <summary>
		///
		///              Whether the player can rotate the object.
		///
		///              <p>
		///              Default = true
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool CanRotate { get { return __CanRotate; } set { __CanRotate = value; __CanRotateSpecified = true; } }
		/// <summary>
		///
		///              Whether the aspect ratio of the object is maintained.
		///
		///              <p>
		///              Default = true
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool MaintainAspectRatio { get { return __MaintainAspectRatio; } set { __MaintainAspectRatio = value; __MaintainAspectRatioSpecified = true; } }
		/// <summary>
		/// XmlSerializer calls this parameterless constructor before it applies the attributes it
		/// finds. So an input that lacks, say, CanRotate still ends up with CanRotate true and
		/// marked specified.
		/// </summary>
		public SurfaceObjectProtectionsData()
		{
			// Each flag is assigned through its property so that its Specified field also becomes
			// true. A new instance therefore serializes all six attributes as "true". Writing the
			// backing fields directly would leave the Specified flags false, and those attributes
			// would be dropped from the output.
			CanMove = true;
			CanChangeState = true;
			CanResize = true;
			CanStack = true;
			CanRotate = true;
			MaintainAspectRatio = true;
		}
	}

	/// <summary>
	/// Describes the visibility of a grid on a Surface
	/// </summary>
	[Serializable]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="GridData")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GridData
	{
		/// <summary>
		/// Bound to the IsVisible attribute. The serializer writes it only while
		/// __IsVisibleSpecified is true.
		/// </summary>
		[XmlAttribute(AttributeName="IsVisible", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __IsVisible;
		
		/// <summary>
		/// Unlike the other flags in this class, the constructor sets this directly rather than
		/// through the IsVisible setter.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __IsVisibleSpecified;
		
		/// <summary>
		/// Bound to the CellSize attribute, which is read and written as an XML int.
		/// </summary>
		[XmlAttribute(AttributeName="CellSize", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __CellSize;
		
		/// <summary>
		/// Controls whether CellSize is written. It is set by the CellSize setter.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CellSizeSpecified;
		
		/// <summary>
		/// Bound to the OffsetX attribute. A value of 0 is still written while __OffsetXSpecified
		/// is true.
		/// </summary>
		[XmlAttribute(AttributeName="OffsetX", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __OffsetX;
		
		/// <summary>
		/// Controls whether OffsetX is written. It is set by the OffsetX setter.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __OffsetXSpecified;
		
		/// <summary>
		/// Bound to the OffsetY attribute. It follows the same Specified rule as OffsetX.
		/// </summary>
		[XmlAttribute(AttributeName="OffsetY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __OffsetY;
		
		/// <summary>
		/// Controls whether OffsetY is written. It is set by the OffsetY setter.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __OffsetYSpecified;
		
		/// <summary>
		/// This string attribute has no Specified companion. XmlSerializer omits a null string
		/// attribute, so setting LineColor to null is the way to leave it out of the output.
		/// </summary>
		[XmlAttribute(AttributeName="LineColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __LineColor;
		
		/// <summary>
		/// Bound to the LineThickness attribute and paired with __LineThicknessSpecified.
		/// </summary>
		[XmlAttribute(AttributeName="LineThickness", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __LineThickness;
		
		/// <summary>
		/// Controls whether LineThickness is written. It is set by the LineThickness setter.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __LineThicknessSpecified;
		
		/// <summary>
		/// This is a plain string with no Specified companion, and nothing in this class limits it
		/// to the two shapes named in the property comment; any string, or null to omit the
		/// attribute, is accepted.
		/// </summary>
		[XmlAttribute(AttributeName="CellShape", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __CellShape;
		
		/// <summary>
		/// Bound to the CellSizeInWorldUnits attribute. According to its property comment, this
		/// value is independent of CellSize.
		/// </summary>
		[XmlAttribute(AttributeName="CellSizeInWorldUnits", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="int", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __CellSizeInWorldUnits;
		
		/// <summary>
		/// Controls whether CellSizeInWorldUnits is written. It is set by the CellSizeInWorldUnits
		/// setter.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __CellSizeInWorldUnitsSpecified;
		/// <summary>
		///
		///              Whether the grid should be visible
		///
		///              <p>
		///              Default = false
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool IsVisible { get { return __IsVisible; } set { __IsVisible = value; __IsVisibleSpecified = true; } }
		/// <summary>
		///
		///              The size of grid in pixels.
		///
		///              <p>
		///              Default = 50
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public int CellSize { get { return __CellSize; } set { __CellSize = value; __CellSizeSpecified = true; } }
		/// <summary>
		///
		///              The offset of grid in pixels in the x direction
		///
		///              <p>
		///              Default = 0
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public int OffsetX { get { return __OffsetX; } set { __OffsetX = value; __OffsetXSpecified = true; } }
		/// <summary>
		///
		///              The offset of grid in pixels in the y direction
		///
		///              <p>
		///              Default = 0
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public int OffsetY { get { return __OffsetY; } set { __OffsetY = value; __OffsetYSpecified = true; } }
		/// <summary>
		///
		///              The colour of grid lines.
		///
		///              <p>
		///              Default = "black"
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public string LineColor { get { return __LineColor; } set { __LineColor = value; } }
		/// <summary>
		///
		///              The thickness of grid lines in pixels.
		///
		///              <p>
		///              Default = 1
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public int LineThickness { get { return __LineThickness; } set { __LineThickness = value; __LineThicknessSpecified = true; } }
		/// <summary>
		///
		///              The shape of grid cells. Either 'Square' or 'Hex'
		///
		///              <p>
		///              Default = "Square"
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public string CellShape { get { return __CellShape; } set { __CellShape = value; } }
		/// <summary>
		///
		///              The size of a grid cell in world units. This parameter is not relative to
		///              surface size.
		///
		///              <p>
		///              Default = 5
		///              </p>
		///
		///            </summary>			
		[XmlIgnore] public int CellSizeInWorldUnits { get { return __CellSizeInWorldUnits; } set { __CellSizeInWorldUnits = value; __CellSizeInWorldUnitsSpecified = true; } }
		/// <summary>
		/// A new GridData serializes as IsVisible="false" CellSize="50" OffsetX="0" OffsetY="0"
		/// LineColor="black" LineThickness="1" CellShape="Square" CellSizeInWorldUnits="5". Every
		/// value except IsVisible comes from a setter call below.
		/// </summary>
		public GridData()
		{
			// Only the flag is set here, so __IsVisible keeps the bool default false but is still
			// emitted. The effect is the same as assigning IsVisible = false.
			this.__IsVisibleSpecified = true;
			CellSize = 50;
			OffsetX = 0;
			OffsetY = 0;
			LineColor = "black";
			LineThickness = 1;
			CellShape = "Square";
			CellSizeInWorldUnits = 5;
		}
	}
	#region SurfaceAddedMessage

	/// <summary>
	///
	///            Adds a new Surface to scene.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceAddedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceAddedMessage")]
	public class SurfaceAddedMessage
	{
		/// <summary>
		/// Because IsNullable is false, a null __Surface means no Surface element is written at
		/// all, rather than one marked xsi:nil.
		/// </summary>
		[XmlElement(Type=typeof(SurfaceData), ElementName="Surface", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SurfaceData __Surface;
		/// <summary>
		/// The getter builds a default SurfaceData on first read and stores it. Even reading
		/// Surface before serializing is therefore enough to make the element appear. After
		/// deserializing a message without the element, the getter supplies a fresh empty one.
		/// </summary>
		[XmlIgnore] public SurfaceData Surface { get { if (__Surface == null) __Surface = new SurfaceData(); return __Surface; } set { __Surface = value; } }
		/// <summary>
		/// No defaults are set here, so __Surface stays null until the property is read or
		/// assigned.
		/// </summary>
		public SurfaceAddedMessage()
		{
		}
	}
	#endregion

	#region SurfaceBackgroundChangedMessage

	/// <summary>
	///
	///            Changes the background of a Surface.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceBackgroundChangedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceBackgroundChangedMessage")]
	public class SurfaceBackgroundChangedMessage
	{

		/// <summary>
		/// A string attribute with no Specified flag: it is written when non-null and omitted when
		/// null.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		/// <summary>
		/// The background is nested as a qualified element in the Surface namespace. When the field
		/// is null, the element is omitted.
		/// </summary>
		[XmlElement(Type=typeof(BackgroundData), ElementName="NewBackground", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public BackgroundData __NewBackground;
		/// <summary>
		///
		///              The unique id of surface to change.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		/// Reading NewBackground creates and keeps a default BackgroundData when none is set. From
		/// then on, the element is serialized.
		/// </summary>
		[XmlIgnore] public BackgroundData NewBackground { get { if (__NewBackground == null) __NewBackground = new BackgroundData(); return __NewBackground; } set { __NewBackground = value; } }
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses when reading.
		/// </summary>
		public SurfaceBackgroundChangedMessage()
		{
			// Starting from an empty string means SurfaceId="" is written even if no id is
			// assigned. An input lacking the attribute yields "" rather than null.
			SurfaceId = string.Empty;
		}
	}
	#endregion

	#region SurfaceRemovedMessage

	/// <summary>
	///
	///            Removes a Surface from scene.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceRemovedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceRemovedMessage")]
	public class SurfaceRemovedMessage
	{

		/// <summary>
		/// The only data in the remove message: the id of the target surface, carried as an
		/// attribute.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		/// <summary>
		///
		///              The Id of Surface to remove.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses when reading.
		/// </summary>
		public SurfaceRemovedMessage()
		{
			// The empty default keeps SurfaceId non-null on a new or deserialized message, so the
			// attribute is always written.
			SurfaceId = string.Empty;
		}
	}
	#endregion

	#region SurfaceRenamedMessage

	/// <summary>
	///
	///            Changes the name of a Surface.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceRenamedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceRenamedMessage")]
	public class SurfaceRenamedMessage
	{

		/// <summary>
		/// Identifies the surface whose name changes.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		
		/// <summary>
		/// Carries the replacement name as an attribute of the message element.
		/// </summary>
		[XmlAttribute(AttributeName="NewName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __NewName;
		/// <summary>
		///
		///              The unique id of surface to change.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		/// A plain wrapper: unlike the element-typed properties, it creates nothing and does no
		/// checking.
		/// </summary>
		[XmlIgnore] public string NewName { get { return __NewName; } set { __NewName = value; } }
		/// <summary>
		/// Both strings start empty, so both attributes are written even if only one is assigned.
		/// </summary>
		public SurfaceRenamedMessage()
		{
			// An empty SurfaceId is serialized as SurfaceId="".
			SurfaceId = string.Empty;
			// An empty NewName is serialized as NewName="".
			NewName = string.Empty;
		}
	}
	#endregion

	#region SurfaceObjectAddedMessage

	/// <summary>
	///
	///            Adds an object to a Surface.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceObjectAddedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceObjectAddedMessage")]
	public class SurfaceObjectAddedMessage
	{

		/// <summary>
		/// Identifies the surface that receives the object.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		
		/// <summary>
		/// Visibility travels as a message attribute next to SurfaceId, not inside the
		/// SurfaceObject element.
		/// </summary>
		[XmlAttribute(AttributeName="IsVisible", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __IsVisible;
		
		/// <summary>
		/// This flag is true from construction because the constructor assigns IsVisible through
		/// its setter.
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __IsVisibleSpecified;
		/// <summary>
		/// The object to add, written as a SurfaceObject element. It is omitted while the field is
		/// null.
		/// </summary>
		[XmlElement(Type=typeof(SurfaceObjectData), ElementName="SurfaceObject", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SurfaceObjectData __SurfaceObject;
		/// <summary>
		/// The position uses the common PointData type but is written as a Location element
		/// qualified in the Surface namespace.
		/// </summary>
		[XmlElement(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.PointData), ElementName="Location", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Nortenia.CyvoBex.Data.Common.V1.PointData __Location;
		/// <summary>
		///
		///              The unique id of the surface to change.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		///
		///              Whether the object should be visible.
		///
		///              <p>
		///              Default = true
		///              </p>
		///
		///            </summary>
		[XmlIgnore] public bool IsVisible { get { return __IsVisible; } set { __IsVisible = value; __IsVisibleSpecified = true; } }
		/// <summary>
		/// The getter creates a default SurfaceObjectData on first read and keeps it, so the
		/// element then appears in the output.
		/// </summary>
		[XmlIgnore] public SurfaceObjectData SurfaceObject { get { if (__SurfaceObject == null) __SurfaceObject = new SurfaceObjectData(); return __SurfaceObject; } set { __SurfaceObject = value; } }
		/// <summary>
		/// The getter creates a default PointData on first read. Until then, a null __Location
		/// leaves the Location element out.
		/// </summary>
		[XmlIgnore] public Nortenia.CyvoBex.Data.Common.V1.PointData Location { get { if (__Location == null) __Location = new Nortenia.CyvoBex.Data.Common.V1.PointData(); return __Location; } set { __Location = value; } }
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses when reading.
		/// </summary>
		public SurfaceObjectAddedMessage()
		{
			// The empty default makes SurfaceId="" appear even if no id is assigned.
			SurfaceId = string.Empty;
			// The setter also marks IsVisible as specified, so a new message serializes
			// IsVisible="true".
			IsVisible = true;
		}
	}
	#endregion

	#region SurfaceObjectRemovedMessage

	/// <summary>
	///
	///            Removes an object from a Surface.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceObjectRemovedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceObjectRemovedMessage")]
	public class SurfaceObjectRemovedMessage
	{

		/// <summary>
		/// Identifies the surface that holds the object.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		
		/// <summary>
		/// Identifies the object to remove within that surface.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceObjectId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceObjectId;
		/// <summary>
		///
		///              The Id of the surface to change.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		///
		///              The id of the object to modify.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceObjectId { get { return __SurfaceObjectId; } set { __SurfaceObjectId = value; } }
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses when reading.
		/// </summary>
		public SurfaceObjectRemovedMessage()
		{
			// Both ids start empty, so both attributes are written as "" when left unassigned.
			SurfaceId = string.Empty;
			// SurfaceObjectId="" is written if the caller never sets an object id.
			SurfaceObjectId = string.Empty;
		}
	}
	#endregion

	#region SurfaceObjectMovedMessage

	/// <summary>
	///
	///            Moves an object between two locations on a Surface.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceObjectMovedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceObjectMovedMessage")]
	public class SurfaceObjectMovedMessage
	{

		/// <summary>
		/// Identifies the surface on which the move happens.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		
		/// <summary>
		/// Identifies the object being moved.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceObjectId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceObjectId;
		/// <summary>
		/// The starting point, written as a From element. It is omitted while null.
		/// </summary>
		[XmlElement(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.PointData), ElementName="From", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Nortenia.CyvoBex.Data.Common.V1.PointData __From;
		/// <summary>
		/// The destination point, written as a To element. It is omitted while null.
		/// </summary>
		[XmlElement(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.PointData), ElementName="To", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Nortenia.CyvoBex.Data.Common.V1.PointData __To;
		/// <summary>
		///
		///              The Id of the surface to change.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		///
		///              The id of the object to modify.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceObjectId { get { return __SurfaceObjectId; } set { __SurfaceObjectId = value; } }
		/// <summary>
		/// Each point is created independently on first read. If only To is ever read or set, the
		/// message carries To but no From element.
		/// </summary>
		[XmlIgnore] public Nortenia.CyvoBex.Data.Common.V1.PointData From { get { if (__From == null) __From = new Nortenia.CyvoBex.Data.Common.V1.PointData(); return __From; } set { __From = value; } }
		/// <summary>
		/// Reading To builds a default PointData and stores it, after which the To element is
		/// always serialized.
		/// </summary>
		[XmlIgnore] public Nortenia.CyvoBex.Data.Common.V1.PointData To { get { if (__To == null) __To = new Nortenia.CyvoBex.Data.Common.V1.PointData(); return __To; } set { __To = value; } }
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses when reading.
		/// </summary>
		public SurfaceObjectMovedMessage()
		{
			// Both ids default to empty strings, so their attributes are always written.
			SurfaceId = string.Empty;
			// SurfaceObjectId="" is written if the caller never sets an object id.
			SurfaceObjectId = string.Empty;
		}
	}
	#endregion

	#region SurfaceObjectChangedMessage

	/// <summary>
	///
	///            Replaces an object on a Surface.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceObjectChangedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceObjectChangedMessage")]
	public class SurfaceObjectChangedMessage
	{

		/// <summary>
		/// Identifies the surface that holds the object being replaced.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		
		/// <summary>
		/// Identifies the object that the UpdatedObject element replaces.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceObjectId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceObjectId;
		/// <summary>
		/// Holds a full SurfaceObjectData. SurfaceObjectUpdatedMessage uses the same element name,
		/// UpdatedObject, but with the ObjectChangeData type.
		/// </summary>
		[XmlElement(Type=typeof(SurfaceObjectData), ElementName="UpdatedObject", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SurfaceObjectData __UpdatedObject;
		/// <summary>
		///
		///              The Id of the surface to change.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		///
		///              The id of the object to modify.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceObjectId { get { return __SurfaceObjectId; } set { __SurfaceObjectId = value; } }
		/// <summary>
		/// The getter creates a default SurfaceObjectData on first read and keeps it, so the
		/// element then appears in the output.
		/// </summary>
		[XmlIgnore] public SurfaceObjectData UpdatedObject { get { if (__UpdatedObject == null) __UpdatedObject = new SurfaceObjectData(); return __UpdatedObject; } set { __UpdatedObject = value; } }
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses when reading.
		/// </summary>
		public SurfaceObjectChangedMessage()
		{
			// Both ids start empty, so both attributes are written even if unassigned.
			SurfaceId = string.Empty;
			// SurfaceObjectId="" is written if the caller never sets an object id.
			SurfaceObjectId = string.Empty;
		}
	}
	#endregion

	#region SurfaceObjectUpdatedMessage

	/// <summary>
	///
	///            Changes an object on a Surface by applying a changeset to it.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceObjectUpdatedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceObjectUpdatedMessage")]
	public class SurfaceObjectUpdatedMessage
	{

		/// <summary>
		/// Identifies the surface whose object receives the changeset.
		/// </summary>
		[XmlAttribute(AttributeName="SurfaceId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SurfaceId;
		/// <summary>
		/// Holds a common ObjectChangeData rather than a SurfaceObjectData, and is written as
		/// UpdatedObject in the Surface namespace.
		/// </summary>
		[XmlElement(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData), ElementName="UpdatedObject", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData __UpdatedObject;
		/// <summary>
		///
		///              The unique id of surface to change.
		///
		///            </summary>
		[XmlIgnore] public string SurfaceId { get { return __SurfaceId; } set { __SurfaceId = value; } }
		/// <summary>
		/// The getter creates a default ObjectChangeData on first read and keeps it, so the element
		/// then appears in the output.
		/// </summary>
		[XmlIgnore] public Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData UpdatedObject { get { if (__UpdatedObject == null) __UpdatedObject = new Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData(); return __UpdatedObject; } set { __UpdatedObject = value; } }
		/// <summary>
		/// The parameterless constructor is the one XmlSerializer uses when reading.
		/// </summary>
		public SurfaceObjectUpdatedMessage()
		{
			// SurfaceId starts empty, so SurfaceId="" is written if no id is set.
			SurfaceId = string.Empty;
		}
	}
	#endregion

	#region SurfaceUpdatedMessage

	/// <summary>
	///
	///            Changes a Surface by applying a changeset to it.
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="SurfaceUpdatedMessage", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	[XmlType(Namespace="http://xml.nortenia.com/Surface/v1", TypeName="SurfaceUpdatedMessage")]
	public class SurfaceUpdatedMessage
	{
		/// <summary>
		/// This message has no id attribute; the only thing it carries is this changeset element.
		/// </summary>
		[XmlElement(Type=typeof(Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData), ElementName="UpdatedObject", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.nortenia.com/Surface/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData __UpdatedObject;
		/// <summary>
		/// The getter creates a default ObjectChangeData on first read. A message whose property is
		/// never touched serializes with no child element.
		/// </summary>
		[XmlIgnore] public Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData UpdatedObject { get { if (__UpdatedObject == null) __UpdatedObject = new Nortenia.CyvoBex.Data.Common.V1.ObjectChangeData(); return __UpdatedObject; } set { __UpdatedObject = value; } }
		/// <summary>
		/// No defaults are set here; __UpdatedObject stays null until the property is read or
		/// assigned.
		/// </summary>
		public SurfaceUpdatedMessage()
		{
		}
	}
	#endregion
	#region Tabletop

	/// <summary>
	///
	///            Represents the base (zero) coordinate system
	///
	///          </summary>
	[Serializable]
	[XmlRoot(ElementName="Tabletop", Namespace="http://xml.nortenia.com/Surface/v1", IsNullable=false)]
	public class Tabletop : SurfaceData
	{
		/// <summary>
		/// Tabletop adds no members to SurfaceData. Its only difference is its own XmlRoot, so a
		/// Tabletop serialized as the document root is written as a Tabletop element in the Surface
		/// namespace.
		/// </summary>
		public Tabletop()
		{
		}
	}
	#endregion
}
