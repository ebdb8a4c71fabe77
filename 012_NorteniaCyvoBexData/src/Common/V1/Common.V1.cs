/*
 * Defines the XML data shapes this program shares: participants and their privileges, image
 * tables, color schemes, key/value pairs, visibility and allowed-action rules, and sharing
 * metadata built from selection rules. Each class keeps its serialized state in public fields
 * prefixed with two underscores, which carry the XmlSerializer mapping. XmlIgnore properties wrap
 * those fields so each value is mapped only once. The list classes wrap a typed collection and
 * forward Add, indexing, Count, Clear and Remove to it. Child objects and collections are created
 * on first read, and each bool or enum value has a Specified flag that decides whether its
 * attribute is written.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="PrivilegeList", Namespace="http://xml.vtt.example/Common/v1", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="PrivilegeList", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class PrivilegeList
	{
		/// <summary>
		/// Each string here is written as its own Privilege element directly inside the list's
		/// element, with no wrapper element between them; a null or empty collection writes no
		/// children. Code should reach it through the PrivilegeCollection property, which creates
		/// it when this field is null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="Privilege", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public PrivilegeCollection __PrivilegeCollection;

		/// <summary>
		/// DispId -4 is the standard COM id for a new enumerator, so COM clients can walk the list
		/// with for-each. Going through the lazy property means a list never filled yields an empty
		/// sequence instead of failing.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ((System.Collections.IEnumerator)(this.PrivilegeCollection.GetEnumerator()));
		}

		/// <summary>
		/// Forwards to the typed collection's Add and returns what that call returns; this method
		/// itself checks nothing for null or duplicates.
		/// </summary>
		public string Add(string obj)
		{
			return this.PrivilegeCollection.Add(obj);
		}

		/// <summary>
		/// Read-only, so a caller changes entries only through Add, Remove, Clear or the collection
		/// itself; an index out of range fails in the collection's own indexer.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string this[int index]
		{
			get
			{
				return ((string)(this.PrivilegeCollection[index]));
			}
		}

		/// <summary>
		/// Reads through the lazy property, so a fresh instance reports 0 instead of throwing, at
		/// the cost of creating the empty collection.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int Count
		{
			get
			{
				return this.PrivilegeCollection.Count;
			}
		}

		public void Clear()
		{
			this.PrivilegeCollection.Clear();
		}

		public string Remove(int index)
		{
			// Looks the item up by position first, then removes it by value through the
			// collection's Remove, and returns the item it looked up.
			string val = ((string)(this.PrivilegeCollection[index]));
			this.PrivilegeCollection.Remove(val);
			return val;
		}

		/// <summary>
		/// The cast to ArrayList binds the call to ArrayList.Remove(object), so this overload
		/// accepts any object, not only a string.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)(this.PrivilegeCollection)).Remove(obj);
		}

		/// <summary>
		/// Every forwarding member above depends on this getter to supply a non-null collection.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public PrivilegeCollection PrivilegeCollection
		{
			get
			{
				// The setter can store null again; the next read then replaces it with a new,
				// empty collection.
				if ((this.__PrivilegeCollection == null))
				{
					this.__PrivilegeCollection = new PrivilegeCollection();
				}
				return this.__PrivilegeCollection;
			}
			set
			{
				this.__PrivilegeCollection = value;
			}
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ParticipantData", Namespace="http://xml.vtt.example/Common/v1", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ParticipantData", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class ParticipantData
	{
		/// <summary>
		/// Written as an Id attribute when non-null; a null value leaves the attribute out of the
		/// output.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Id;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Name;

		/// <summary>
		/// The constructor does not set this field, so it stays null and the Version attribute is
		/// omitted until a value is assigned.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Version", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Version;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Role", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Role;

		/// <summary>
		/// XmlSerializer pairs this member with the bool member of the same name plus Specified and
		/// writes the attribute only while that flag is true.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="IsEventOrganizer", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __IsEventOrganizer;

		/// <summary>
		/// The constructor sets this to true, so IsEventOrganizer is written, false included,
		/// unless code clears the flag; XmlIgnore keeps the flag itself out of the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __IsEventOrganizerSpecified;

		/// <summary>
		/// Null until assigned or read through Portrait; once non-null it is written as a Portrait
		/// child element, so merely reading Portrait adds an empty element to the output.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(ImageData), ElementName="Portrait", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ImageData __Portrait;

		/// <summary>
		/// Written as a Privileges element whose strings appear inside it as Privilege children,
		/// following the mapping in PrivilegeList.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(PrivilegeList), ElementName="Privileges", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public PrivilegeList __Privileges;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Id
		{
			get
			{
				return this.__Id;
			}
			set
			{
				this.__Id = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Name
		{
			get
			{
				return this.__Name;
			}
			set
			{
				this.__Name = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Version
		{
			get
			{
				return this.__Version;
			}
			set
			{
				this.__Version = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Role
		{
			get
			{
				return this.__Role;
			}
			set
			{
				this.__Role = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsEventOrganizer
		{
			get
			{
				return this.__IsEventOrganizer;
			}
			// Setting the value through this property also raises the Specified flag; assigning
			// __IsEventOrganizer directly leaves the flag as it was.
			set
			{
				this.__IsEventOrganizer = value;
				this.__IsEventOrganizerSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ImageData Portrait
		{
			get
			{
				// This getter never returns null, so test __Portrait to learn whether a portrait
				// was ever supplied or read.
				if ((this.__Portrait == null))
				{
					this.__Portrait = new ImageData();
				}
				return this.__Portrait;
			}
			set
			{
				this.__Portrait = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public PrivilegeList Privileges
		{
			get
			{
				// Like Portrait, reading this creates an empty PrivilegeList that is then written
				// as an empty Privileges element.
				if ((this.__Privileges == null))
				{
					this.__Privileges = new PrivilegeList();
				}
				return this.__Privileges;
			}
			set
			{
				this.__Privileges = value;
			}
		}
		
		/// <summary>
		/// XmlSerializer runs this constructor before filling an object from XML, so a missing Id,
		/// Name or Role attribute reads back as an empty string rather than null.
		/// </summary>
		public ParticipantData()
		{
			// Empty strings make the Id, Name and Role attributes appear, empty, in output even
			// when never set.
			this.Id = string.Empty;
			this.Name = string.Empty;
			this.Role = string.Empty;
			// The flag is set directly instead of through IsEventOrganizer, so the value keeps its
			// default false yet is still written.
			this.__IsEventOrganizerSpecified = true;
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ParticipantList", Namespace="http://xml.vtt.example/Common/v1")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	public partial class ParticipantList
	{
		/// <summary>
		/// Each ParticipantData is written as a Participant element directly under this list's
		/// element, in collection order, and read back in document order.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(ParticipantData), ElementName="Participant", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ParticipantDataCollection __ParticipantCollection;

		/// <summary>
		/// Same COM enumeration id as the other list classes; enumeration yields ParticipantData
		/// objects from the lazily created collection.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ((System.Collections.IEnumerator)(this.ParticipantCollection.GetEnumerator()));
		}

		/// <summary>
		/// Returns the result of the collection's Add, so callers can chain on the participant they
		/// passed in.
		/// </summary>
		public ParticipantData Add(ParticipantData obj)
		{
			return this.ParticipantCollection.Add(obj);
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ParticipantData this[int index]
		{
			get
			{
				return ((ParticipantData)(this.ParticipantCollection[index]));
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int Count
		{
			get
			{
				return this.ParticipantCollection.Count;
			}
		}

		public void Clear()
		{
			this.ParticipantCollection.Clear();
		}

		/// <summary>
		/// The removed participant is returned unchanged, so a caller can keep it or add it back
		/// elsewhere.
		/// </summary>
		public ParticipantData Remove(int index)
		{
			ParticipantData val = ((ParticipantData)(this.ParticipantCollection[index]));
			this.ParticipantCollection.Remove(val);
			return val;
		}

		/// <summary>
		/// Accepts any object because the call binds to ArrayList.Remove(object) through the cast.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)(this.ParticipantCollection)).Remove(obj);
		}

		/// <summary>
		/// Creating the collection here lets Count, Clear and the indexer work on a ParticipantList
		/// that was never filled.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ParticipantDataCollection ParticipantCollection
		{
			get
			{
				if ((this.__ParticipantCollection == null))
				{
					this.__ParticipantCollection = new ParticipantDataCollection();
				}
				return this.__ParticipantCollection;
			}
			set
			{
				this.__ParticipantCollection = value;
			}
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ImageTableData", Namespace="http://xml.vtt.example/Common/v1", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ImageTableData", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class ImageTableData
	{
		/// <summary>
		/// Entries are flattened into repeated ImageTableEntry child elements; their order in the
		/// collection is the order written and the order restored on read.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(ImageTableEntry), ElementName="ImageTableEntry", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ImageTableEntryCollection __ImageTableEntryCollection;

		/// <summary>
		/// Enumerates ImageTableEntry objects through the lazily created collection.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ((System.Collections.IEnumerator)(this.ImageTableEntryCollection.GetEnumerator()));
		}

		public ImageTableEntry Add(ImageTableEntry obj)
		{
			return this.ImageTableEntryCollection.Add(obj);
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ImageTableEntry this[int index]
		{
			get
			{
				return ((ImageTableEntry)(this.ImageTableEntryCollection[index]));
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int Count
		{
			get
			{
				return this.ImageTableEntryCollection.Count;
			}
		}

		public void Clear()
		{
			this.ImageTableEntryCollection.Clear();
		}

		/// <summary>
		/// Reads the entry at the position, removes that same object by value and hands it back to
		/// the caller.
		/// </summary>
		public ImageTableEntry Remove(int index)
		{
			ImageTableEntry val = ((ImageTableEntry)(this.ImageTableEntryCollection[index]));
			this.ImageTableEntryCollection.Remove(val);
			return val;
		}

		public void Remove(object obj)
		{
			((System.Collections.ArrayList)(this.ImageTableEntryCollection)).Remove(obj);
		}

		/// <summary>
		/// An assigned null is replaced by a new empty collection on the next read.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ImageTableEntryCollection ImageTableEntryCollection
		{
			get
			{
				if ((this.__ImageTableEntryCollection == null))
				{
					this.__ImageTableEntryCollection = new ImageTableEntryCollection();
				}
				return this.__ImageTableEntryCollection;
			}
			set
			{
				this.__ImageTableEntryCollection = value;
			}
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ImageTableEntry", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class ImageTableEntry
	{
		/// <summary>
		/// No constructor initializes this field, so Name starts null and the attribute is omitted
		/// until set.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Name;

		/// <summary>
		/// No constructor raises the Specified flag here, so IsDefault is left out of output until
		/// the property is set or the attribute was present in XML that was read.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="IsDefault", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __IsDefault;

		/// <summary>
		/// XmlSerializer sets this to true when it reads an IsDefault attribute and checks it
		/// before writing one.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __IsDefaultSpecified;

		/// <summary>
		/// Written as an Image child element once non-null; the Image getter creates it on first
		/// read.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(ImageData), ElementName="Image", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ImageData __Image;

		/// <summary>
		/// Written as a Description child element only when non-null; it starts null because
		/// nothing initializes it.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Description", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Description;

		/// <summary>
		/// A plain string element, written only when non-null; this class does not read or check
		/// its content.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Selector", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Selector;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Name
		{
			get
			{
				return this.__Name;
			}
			set
			{
				this.__Name = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsDefault
		{
			get
			{
				return this.__IsDefault;
			}
			// Assigning through the property is what makes IsDefault appear in output, even when
			// the value is false.
			set
			{
				this.__IsDefault = value;
				this.__IsDefaultSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ImageData Image
		{
			get
			{
				// Reading Image on an entry that had none creates an empty ImageData, which is
				// then written as an empty Image element.
				if ((this.__Image == null))
				{
					this.__Image = new ImageData();
				}
				return this.__Image;
			}
			set
			{
				this.__Image = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Description
		{
			get
			{
				return this.__Description;
			}
			set
			{
				this.__Description = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Selector
		{
			get
			{
				return this.__Selector;
			}
			set
			{
				this.__Selector = value;
			}
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ColorSchemeData", Namespace="http://xml.vtt.example/Common/v1", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ColorSchemeData", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class ColorSchemeData
	{
		/// <summary>
		/// Stored and written as a plain string attribute; no color format is parsed or checked
		/// here.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ForegroundColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __ForegroundColor;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="BackgroundColor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __BackgroundColor;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string ForegroundColor
		{
			get
			{
				return this.__ForegroundColor;
			}
			set
			{
				this.__ForegroundColor = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string BackgroundColor
		{
			get
			{
				return this.__BackgroundColor;
			}
			set
			{
				this.__BackgroundColor = value;
			}
		}
		
		/// <summary>
		/// Both colors start as empty strings, so both attributes are written even when unset and
		/// read back as empty when absent.
		/// </summary>
		public ColorSchemeData()
		{
			this.ForegroundColor = string.Empty;
			this.BackgroundColor = string.Empty;
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="KeyValuePairData", Namespace="http://xml.vtt.example/Common/v1", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="KeyValuePairData", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class KeyValuePairData
	{
		/// <summary>
		/// A free-form string attribute; nothing in this class checks that keys are unique across
		/// pairs.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Key", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Key;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Value;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Key
		{
			get
			{
				return this.__Key;
			}
			set
			{
				this.__Key = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Value
		{
			get
			{
				return this.__Value;
			}
			set
			{
				this.__Value = value;
			}
		}
		
		/// <summary>
		/// Empty defaults mean a pair built by code or read from XML without Key or Value
		/// attributes holds empty strings, not null.
		/// </summary>
		public KeyValuePairData()
		{
			this.Key = string.Empty;
			this.Value = string.Empty;
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="VisibilityData", Namespace="http://xml.vtt.example/Common/v1", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="VisibilityData", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class VisibilityData
	{
		/// <summary>
		/// One attribute string that this class neither splits nor validates; null omits the
		/// attribute.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Participants", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Participants;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Roles", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Roles;

		/// <summary>
		/// Written as the XML name of the enum member it holds, and only while
		/// __VisibilitySpecified is true.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Visibility", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public VisibilityEnum __Visibility;

		/// <summary>
		/// Set true by the constructor and by the Visibility setter, so the attribute is written
		/// unless code clears this flag.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __VisibilitySpecified;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Participants
		{
			get
			{
				return this.__Participants;
			}
			set
			{
				this.__Participants = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Roles
		{
			get
			{
				return this.__Roles;
			}
			set
			{
				this.__Roles = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public VisibilityEnum Visibility
		{
			get
			{
				return this.__Visibility;
			}
			// The setter raises the Specified flag together with the value, so an assigned
			// visibility is always written.
			set
			{
				this.__Visibility = value;
				this.__VisibilitySpecified = true;
			}
		}
		
		/// <summary>
		/// Setting only the flag means a new object writes the enum's default value for Visibility,
		/// while Participants and Roles stay null and are omitted.
		/// </summary>
		public VisibilityData()
		{
			this.__VisibilitySpecified = true;
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="AllowableActionsData", Namespace="http://xml.vtt.example/Common/v1", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="AllowableActionsData", Namespace="http://xml.vtt.example/Common/v1")]
	public partial class AllowableActionsData
	{
		/// <summary>
		/// One attribute string, not split or checked here; it starts null, so the attribute is
		/// omitted until set.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Participants", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Participants;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Roles", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Roles;

		/// <summary>
		/// The one attribute the constructor fills, so it is written even when empty.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="AllowableActions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __AllowableActions;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Participants
		{
			get
			{
				return this.__Participants;
			}
			set
			{
				this.__Participants = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Roles
		{
			get
			{
				return this.__Roles;
			}
			set
			{
				this.__Roles = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string AllowableActions
		{
			get
			{
				return this.__AllowableActions;
			}
			set
			{
				this.__AllowableActions = value;
			}
		}
		
		/// <summary>
		/// Only AllowableActions starts as an empty string; Participants and Roles are not
		/// initialized and stay null.
		/// </summary>
		public AllowableActionsData()
		{
			this.AllowableActions = string.Empty;
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="SelectionSetData", Namespace="http://xml.vtt.example/Common/v1")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	public partial class SelectionSetData
	{
		/// <summary>
		/// Holds plain strings, each written as its own SelectRuleData element inside the set's
		/// element; an empty set writes no children.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="SelectRuleData", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SelectRuleDataCollection __SelectRuleDataCollection;

		/// <summary>
		/// Enumerates the stored strings through the lazily created collection.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ((System.Collections.IEnumerator)(this.SelectRuleDataCollection.GetEnumerator()));
		}

		/// <summary>
		/// Takes and returns a string, matching the string items this collection holds.
		/// </summary>
		public string Add(string obj)
		{
			return this.SelectRuleDataCollection.Add(obj);
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string this[int index]
		{
			get
			{
				return ((string)(this.SelectRuleDataCollection[index]));
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int Count
		{
			get
			{
				return this.SelectRuleDataCollection.Count;
			}
		}

		public void Clear()
		{
			this.SelectRuleDataCollection.Clear();
		}

		/// <summary>
		/// Looks the string up by position, removes it by value through the collection, then
		/// returns it.
		/// </summary>
		public string Remove(int index)
		{
			string val = ((string)(this.SelectRuleDataCollection[index]));
			this.SelectRuleDataCollection.Remove(val);
			return val;
		}

		/// <summary>
		/// The cast to ArrayList lets this overload take any object.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)(this.SelectRuleDataCollection)).Remove(obj);
		}

		/// <summary>
		/// Creates the collection on first read, so the members above never see null here.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SelectRuleDataCollection SelectRuleDataCollection
		{
			get
			{
				if ((this.__SelectRuleDataCollection == null))
				{
					this.__SelectRuleDataCollection = new SelectRuleDataCollection();
				}
				return this.__SelectRuleDataCollection;
			}
			set
			{
				this.__SelectRuleDataCollection = value;
			}
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="SelectRuleData", Namespace="http://xml.vtt.example/Common/v1")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	public partial class SelectRuleData
	{
		/// <summary>
		/// Written as a SelectType attribute holding the XML name of the enum member, but only
		/// while __SelectTypeSpecified is true.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SelectType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SelectTypeEnum __SelectType;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __SelectTypeSpecified;

		/// <summary>
		/// Stored with the same enum type as SelectType and written under its own SelectAction
		/// attribute, guarded by its own Specified flag.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SelectAction", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SelectTypeEnum __SelectAction;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __SelectActionSpecified;

		/// <summary>
		/// Each value is written as its own SelectValue child element; a null or empty collection
		/// writes none.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="SelectValue", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SelectValueCollection __SelectValueCollection;

		/// <summary>
		/// Enumerates only the SelectValue strings; SelectType and SelectAction are not part of the
		/// sequence.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ((System.Collections.IEnumerator)(this.SelectValueCollection.GetEnumerator()));
		}

		/// <summary>
		/// Appends one value string and returns what the collection's Add returns.
		/// </summary>
		public string Add(string obj)
		{
			return this.SelectValueCollection.Add(obj);
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string this[int index]
		{
			get
			{
				return ((string)(this.SelectValueCollection[index]));
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int Count
		{
			get
			{
				return this.SelectValueCollection.Count;
			}
		}

		public void Clear()
		{
			this.SelectValueCollection.Clear();
		}

		/// <summary>
		/// Returns the string found at the position after removing it by value from the collection.
		/// </summary>
		public string Remove(int index)
		{
			string val = ((string)(this.SelectValueCollection[index]));
			this.SelectValueCollection.Remove(val);
			return val;
		}

		public void Remove(object obj)
		{
			((System.Collections.ArrayList)(this.SelectValueCollection)).Remove(obj);
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SelectTypeEnum SelectType
		{
			get
			{
				return this.__SelectType;
			}
			set
			{
				// Raising the flag here keeps an assigned SelectType in the output.
				this.__SelectType = value;
				this.__SelectTypeSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SelectTypeEnum SelectAction
		{
			get
			{
				return this.__SelectAction;
			}
			set
			{
				// Raising the flag here keeps an assigned SelectAction in the output.
				this.__SelectAction = value;
				this.__SelectActionSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SelectValueCollection SelectValueCollection
		{
			get
			{
				// Reading this property on a rule that had no values creates an empty collection.
				if ((this.__SelectValueCollection == null))
				{
					this.__SelectValueCollection = new SelectValueCollection();
				}
				return this.__SelectValueCollection;
			}
			set
			{
				this.__SelectValueCollection = value;
			}
		}
		
		/// <summary>
		/// Both flags start true, so a new rule writes both attributes with the enum's default
		/// value even if neither is assigned.
		/// </summary>
		public SelectRuleData()
		{
			this.__SelectTypeSpecified = true;
			this.__SelectActionSpecified = true;
		}
	}
	
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ShareableObjectMetadata", Namespace="http://xml.vtt.example/Common/v1")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	public partial class ShareableObjectMetadata
	{
		/// <summary>
		/// Starts as an empty string from the constructor, so the Name attribute is written even
		/// when unset.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Name;

		/// <summary>
		/// Written only while __IsSharedSpecified is true, and the constructor sets that flag.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="IsShared", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="boolean", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __IsShared;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool __IsSharedSpecified;

		/// <summary>
		/// Written as a PreviewSmall element once non-null; the PreviewSmall getter creates it on
		/// first read.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(ContentRefData), ElementName="PreviewSmall", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ContentRefData __PreviewSmall;

		/// <summary>
		/// Written as a PreviewLarge element once non-null; it follows the same lazy rule as
		/// PreviewSmall.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(ContentRefData), ElementName="PreviewLarge", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ContentRefData __PreviewLarge;

		/// <summary>
		/// Written as a SharedWith element whose strings appear inside it as SelectRuleData
		/// children, following the mapping in SelectionSetData.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(SelectionSetData), ElementName="SharedWith", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SelectionSetData __SharedWith;

		/// <summary>
		/// A plain string element, written only when non-null; nothing initializes it, so it is
		/// omitted by default.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Where", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.vtt.example/Common/v1")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Where;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Name
		{
			get
			{
				return this.__Name;
			}
			set
			{
				this.__Name = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsShared
		{
			get
			{
				return this.__IsShared;
			}
			set
			{
				// The setter raises the Specified flag as well, so an assigned IsShared is
				// written.
				this.__IsShared = value;
				this.__IsSharedSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ContentRefData PreviewSmall
		{
			get
			{
				// Test __PreviewSmall instead of this getter to tell whether a small preview
				// exists, because reading here creates one.
				if ((this.__PreviewSmall == null))
				{
					this.__PreviewSmall = new ContentRefData();
				}
				return this.__PreviewSmall;
			}
			set
			{
				this.__PreviewSmall = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ContentRefData PreviewLarge
		{
			get
			{
				// The same lazy creation as PreviewSmall: reading adds an empty PreviewLarge
				// element to later output.
				if ((this.__PreviewLarge == null))
				{
					this.__PreviewLarge = new ContentRefData();
				}
				return this.__PreviewLarge;
			}
			set
			{
				this.__PreviewLarge = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SelectionSetData SharedWith
		{
			get
			{
				// Reading SharedWith on metadata that had none creates an empty set, which is then
				// written as an empty SharedWith element.
				if ((this.__SharedWith == null))
				{
					this.__SharedWith = new SelectionSetData();
				}
				return this.__SharedWith;
			}
			set
			{
				this.__SharedWith = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Where
		{
			get
			{
				return this.__Where;
			}
			set
			{
				this.__Where = value;
			}
		}
		
		/// <summary>
		/// On a new or freshly read object, Name is empty rather than null and IsShared is written,
		/// false included, while Where, the previews and SharedWith stay null until set or read.
		/// </summary>
		public ShareableObjectMetadata()
		{
			this.Name = string.Empty;
			// The flag is set directly, so the IsShared value keeps its default false while still
			// being written.
			this.__IsSharedSpecified = true;
		}
	}
}
