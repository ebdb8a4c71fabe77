/*
 * Holds one character's data in a shape XmlSerializer maps directly: the public double-underscore
 * fields carry the XML attributes and child elements, and the XmlIgnore properties are the
 * code-facing wrappers over them. Id, Revision and the name strings become attributes; owner,
 * controller, images, size, colors, health and both note lists become child elements in the
 * Character/v1 namespace. A null field is left out of the output, so the getters that create
 * objects on first read decide what appears: reading a complex property once is enough for its
 * element to be written on the next save.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Nortenia.CyvoBex.Data.Common.V1;

namespace Nortenia.CyvoBex.Data.Character.V1
{
	[XmlType(TypeName = "CharacterData", Namespace = "http://xml.tabletop.example/Character/v1")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable()]
	public class CharacterData 
	{
		/// <summary>
		/// Id and Name start as empty strings so they are written as empty attributes instead of
		/// being omitted as null, and Revision is marked specified so a new object writes
		/// Revision="0".
		/// </summary>
		public CharacterData() 
		{
			Id = string.Empty;
			__RevisionSpecified = true;
			Name = string.Empty;
		}

		/// <summary>
		/// XmlSerializer reads and writes these public fields, not the wrapper properties below;
		/// assigning a field directly never touches its Specified flag.
		/// </summary>
		[XmlAttribute(AttributeName="Id", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Id;


		[XmlAttribute(AttributeName="Revision", DataType="int")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __Revision;

		/// <summary>
		/// Paired with __Revision by the serializer's member-name-plus-Specified convention: false
		/// drops the Revision attribute on write, and reading a document that has the attribute
		/// sets it true.
		/// </summary>
		[XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __RevisionSpecified;

		[XmlAttribute(AttributeName="Name", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Name;

		/// <summary>
		/// ShortName, NameAbbreviation and Faction get no constructor default, so they stay null
		/// and are left out of the XML until assigned.
		/// </summary>
		[XmlAttribute(AttributeName="ShortName", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ShortName;

		[XmlAttribute(AttributeName="NameAbbreviation", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __NameAbbreviation;

		[XmlAttribute(AttributeName="Faction", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Faction;

		/// <summary>
		/// IsNullable=false makes a null field drop the Owner element entirely instead of writing
		/// an xsi:nil marker; every element field below uses the same setting.
		/// </summary>
		[XmlElement(Type=typeof(IdentityData), ElementName="Owner", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IdentityData __Owner;

		[XmlElement(Type=typeof(IdentityData), ElementName="ControllingParticipant", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IdentityData __ControllingParticipant;

		[XmlElement(Type=typeof(ContentRefData), ElementName="Portrait", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ContentRefData __Portrait;

		[XmlElement(Type=typeof(ContentRefData), ElementName="Token", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ContentRefData __Token;

		[XmlElement(Type=typeof(SizeData), ElementName="Size", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SizeData __Size;

		/// <summary>
		/// A plain string element; unlike the object-typed elements, its property has no default on
		/// read, so it stays absent until set.
		/// </summary>
		[XmlElement(ElementName="SizeDescription", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __SizeDescription;

		[XmlElement(Type=typeof(ColorSchemeData), ElementName="Colors", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ColorSchemeData __Colors;

		[XmlElement(Type=typeof(ImageTableData), ElementName="PortraitTable", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ImageTableData __PortraitTable;

		[XmlElement(Type=typeof(ImageTableData), ElementName="TokenTable", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ImageTableData __TokenTable;

		[XmlElement(Type = typeof(HealthData), ElementName = "Health", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public HealthData __Health;

		/// <summary>
		/// Notes2 holds plain strings from the Common types, while Notes below holds
		/// ShareableContentData items; they serialize as separate sibling elements, and no code
		/// here keeps them in step.
		/// </summary>
		[XmlElement(Type=typeof(NotesData), ElementName = "Notes2", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified , Namespace = "http://xml.tabletop.example/Character/v1" )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public NotesData __Notes2;

		[XmlElement(Type=typeof(Notes), ElementName="Notes", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.tabletop.example/Character/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Notes __Notes;

		[XmlIgnore()]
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

		[XmlIgnore()]
		public int Revision
		{
			get
			{
				return this.__Revision;
			}
			set
			{
				// Setting through the property re-enables the attribute: after __RevisionSpecified
				// is cleared to omit it, Revision = 3 writes Revision="3" again.
				this.__Revision = value;
				this.__RevisionSpecified = true;
			}
		}

		[XmlIgnore()]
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

		[XmlIgnore()]
		public string ShortName
		{
			get
			{
				return this.__ShortName;
			}
			set
			{
				this.__ShortName = value;
			}
		}

		[XmlIgnore()]
		public string NameAbbreviation
		{
			get
			{
				return this.__NameAbbreviation;
			}
			set
			{
				this.__NameAbbreviation = value;
			}
		}

		[XmlIgnore()]
		public string Faction
		{
			get
			{
				return this.__Faction;
			}
			set
			{
				this.__Faction = value;
			}
		}

		[XmlIgnore()]
		public IdentityData Owner
		{
			get
			{
				// Creates an empty IdentityData on first read, so code that only inspects Owner
				// still leaves a non-null field and an empty Owner element in the next serialized
				// output.
				if ((this.__Owner == null))
				{
					this.__Owner = new IdentityData();
				}
				return this.__Owner;
			}
			set
			{
				// Assigning null removes the element from output again; the next get then builds a
				// fresh empty instance.
				this.__Owner = value;
			}
		}

		[XmlIgnore()]
		public IdentityData ControllingParticipant
		{
			get
			{
				// The same create-on-read rule applies to every object-typed property in this
				// class, from ControllingParticipant through Notes; only the string properties
				// keep null.
				if ((this.__ControllingParticipant == null))
				{
					this.__ControllingParticipant = new IdentityData();
				}
				return this.__ControllingParticipant;
			}
			set
			{
				this.__ControllingParticipant = value;
			}
		}

		[XmlIgnore()]
		public ContentRefData Portrait
		{
			get
			{
				if ((this.__Portrait == null))
				{
					this.__Portrait = new ContentRefData();
				}
				return this.__Portrait;
			}
			set
			{
				this.__Portrait = value;
			}
		}

		[XmlIgnore()]
		public ContentRefData Token
		{
			get
			{
				if ((this.__Token == null))
				{
					this.__Token = new ContentRefData();
				}
				return this.__Token;
			}
			set
			{
				this.__Token = value;
			}
		}

		[XmlIgnore()]
		public SizeData Size
		{
			get
			{
				if ((this.__Size == null))
				{
					this.__Size = new SizeData();
				}
				return this.__Size;
			}
			set
			{
				this.__Size = value;
			}
		}

		[XmlIgnore()]
		public string SizeDescription
		{
			get
			{
				return this.__SizeDescription;
			}
			set
			{
				this.__SizeDescription = value;
			}
		}

		[XmlIgnore()]
		public ColorSchemeData Colors
		{
			get
			{
				if ((this.__Colors == null))
				{
					this.__Colors = new ColorSchemeData();
				}
				return this.__Colors;
			}
			set
			{
				this.__Colors = value;
			}
		}

		[XmlIgnore()]
		public ImageTableData PortraitTable
		{
			get
			{
				if ((this.__PortraitTable == null))
				{
					this.__PortraitTable = new ImageTableData();
				}
				return this.__PortraitTable;
			}
			set
			{
				this.__PortraitTable = value;
			}
		}

		[XmlIgnore()]
		public ImageTableData TokenTable
		{
			get
			{
				if ((this.__TokenTable == null))
				{
					this.__TokenTable = new ImageTableData();
				}
				return this.__TokenTable;
			}
			set
			{
				this.__TokenTable = value;
			}
		}

		[XmlIgnore()]
		public HealthData Health
		{
			get
			{
				// A new HealthData already carries an empty Descriptive string, so reading Health
				// once yields a Health element with an empty Descriptive child.
				if ((this.__Health == null))
				{
					this.__Health = new HealthData();
				}
				return this.__Health;
			}
			set
			{
				this.__Health = value;
			}
		}

		[XmlIgnore()]
		public NotesData Notes2
		{
			get
			{
				// A new NotesData has no entries, so its Notes2 element is written with no
				// NoteData children until strings are added.
				if ((this.__Notes2 == null))
				{
					this.__Notes2 = new NotesData();
				}
				return this.__Notes2;
			}
			set
			{
				this.__Notes2 = value;
			}
		}

		[XmlIgnore()]
		public Notes Notes
		{
			get
			{
				// Because both this holder and its inner collection are created on demand,
				// Notes.Add(note) works on a brand-new object with no setup.
				if ((this.__Notes == null))
				{
					this.__Notes = new Notes();
				}
				return this.__Notes;
			}
			set
			{
				this.__Notes = value;
			}
		}
	}
}
