/*
 * Defines the XML-serializable records for a session, its campaign, the shared context and one
 * participant's view of a campaign, all in one XML namespace. Each public property reads and
 * writes a public double-underscore field, and only those fields carry the serializer attributes,
 * so the properties never reach the XML themselves. Complex children are created lazily on the
 * first read of their property, which also makes them appear in the next serialized output.
 * Repeated items live in small holder classes that delegate to typed ArrayList subclasses, and
 * those items are written as repeated child elements directly inside the holder's element.
 */
namespace Nortenia.CyvoBex.Data.Session.V1
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Nortenia.CyvoBex.Data.Common.V1;
	using System;
	using System.Xml.Serialization;



	/// <summary>
	/// Typed ArrayList for ParticipantData items, serialized through the owning Participants
	/// holder. XmlSerializer accepts an ICollection type only if it has an Add that takes the type
	/// returned by its int indexer, and the Add(ParticipantData) overload together with the hiding
	/// indexer below meet that rule. The inherited Add(object) can still be called, so elements of
	/// other types can still be stored.
	/// </summary>
	[System.SerializableAttribute()]
	[EditorBrowsable( EditorBrowsableState.Advanced)]
	public class ParticipantDataCollection
		: ArrayList
	{

		/// <summary>
		/// Appends and returns the same reference, so callers can fill in the item after adding it.
		/// A null argument is stored as a null element.
		/// </summary>
		public ParticipantData Add( ParticipantData obj )
		{
			base.Add( obj );
			return obj;
		}

		/// <summary>
		/// Creates a default ParticipantData and appends it, so a list item can be built in one
		/// call and then populated through the returned reference.
		/// </summary>
		public ParticipantData Add()
		{
			return Add( new  ParticipantData() );
		}

		/// <summary>
		/// Valid indexes run from 0 to Count inclusive, and Count appends at the end. Any index
		/// outside that range makes ArrayList throw ArgumentOutOfRangeException.
		/// </summary>
		public void Insert( int index, ParticipantData obj )
		{
			base.Insert( index, obj );
		}

		/// <summary>
		/// Removes only the first element that is equal to obj under Equals. If nothing matches,
		/// the list is left unchanged and no exception is thrown.
		/// </summary>
		public void Remove( ParticipantData obj )
		{
			base.Remove( obj );
		}

		/// <summary>
		/// Hides the object indexer with a typed one. The getter's cast throws InvalidCastException
		/// when the slot holds something other than a ParticipantData, which only the inherited
		/// object overloads can place there.
		/// </summary>
		public new ParticipantData this[ int index ]
		{
			get
			{
				return (ParticipantData) base[ index ];
			}
			set
			{
				base[ index ] = value;
			}
		}
	}

	/// <summary>
	/// Same shape as ParticipantDataCollection, for IdentityData items. The MyPlayerCharacters
	/// holder uses it for its Character elements.
	/// </summary>
	[System.SerializableAttribute()]
	[EditorBrowsable( EditorBrowsableState.Advanced)]
	public class IdentityDataCollection
		: ArrayList
	{

		public IdentityData Add( IdentityData obj )
		{
			base.Add( obj );
			return obj;
		}

		public IdentityData Add()
		{
			return Add( new  IdentityData() );
		}

		public void Insert( int index, IdentityData obj )
		{
			base.Insert( index, obj );
		}

		public void Remove( IdentityData obj )
		{
			base.Remove( obj );
		}

		public new IdentityData this[ int index ]
		{
			get
			{
				return (IdentityData) base[ index ];
			}
			set
			{
				base[ index ] = value;
			}
		}
	}

	/// <summary>
	/// Same shape again for ShareableDomainObjectData, held by SharedObjects and written as
	/// SharedObject elements.
	/// </summary>
	[System.SerializableAttribute()]
	[EditorBrowsable( EditorBrowsableState.Advanced)]
	public class ShareableDomainObjectDataCollection
		: ArrayList
	{

		public ShareableDomainObjectData Add( ShareableDomainObjectData obj )
		{
			base.Add( obj );
			return obj;
		}

		public ShareableDomainObjectData Add()
		{
			return Add( new  ShareableDomainObjectData() );
		}

		public void Insert( int index, ShareableDomainObjectData obj )
		{
			base.Insert( index, obj );
		}

		public void Remove( ShareableDomainObjectData obj )
		{
			base.Remove( obj );
		}

		public new ShareableDomainObjectData this[ int index ]
		{
			get
			{
				return (ShareableDomainObjectData) base[ index ];
			}
			set
			{
				base[ index ] = value;
			}
		}
	}

	/// <summary>
	/// Same shape for Invitation items, held by Invitations and written as Invitation elements.
	/// </summary>
	[System.SerializableAttribute()]
	[EditorBrowsable( EditorBrowsableState.Advanced)]
	public class InvitationCollection
		: ArrayList
	{

		public Invitation Add( Invitation obj )
		{
			base.Add( obj );
			return obj;
		}

		public Invitation Add()
		{
			return Add( new  Invitation() );
		}

		public void Insert( int index, Invitation obj )
		{
			base.Insert( index, obj );
		}

		public void Remove( Invitation obj )
		{
			base.Remove( obj );
		}

		public new Invitation this[ int index ]
		{
			get
			{
				return (Invitation) base[ index ];
			}
			set
			{
				base[ index ] = value;
			}
		}
	}

	/// <summary>
	/// Root record of a session document. XmlSerializer runs this constructor before it fills any
	/// fields, so attributes missing from the input keep the constructor's values.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlRoot( ElementName="SessionData",Namespace="http://xml.gametable.example/Session/v1",IsNullable=false)]
	[XmlType(TypeName="SessionData",Namespace="http://xml.gametable.example/Session/v1")]
	public class SessionData
	{
		/// <summary>
		/// Setting Revision also sets __RevisionSpecified, and that flag is what makes the
		/// serializer emit the attribute. Assigning __Revision directly leaves the flag unchanged.
		/// </summary>
		[XmlIgnore()]
		public  int Revision
		{
			get
			{
				return this.__Revision;
			}
			set
			{
				this.__Revision = value;
				this.__RevisionSpecified = true;
			}
		}
		/// <summary>
		/// The public field is the serialized member because XmlSerializer only handles public
		/// state. EditorBrowsable Advanced lets editors hide it from completion lists.
		/// </summary>
		[XmlAttribute( AttributeName="Revision", DataType="int" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  int __Revision;

		/// <summary>
		/// XmlSerializer pairs a bool named after a member plus "Specified" with that member, and
		/// writes the Revision attribute only while the flag is true. The constructor sets the flag
		/// by assigning Revision = 0, so a fresh object writes Revision="0".
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool __RevisionSpecified;
		/// <summary>
		/// Holds the time exactly as stored. The constructor fills it with DateTime.Now, so its
		/// Kind is Local unless a caller assigns another value.
		/// </summary>
		[XmlIgnore()]
		public  System.DateTime Start
		{
			get
			{
				return this.__Start;
			}
			set
			{
				this.__Start = value;
				this.__StartSpecified = true;
			}
		}

		/// <summary>
		/// UTC view over the same __Start field. The getter uses ToUniversalTime, which treats an
		/// Unspecified Kind as local, and the setter stores ToLocalTime, which treats Unspecified
		/// as UTC. Example: on a machine at UTC+2, setting StartUtc to 10:00 UTC stores 12:00
		/// local, and reading StartUtc back gives 10:00 UTC again.
		/// </summary>
		[XmlIgnore()]
		public System.DateTime StartUtc
		{
			get
			{
				return this.__Start.ToUniversalTime();
			}
			set
			{
				this.__Start = value.ToLocalTime();
				this.__StartSpecified = true;
			}
		}
		[XmlAttribute( AttributeName="Start", DataType="dateTime" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.DateTime __Start;

		[XmlIgnore]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool __StartSpecified;
		/// <summary>
		/// Id has no Specified flag, so the serializer writes it whenever it is not null. The
		/// constructor's empty string therefore produces Id="" rather than leaving the attribute
		/// out.
		/// </summary>
		[XmlIgnore()]
		public  System.String Id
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
		[XmlAttribute( AttributeName="Id", DataType="string" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.String __Id;
		/// <summary>
		/// Reading GameIdentity never returns null, because a missing child is created on demand.
		/// Once that instance exists, even a read-only access causes an empty GameIdentity element
		/// to be written on the next serialization.
		/// </summary>
		[XmlIgnore()]
		public  IdentityData GameIdentity
		{
			get
			{
				if( this.__GameIdentity == null ) this.__GameIdentity = new  IdentityData();
				return this.__GameIdentity;
			}
			set
			{
				this.__GameIdentity = value;
			}
		}
		/// <summary>
		/// IsNullable=false means a null field is left out entirely instead of being written with
		/// xsi:nil.
		/// </summary>
		[XmlElement( ElementName="GameIdentity", Type=typeof( IdentityData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  IdentityData __GameIdentity;
		/// <summary>
		/// Uses the same lazy creation as GameIdentity. The holder's items are written as
		/// Participant elements inside the Participants element.
		/// </summary>
		[XmlIgnore()]
		public  Participants Participants
		{
			get
			{
				if( this.__Participants == null ) this.__Participants = new  Participants();
				return this.__Participants;
			}
			set
			{
				this.__Participants = value;
			}
		}
		[XmlElement( ElementName="Participants", Type=typeof( Participants ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  Participants __Participants;
		/// <summary>
		/// Lazily created context of the same ContextData type that CampaignData uses for its
		/// Context element.
		/// </summary>
		[XmlIgnore()]
		public  ContextData CampaignContext
		{
			get
			{
				if( this.__CampaignContext == null ) this.__CampaignContext = new  ContextData();
				return this.__CampaignContext;
			}
			set
			{
				this.__CampaignContext = value;
			}
		}
		[XmlElement( ElementName="CampaignContext", Type=typeof( ContextData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  ContextData __CampaignContext;
	/// <summary>
	/// Assigns through the properties, so the Revision and Start flags both become true and both
	/// attributes are written even for an object that was never changed.
	/// </summary>
	public SessionData() 
	{
		Revision = 0;

		Start = System.DateTime.Now;

		Id = string.Empty;
	}
	}

	/// <summary>
	/// Holder written as the Participants element, which delegates every operation to the lazily
	/// created ParticipantCollection. It declares no IEnumerable, so XmlSerializer treats it as an
	/// ordinary class and serializes only the field below.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlType(TypeName="Participants",Namespace="http://xml.gametable.example/Session/v1")]
	public class Participants
	{
		/// <summary>
		/// DispId -4 is the COM new-enumerator slot, which lets COM clients enumerate the list. In
		/// C#, foreach works through this public method by pattern.
		/// </summary>
		[DispId( -4 )]
		public IEnumerator GetEnumerator()
		{
			return ParticipantCollection.GetEnumerator();
		}

		public ParticipantData Add( ParticipantData obj )
		{
			return ParticipantCollection.Add( obj );
		}

		[XmlIgnore]
		public ParticipantData this[ int index ]
		{
			get
			{
			  return ParticipantCollection[ index ];
			}
		}

		[XmlIgnore]
		public int Count
		{
			get
			{
			 return ParticipantCollection.Count;
			}
		}

		public void Clear()
		{
			ParticipantCollection.Clear();
		}

		/// <summary>
		/// Looks the item up by index first, so an out-of-range index throws before anything
		/// changes. Removal then goes by value and takes the first equal element. If the same item
		/// sits at positions 1 and 3, Remove(3) removes position 1 and returns the shared
		/// reference.
		/// </summary>
		public ParticipantData Remove( int index)
		{
			ParticipantData toRemove = ParticipantCollection[ index ];
			ParticipantCollection.Remove( toRemove );
			return toRemove;
		}

		/// <summary>
		/// Accepts any object. A value that does not match or is absent leaves the list unchanged.
		/// </summary>
		public void Remove( Object obj )
		{
			ParticipantCollection.Remove( obj );
		}

		/// <summary>
		/// The setter replaces the whole list. Null is allowed, and the getter then starts a fresh
		/// empty list.
		/// </summary>
		[XmlIgnore()]
		public ParticipantDataCollection ParticipantCollection
		{
			get
			{
				if( this.__ParticipantCollection == null) this.__ParticipantCollection = new ParticipantDataCollection();
				return this.__ParticipantCollection;
			}
			set
			{
				this.__ParticipantCollection = value;
			}
		}
		/// <summary>
		/// No wrapper element is added, so each item becomes a Participant element directly under
		/// this holder's element.
		/// </summary>
		[XmlElement( Type=typeof( ParticipantData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", ElementName="Participant", IsNullable=false)]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public ParticipantDataCollection __ParticipantCollection;
	}

	/// <summary>
	/// Context record that can be a document root and is also embedded in SessionData and
	/// CampaignData. Its two string attributes have no defaults and are left out while they are
	/// null.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlRoot( ElementName="ContextData",Namespace="http://xml.gametable.example/Session/v1",IsNullable=false)]
	[XmlType(TypeName="ContextData",Namespace="http://xml.gametable.example/Session/v1")]
	public class ContextData
	{
		[XmlIgnore()]
		public  System.String UIThemeId
		{
			get
			{
				return this.__UIThemeId;
			}
			set
			{
				this.__UIThemeId = value;
			}
		}
		[XmlAttribute( AttributeName="UIThemeId", DataType="string" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.String __UIThemeId;
		[XmlIgnore()]
		public  System.String RulesOfEngagement
		{
			get
			{
				return this.__RulesOfEngagement;
			}
			set
			{
				this.__RulesOfEngagement = value;
			}
		}
		[XmlAttribute( AttributeName="RulesOfEngagement", DataType="string" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.String __RulesOfEngagement;
		/// <summary>
		/// Uses the same lazy creation as the other identity children, so the first read makes the
		/// element appear on output.
		/// </summary>
		[XmlIgnore()]
		public  IdentityData EventIdentity
		{
			get
			{
				if( this.__EventIdentity == null ) this.__EventIdentity = new  IdentityData();
				return this.__EventIdentity;
			}
			set
			{
				this.__EventIdentity = value;
			}
		}
		[XmlElement( ElementName="EventIdentity", Type=typeof( IdentityData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  IdentityData __EventIdentity;
		/// <summary>
		/// Lazily created holder whose items serialize as SharedObject elements.
		/// </summary>
		[XmlIgnore()]
		public  SharedObjects SharedObjects
		{
			get
			{
				if( this.__SharedObjects == null ) this.__SharedObjects = new  SharedObjects();
				return this.__SharedObjects;
			}
			set
			{
				this.__SharedObjects = value;
			}
		}
		[XmlElement( ElementName="SharedObjects", Type=typeof( SharedObjects ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  SharedObjects __SharedObjects;
	}

	/// <summary>
	/// Holder written as SharedObjects. It delegates to a ShareableDomainObjectDataCollection in
	/// the same way Participants does.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlType(TypeName="SharedObjects",Namespace="http://xml.gametable.example/Session/v1")]
	public class SharedObjects
	{
		[DispId( -4 )]
		public IEnumerator GetEnumerator()
		{
			return SharedObjectCollection.GetEnumerator();
		}

		public ShareableDomainObjectData Add( ShareableDomainObjectData obj )
		{
			return SharedObjectCollection.Add( obj );
		}

		[XmlIgnore]
		public ShareableDomainObjectData this[ int index ]
		{
			get
			{
			  return SharedObjectCollection[ index ];
			}
		}

		[XmlIgnore]
		public int Count
		{
			get
			{
			 return SharedObjectCollection.Count;
			}
		}

		public void Clear()
		{
			SharedObjectCollection.Clear();
		}

		/// <summary>
		/// Same index-then-value removal as Participants.Remove(int). An out-of-range index throws,
		/// and with duplicates the first occurrence is removed.
		/// </summary>
		public ShareableDomainObjectData Remove( int index)
		{
			ShareableDomainObjectData toRemove = SharedObjectCollection[ index ];
			SharedObjectCollection.Remove( toRemove );
			return toRemove;
		}

		public void Remove( Object obj )
		{
			SharedObjectCollection.Remove( obj );
		}

		[XmlIgnore()]
		public ShareableDomainObjectDataCollection SharedObjectCollection
		{
			get
			{
				if( this.__SharedObjectCollection == null) this.__SharedObjectCollection = new ShareableDomainObjectDataCollection();
				return this.__SharedObjectCollection;
			}
			set
			{
				this.__SharedObjectCollection = value;
			}
		}
		/// <summary>
		/// Items appear as SharedObject elements directly under SharedObjects.
		/// </summary>
		[XmlElement( Type=typeof( ShareableDomainObjectData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", ElementName="SharedObject", IsNullable=false)]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public ShareableDomainObjectDataCollection __SharedObjectCollection;
	}

	/// <summary>
	/// Campaign record whose children are each created lazily. Its Participants element uses
	/// ParticipantList rather than the Participants holder used by SessionData, so the same element
	/// name carries different types in the two records.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlRoot( ElementName="CampaignData",Namespace="http://xml.gametable.example/Session/v1",IsNullable=false)]
	[XmlType(TypeName="CampaignData",Namespace="http://xml.gametable.example/Session/v1")]
	public class CampaignData
	{
		[XmlIgnore()]
		public  int Revision
		{
			get
			{
				return this.__Revision;
			}
			set
			{
				this.__Revision = value;
				this.__RevisionSpecified = true;
			}
		}
		[XmlAttribute( AttributeName="Revision", DataType="int" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  int __Revision;

		[XmlIgnore]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool __RevisionSpecified;
		[XmlIgnore()]
		public  EventDefinitionData Definition
		{
			get
			{
				if( this.__Definition == null ) this.__Definition = new  EventDefinitionData();
				return this.__Definition;
			}
			set
			{
				this.__Definition = value;
			}
		}
		[XmlElement( ElementName="Definition", Type=typeof( EventDefinitionData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  EventDefinitionData __Definition;
		[XmlIgnore()]
		public  Invitations Invitations
		{
			get
			{
				if( this.__Invitations == null ) this.__Invitations = new  Invitations();
				return this.__Invitations;
			}
			set
			{
				this.__Invitations = value;
			}
		}
		[XmlElement( ElementName="Invitations", Type=typeof( Invitations ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  Invitations __Invitations;
		[XmlIgnore()]
		public  ParticipantList Participants
		{
			get
			{
				if( this.__Participants == null ) this.__Participants = new  ParticipantList();
				return this.__Participants;
			}
			set
			{
				this.__Participants = value;
			}
		}
		[XmlElement( ElementName="Participants", Type=typeof( ParticipantList ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  ParticipantList __Participants;
		[XmlIgnore()]
		public  DomainObjectRefList DomainObjects
		{
			get
			{
				if( this.__DomainObjects == null ) this.__DomainObjects = new  DomainObjectRefList();
				return this.__DomainObjects;
			}
			set
			{
				this.__DomainObjects = value;
			}
		}
		[XmlElement( ElementName="DomainObjects", Type=typeof( DomainObjectRefList ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  DomainObjectRefList __DomainObjects;
		[XmlIgnore()]
		public  ContextData Context
		{
			get
			{
				if( this.__Context == null ) this.__Context = new  ContextData();
				return this.__Context;
			}
			set
			{
				this.__Context = value;
			}
		}
		[XmlElement( ElementName="Context", Type=typeof( ContextData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  ContextData __Context;
	/// <summary>
	/// Only Revision is preset, which sets its Specified flag. Every child stays null until it is
	/// read or deserialized, so an untouched CampaignData writes just the Revision attribute.
	/// </summary>
	public CampaignData() 
	{
		Revision = 0;
	}
	}

	/// <summary>
	/// Holder written as Invitations. It delegates to an InvitationCollection in the same way
	/// Participants does.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlType(TypeName="Invitations",Namespace="http://xml.gametable.example/Session/v1")]
	public class Invitations
	{
		[DispId( -4 )]
		public IEnumerator GetEnumerator()
		{
			return this.InvitationCollection.GetEnumerator();
		}

		public Invitation Add( Invitation obj )
		{
			return this.InvitationCollection.Add( obj );
		}

		[XmlIgnore]
		public Invitation this[ int index ]
		{
			get
			{
			  return this.InvitationCollection[ index ];
			}
		}

		[XmlIgnore]
		public int Count
		{
			get
			{
			 return this.InvitationCollection.Count;
			}
		}

		public void Clear()
		{
			this.InvitationCollection.Clear();
		}

		/// <summary>
		/// Same index-then-value removal as the other holders. An out-of-range index throws before
		/// the list changes, and with duplicates the first equal element is removed.
		/// </summary>
		public Invitation Remove( int index)
		{
			Invitation toRemove = this.InvitationCollection[ index ];
			this.InvitationCollection.Remove( toRemove );
			return toRemove;
		}

		public void Remove( Object obj )
		{
			this.InvitationCollection.Remove( obj );
		}

		[XmlIgnore()]
		public InvitationCollection InvitationCollection
		{
			get
			{
				if( this.__InvitationCollection == null) this.__InvitationCollection = new InvitationCollection();
				return this.__InvitationCollection;
			}
			set
			{
				this.__InvitationCollection = value;
			}
		}
		/// <summary>
		/// Items are written as Invitation elements directly under Invitations.
		/// </summary>
		[XmlElement( Type=typeof( Invitation ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", ElementName="Invitation", IsNullable=false)]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public InvitationCollection __InvitationCollection;
	}

	/// <summary>
	/// Event definition with no XmlRoot. Within this code it is written only as the Definition
	/// element of CampaignData.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlType(TypeName="EventDefinitionData",Namespace="http://xml.gametable.example/Session/v1")]
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	public class EventDefinitionData
	{
		[XmlIgnore()]
		public  int Revision
		{
			get
			{
				return this.__Revision;
			}
			set
			{
				this.__Revision = value;
				this.__RevisionSpecified = true;
			}
		}
		[XmlAttribute( AttributeName="Revision", DataType="int" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  int __Revision;

		[XmlIgnore]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool __RevisionSpecified;
		[XmlIgnore()]
		public  IdentityData Identity
		{
			get
			{
				if( this.__Identity == null ) this.__Identity = new  IdentityData();
				return this.__Identity;
			}
			set
			{
				this.__Identity = value;
			}
		}
		[XmlElement( ElementName="Identity", Type=typeof( IdentityData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  IdentityData __Identity;
		/// <summary>
		/// A second IdentityData with the same lazy creation as Identity.
		/// </summary>
		[XmlIgnore()]
		public  IdentityData Organizer
		{
			get
			{
				if( this.__Organizer == null ) this.__Organizer = new  IdentityData();
				return this.__Organizer;
			}
			set
			{
				this.__Organizer = value;
			}
		}
		[XmlElement( ElementName="Organizer", Type=typeof( IdentityData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  IdentityData __Organizer;
		[XmlIgnore()]
		public  System.String Description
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
		/// <summary>
		/// Description is an element, not an attribute. The constructor's empty string produces an
		/// empty Description element, while null leaves it out.
		/// </summary>
		[XmlElement( ElementName="Description", DataType="string", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.String __Description;
	public EventDefinitionData() 
	{
		Revision = 0;

		Description = string.Empty;
	}
	}

	/// <summary>
	/// One participant's view of a campaign: its id, host flag, role, campaign identity, own
	/// invitation and own characters.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlRoot( ElementName="CampaignParticipantViewData",Namespace="http://xml.gametable.example/Session/v1",IsNullable=false)]
	[XmlType(TypeName="CampaignParticipantViewData",Namespace="http://xml.gametable.example/Session/v1")]
	public class CampaignParticipantViewData
	{
		[XmlIgnore()]
		public  System.String Id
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
		[XmlAttribute( AttributeName="Id", DataType="string" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.String __Id;
		/// <summary>
		/// Setting AmHost also sets __AmHostSpecified, following the same pattern as Revision.
		/// </summary>
		[XmlIgnore()]
		public  System.Boolean AmHost
		{
			get
			{
				return this.__AmHost;
			}
			set
			{
				this.__AmHost = value;
				this.__AmHostSpecified = true;
			}
		}
		[XmlAttribute( AttributeName="AmHost", DataType="boolean" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.Boolean __AmHost;

		/// <summary>
		/// The constructor sets this flag directly without touching AmHost, so a new object writes
		/// AmHost="false".
		/// </summary>
		[XmlIgnore]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool __AmHostSpecified;
		[XmlIgnore()]
		public  System.String MyRole
		{
			get
			{
				return this.__MyRole;
			}
			set
			{
				this.__MyRole = value;
			}
		}
		[XmlAttribute( AttributeName="MyRole", DataType="string" )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  System.String __MyRole;
		[XmlIgnore()]
		public  IdentityData CampaignIdentity
		{
			get
			{
				if( this.__CampaignIdentity == null ) this.__CampaignIdentity = new  IdentityData();
				return this.__CampaignIdentity;
			}
			set
			{
				this.__CampaignIdentity = value;
			}
		}
		[XmlElement( ElementName="CampaignIdentity", Type=typeof( IdentityData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  IdentityData __CampaignIdentity;
		/// <summary>
		/// MyInvitation has the type InvitationData, which differs from the Invitation items kept
		/// in InvitationCollection.
		/// </summary>
		[XmlIgnore()]
		public  InvitationData MyInvitation
		{
			get
			{
				if( this.__MyInvitation == null ) this.__MyInvitation = new  InvitationData();
				return this.__MyInvitation;
			}
			set
			{
				this.__MyInvitation = value;
			}
		}
		[XmlElement( ElementName="MyInvitation", Type=typeof( InvitationData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  InvitationData __MyInvitation;
		[XmlIgnore()]
		public  MyPlayerCharacters MyPlayerCharacters
		{
			get
			{
				if( this.__MyPlayerCharacters == null ) this.__MyPlayerCharacters = new  MyPlayerCharacters();
				return this.__MyPlayerCharacters;
			}
			set
			{
				this.__MyPlayerCharacters = value;
			}
		}
		[XmlElement( ElementName="MyPlayerCharacters", Type=typeof( MyPlayerCharacters ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", IsNullable=false )]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public  MyPlayerCharacters __MyPlayerCharacters;
	/// <summary>
	/// Id and MyRole start empty, so both attributes are written as empty strings until they are
	/// assigned.
	/// </summary>
	public CampaignParticipantViewData() 
	{
		Id = string.Empty;

		this.__AmHostSpecified = true;

		MyRole = string.Empty;
	}
	}

	/// <summary>
	/// Holder written as MyPlayerCharacters. It delegates to an IdentityDataCollection with the
	/// same Add, indexer, Count, Clear and Remove rules as Participants.
	/// </summary>
	[System.SerializableAttribute()]
	[XmlType(TypeName="MyPlayerCharacters",Namespace="http://xml.gametable.example/Session/v1")]
	public class MyPlayerCharacters
	{
		[DispId( -4 )]
		public IEnumerator GetEnumerator()
		{
			return CharacterCollection.GetEnumerator();
		}

		public IdentityData Add( IdentityData obj )
		{
			return CharacterCollection.Add( obj );
		}

		[XmlIgnore]
		public IdentityData this[ int index ]
		{
			get
			{
			  return CharacterCollection[ index ];
			}
		}

		[XmlIgnore]
		public int Count
		{
			get
			{
			 return CharacterCollection.Count;
			}
		}

		public void Clear()
		{
			CharacterCollection.Clear();
		}

		/// <summary>
		/// Reads by index first, so an out-of-range index throws before the list changes. Removal
		/// then takes the first equal element.
		/// </summary>
		public IdentityData Remove( int index)
		{
			IdentityData toRemove = CharacterCollection[ index ];
			CharacterCollection.Remove( toRemove );
			return toRemove;
		}

		public void Remove( Object obj )
		{
			CharacterCollection.Remove( obj );
		}

		[XmlIgnore()]
		public IdentityDataCollection CharacterCollection
		{
			get
			{
				if( this.__CharacterCollection == null) this.__CharacterCollection = new IdentityDataCollection();
				return this.__CharacterCollection;
			}
			set
			{
				this.__CharacterCollection = value;
			}
		}
		/// <summary>
		/// Each character is an IdentityData written as a Character element directly under
		/// MyPlayerCharacters.
		/// </summary>
		[XmlElement( Type=typeof( IdentityData ), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.gametable.example/Session/v1", ElementName="Character", IsNullable=false)]
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public IdentityDataCollection __CharacterCollection;
	}
}
