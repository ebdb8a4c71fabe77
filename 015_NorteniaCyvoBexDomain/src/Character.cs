/*
 * Defines a game character that can be owned and controlled, with a name abbreviation, faction,
 * map size, portrait and token images, notes, a free-form property bag and named dice rolls.
 * Setters raise a change event for their own property, and image changes also raise
 * PropertyChanged so that bindings refresh. The static factories give each new character a fresh
 * GUID id and, except where an owner is passed, make Participant.LocalParticipant the owner.
 * UpdateTypeSpecificState copies another character's state into this one inside
 * BeginUpdate/EndUpdate, and Copy relies on it through UpdateFrom. Portrait and token replacement
 * is marshalled to the UI thread and passed through ContentUpdater.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.GameSystems;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
	[Serializable]
	public class Character : BaseDomainObject, ICopyable<Character>, ICharacter, IPropertySet, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Describes the gender of a character
		/// </summary>
		public enum GenderEnum
		{
			Unknown = 0,
			Male = 1,
			Female = 2
		}

		#region Variables
		/// <summary>
		/// Null means "not set"; the NameAbbreviation getter then derives a value from Name, so
		/// this field and the getter can differ.
		/// </summary>
		private string m_nameAbbreviation;
		/// <summary>
		/// Null means no portrait, which is what HasPortrait tests; this field is only replaced
		/// inside the UI-thread callback of UpdatePortraitContent.
		/// </summary>
		private Content<Image> m_portrait;
		private Content<Image> m_token;
		/// <summary>
		/// Never holds an empty string, because the FactionName setter stores null in its place.
		/// </summary>
		private string m_factionName;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		public event EventHandler NameAbbreviationChanged;
		public event EventHandler PortraitChanged;
		public event EventHandler TokenChanged;
		public event EventHandler SizeChanged;
		public event EventHandler FactionChanged;
		public event EventHandler NotesChanged;
		public event EventHandler Updated;


		/// <summary>
		/// Raised once at the end of a batch of note changes in ApplyNoteUpdates, not once per
		/// note.
		/// </summary>
		public void FireUpdated()
		{
			EventUtility.FireEvent( Updated, this, EventArgs.Empty );
		}

		/// <summary>
		/// Plain auto-property with no change event; UpdateTypeSpecificState assigns the source's
		/// instance to it.
		/// </summary>
		public ColorScheme Colors
		{
			get; set;
		}

		#endregion

		#region Construction

		/// <summary>
		/// Constructs a Character
		/// </summary>
		[Obsolete("Use a ctor that specifies owner.")]
		public Character( string id, string name )
			: this( id, name, (Identity<string>)null )
		{
		}

		/// <summary>
		/// A null owner becomes a null owner identity instead of throwing.
		/// </summary>
		public Character( string id, string name, Participant owner )
			: this( id, name, owner != null ? owner.Identity : null )
		{
		}

		/// <summary>
		/// The owner id is wrapped in an identity with an empty name.
		/// </summary>
		public Character( string id, string name, string ownerId )
			: this( id, name, new Identity<string>( ownerId, string.Empty ) )
		{
		}
		#endregion

		#region Variables
		/// <summary>
		/// Exposed directly through Notes, so edits made through that list raise no event.
		/// </summary>
		private readonly List<Note> m_notes = new List<Note>();
		/// <summary>
		/// This initializer runs for every constructor and reads GameSystem.Current, so a current
		/// game system must exist before any Character is created.
		/// </summary>
		private NamedValue<Size> m_size = GameSystem.Current.CharacterSizes.DefaultValue;
		/// <summary>
		/// Backing store for the indexer; a missing key and a stored null both read back as null,
		/// and HasProperty tells the two apart.
		/// </summary>
		private readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
		private readonly Dictionary<string, DiceRoll> m_diceRolls = new Dictionary<string, DiceRoll>();
		#endregion

		#region Methods
		/// <summary>
		/// Every other constructor chains to this one.
		/// </summary>
		public Character( string id, string name, Identity<string> owner )
			: base( id, name, CyvoBexObjectTypeEnum.Character, owner )
		{

		}

		/// <summary>
		/// Compares content rather than identity: name, faction, abbreviation (including the
		/// derived fallback), size, portrait and token specs, owner and controller. Notes, colors,
		/// properties and dice rolls are not compared.
		/// </summary>
		public bool Equals( Character other )
		{
			if( null == other ) return false;
			if( ReferenceEquals( this, other ) ) return true;
			if( !Equals( Name, other.Name ) ) return false;
			if( !Equals( m_factionName, other.m_factionName ) ) return false;
			if( !Equals( NameAbbreviation, other.NameAbbreviation ) ) return false;
			if( !Equals( m_size, other.m_size ) ) return false;
			if( !Content<Image>.EqualSpecs( m_portrait, other.m_portrait ) ) return false;
			if( !Content<Image>.EqualSpecs( m_token, other.m_token ) ) return false;
			if( !Equals( OwningParticipant, other.OwningParticipant ) ) return false;
			if( !Equals( ControllingParticipant, other.ControllingParticipant ) ) return false;
			return true;
		}

		public override bool Equals( object obj )
		{
			if( null == obj ) return false;
			if( ReferenceEquals( this, obj ) ) return true;
			return Equals( obj as Character );
		}

		/// <summary>
		/// Uses only Id, so a character keeps the same hash code when it is renamed or edited.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// A missing key reads as null.
		/// </summary>
		public object this[ string key ]
		{
			get
			{
				return m_props.ContainsKey( key ) ? ( m_props[ key ] ) : null;
			}
			set
			{
				// Overwrites any existing value and raises PropertyChanged with the key as the
				// property name, even when the value has not changed.
				m_props[ key ] = value;
				FirePropertyChanged( key );
			}
		}

		public bool HasProperty( string key )
		{
			return m_props.ContainsKey( key );
		}

		/// <summary>
		/// Returns the live dictionary, so writes made through it skip the PropertyChanged event
		/// that the indexer raises.
		/// </summary>
		public IDictionary<string, object> Properties
		{
			get
			{
				return m_props;
			}
		}

		public IDictionary<string, DiceRoll> DiceRolls
		{
			get
			{
				return m_diceRolls;
			}
		}

		public bool CanBeControlledBy( Participant participant )
		{
			if( null == participant ) return false;
			return CanBeControlledBy( participant.Id, participant.Role );
		}

		/// <summary>
		/// A GM may control any character. With no controller set, only a GM may; otherwise the id
		/// must match. For example, a player whose id matches ControllingParticipant.Id gets true,
		/// and the same player gets false when no controller is set.
		/// </summary>
		public bool CanBeControlledBy( string participantId, ParticipantRole participantRole )
		{
			if( null == participantId ) return false;
			if( null == participantRole ) return false;
			bool isGM = Equals( participantRole, ParticipantRole.GM );
			if( null == ControllingParticipant ) return isGM;
			if( isGM ) return true;
			return Equals( ControllingParticipant.Id, participantId );
		}

		/// <summary>
		/// True if the local participant has EditAnyCharacter, is the controller, or is the owner.
		/// Throws if no local participant has been set.
		/// </summary>
		public bool CanBeEditedByLocalParticipant()
		{
			if( null == Participant.LocalParticipant )
			{
				throw new InvalidStateException( "Participant.LocalParticipant should be initialized by now." );
			}
			return ( Participant.LocalParticipant.HasPrivilege( ActionPrivilege.EditAnyCharacter ) || ( null != ControllingParticipant && Equals( Participant.LocalParticipant.Id, ControllingParticipant.Id ) ) || Equals( Participant.LocalParticipant.Identity, OwningParticipant ) );
		}

		public void Rename( string newName )
		{
			Name = newName;
		}

		/// <summary>
		/// The static object.Equals returns true for two nulls and false when only one side is
		/// null, and only then calls the virtual Equals.
		/// </summary>
		public static bool operator ==( Character left, Character right )
		{
			return Equals( left, right );
		}

		public static bool operator !=( Character left, Character right )
		{
			return !Equals( left, right );
		}

		#endregion

		#region Create New Character Methods
		/// <summary>
		/// Needs Participant.LocalParticipant to be set, because it supplies the owner.
		/// </summary>
		public static Character NewCharacterNoName()
		{
			return new Character( NewId(), "Unnamed", Participant.LocalParticipant.Identity );
		}

		public static Character NewCharacter( string name )
		{
			return new Character( NewId(), name, Participant.LocalParticipant.Identity );
		}

		/// <summary>
		/// The given participant becomes both owner and controller.
		/// </summary>
		public static Character NewCharacter( string name, Participant owner )
		{
			Character ch = new Character( NewId(), name, owner.Identity );
			ch.ControllingParticipant = owner.Identity;
			return ch;
		}

		/// <summary>
		/// Copies only the name, abbreviation field, portrait, size and token. The copy gets a new
		/// id, and the local participant becomes its owner; faction, notes, properties, dice rolls
		/// and controller are not copied.
		/// </summary>
		public static Character NewFromTemplate( Character ch )
		{
			Character newCharacter = new Character( NewId(), ch.Name, Participant.LocalParticipant.Identity );
			newCharacter.m_nameAbbreviation = ch.NameAbbreviation;
			newCharacter.m_portrait = ch.m_portrait;
			newCharacter.m_size = ch.Size;
			newCharacter.m_token = ch.m_token;
			return newCharacter;
		}

		/// <summary>
		/// Appends a 1-based index to the name and abbreviation. For example, template "Orc" with
		/// no abbreviation and count 2 gives "Orc1"/"O1" and "Orc2"/"O2". A count of 0 gives an
		/// empty array, and a negative count throws when the array is allocated.
		/// </summary>
		public static Character[] NewFromTemplate( Character template, int count )
		{
			Character[] chars = new Character[ count ];
			for( int i = 0; i < count; i++ )
			{
				int index = i + 1;
				Character newChar = NewFromTemplate( template );
				newChar.Name = template.Name + index;
				newChar.NameAbbreviation = null == template.NameAbbreviation ? null : template.NameAbbreviation + index;
				chars[ i ] = newChar;
			}
			return chars;
		}

		/// <summary>
		/// A new GUID string, so each created character gets an id that is unique in practice.
		/// </summary>
		private static string NewId()
		{
			return Guid.NewGuid().ToString();
		}
		#endregion

		#region Properties
		[System.ComponentModel.Category( "Common" )]
		public string NameAbbreviation
		{
			get
			{
				// Falls back to the first letter of Name, e.g. "Goblin" gives "G"; an empty Name
				// gives an empty abbreviation.
				return m_nameAbbreviation ?? ( string.IsNullOrEmpty( Name ) ? string.Empty : Name.Substring( 0, 1 ) );
			}
			set
			{
				// Assigning the current value raises no event; assigning null brings back the
				// first-letter fallback.
				if( Equals( m_nameAbbreviation, value ) ) return;
				m_nameAbbreviation = value;
				Fire( NameAbbreviationChanged );
			}
		}

		[System.ComponentModel.Category( "Encounter" )]
		public string FactionName
		{
			get
			{
				return m_factionName;
			}
			set
			{
				if( Equals( m_factionName, value ) ) return;
				// An empty string is stored as null, so the getter never returns "".
				m_factionName = string.IsNullOrEmpty( value ) ? null : value;
				EventUtility.FireEvent( FactionChanged, this, EventArgs.Empty );
			}
		}

		[System.ComponentModel.Category( "Map" )]
		public NamedValue<Size> Size
		{
			get
			{
				return m_size;
			}
			set
			{
				// Raises SizeChanged only for a value that differs from the current one.
				if( Equals( m_size, value ) ) return;
				m_size = value;
				Fire( SizeChanged );
			}
		}

		public bool HasPortrait
		{
			get
			{
				return m_portrait != null;
			}
		}

		public Image Portrait
		{
			get
			{
				// Goes through CopyOfContentValue rather than returning the stored image.
				return CopyOfContentValue( m_portrait );
			}
		}

		[System.ComponentModel.Category( "Map" )]
		public bool HasToken
		{
			get
			{
				return m_token != null;
			}
		}

		[System.ComponentModel.Category( "Map" )]
		public Image Token
		{
			get
			{
				return CopyOfContentValue( m_token );
			}
		}

		public Content<Image> PortraitContent
		{
			get
			{
				return m_portrait;
			}
			set
			{
				UpdatePortraitContent( value );
			}
		}

		private void UpdatePortraitContent( Content<Image> content )
		{
			// The field is passed by ref to ContentUpdater inside the UI-thread callback, along
			// with this object's change handler and event.
			ThreadDispatcher.RunOnUIThread( () => ContentUpdater.UpdateContent( "Character.Portrait", ref m_portrait, content, FirePortraitChanged, PortraitChanged, this ) );
		}

		[System.ComponentModel.Category( "Map" )]
		public Content<Image> TokenContent
		{
			get
			{
				return m_token;
			}
			set
			{
				UpdateTokenContent( value );
			}
		}

		private void UpdateTokenContent( Content<Image> content )
		{
			ThreadDispatcher.RunOnUIThread( () => ContentUpdater.UpdateContent( "Character.Token", ref m_token, content, FireTokenChanged, TokenChanged, this ) );
		}

		/// <summary>
		/// Handler given to ContentUpdater; it also signals the thumbnail, because Thumbnail
		/// returns the portrait content.
		/// </summary>
		private void FirePortraitChanged( object sender, EventArgs e )
		{
			FirePortraitChanged();
			FireThumbnailChanged();
		}

		private void FirePortraitChanged()
		{
			// Explicitly fire event here so that bindings will update correctly
			Fire( PortraitChanged );
			FirePropertyChanged( "Portrait" );

			//Non-intuitively this is required because there is a binding to "Thumbnail property
			//and a change in "Portrait" does not fire a change in thumbnail 
			if( !HasToken )
			{
				FireTokenChanged();
			}
		}



		private void FireTokenChanged( object sender, EventArgs e )
		{
			FireTokenChanged();
		}

		private void FireTokenChanged()
		{
			// Explicitly fire event here so that bindings will update correctly
			Fire( TokenChanged );
			FirePropertyChanged( "Token" );
		}

		/// <summary>
		/// Does nothing when no handler is subscribed.
		/// </summary>
		private void FirePropertyChanged( string propName )
		{
			if( null != PropertyChanged )
			{
				PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( propName ) );
			}
		}

		public IList<Note> Notes
		{
			get
			{
				return m_notes;
			}
		}

		#endregion

		#region Override Methods


		/// <summary>
		/// Copies the source's raw abbreviation field rather than its getter, so a derived fallback
		/// does not become a stored value. Assignment goes through the setters, so change events
		/// fire for the values that differ. Notes are replaced with the source's own Note
		/// instances, and portrait and token go through the UI-thread update path.
		/// </summary>
		protected override void UpdateTypeSpecificState( IDomainObject obj )
		{
			BeginUpdate();
			Character sourceCharacter = TypeUtility.RequireType<Character>( obj );
			NameAbbreviation = sourceCharacter.m_nameAbbreviation;
			FactionName = sourceCharacter.m_factionName;
			Size = sourceCharacter.m_size;
			Colors = sourceCharacter.Colors;

			m_notes.Clear();
			m_notes.AddRange( sourceCharacter.Notes );

			UpdatePortraitContent( sourceCharacter.PortraitContent );
			UpdateTokenContent( sourceCharacter.TokenContent );
			EndUpdate();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Get the identity of this Character
		/// </summary>
		/// <value>The identity of this Character</value>
		[System.ComponentModel.Browsable( false )]
		public Identity<string> Identity
		{
			get
			{
				// A new Identity is built from the current Id and Name on every read, so it
				// reflects any rename.
				return new Identity<string>( Id, Name );
			}
		}

		public static string TypeName
		{
			get
			{
				return CyvoBexObjectTypeEnum.Character.ToString();
			}
		}
		#endregion

		public bool HasNotes
		{
			get
			{
				return this.Notes != null && this.Notes.Count > 0;
			}
		}

		/// <summary>
		/// The copy keeps the same Id and owner, and UpdateFrom fills in the rest of its state from
		/// this character.
		/// </summary>
		public Character Copy()
		{
			Character copy = new Character( Id, Name, OwningParticipant );
			copy.UpdateFrom( this );
			return copy;
		}

		/// <summary>
		/// A null or empty array returns at once without raising Updated.
		/// </summary>
		public void ApplyNoteUpdates( ContentChange[] changes )
		{
			if( changes.IsNullOrEmpty() )
			{
				return;
			}

			foreach( ContentChange change in changes )
			{
				if( null == change )
				{
					continue;
				}
				// A change flagged NewContent always adds a new note and is never matched against
				// existing notes.
				if( change.ChangeType.IsSet( ContentChange.ChangeTypeEnum.NewContent ) )
				{
					Note newNote = new Note( change.ContentUri, change.NewName, change.NewContent.ContentType, change.NewContent.Content);
					m_notes.Add( newNote );
				}
				else
				{
					Note existingNote = m_notes.FirstOrDefault( n => n.Id == change.ContentUri );
					if( null == existingNote )
					{
						Logger.LogWarningFormat( "Attempt to apply changes to non-existent note: {0}", change.ContentUri );
						return;
					}
					// Rename is checked before Existing, so a change flagged with both only
					// renames the note; a null new name or null new content leaves the note
					// unchanged.
					if( change.ChangeType.IsSet( ContentChange.ChangeTypeEnum.Rename ) )
					{
						if( null != change.NewName )
						{
							existingNote.Title = change.NewName;
						}
					}
					else if( change.ChangeType.IsSet( ContentChange.ChangeTypeEnum.Existing ) )
					{
						if( null != change.NewContent )
						{
							existingNote.ContentValue = change.NewContent;
						}
					}
				}
			}
			FireUpdated();
		}

		public Note FindNoteWithId( string noteId )
		{
			// SingleOrDefault throws if two notes share an id, so note ids must be unique within a
			// character.
			return m_notes.SingleOrDefault( n => n.Id == noteId );
		}

		/// <summary>
		/// The portrait content doubles as the thumbnail, which is why portrait changes also raise
		/// the thumbnail notification.
		/// </summary>
		public override Content<Image> Thumbnail
		{
			get
			{
				return PortraitContent;
			}
		}
	}
}
