/*
 * Converts characters between the domain model and the version 1 character XML type. FromData
 * builds the character with IsInitializing set and fills its fields. It resolves the portrait and
 * token references, each with a generated placeholder. It reads notes from the newer serialized
 * list, or else from the legacy collection, and lets the host claim content ownership, firing one
 * change event. ToData writes the reverse; when SupportOldClients is on, it also writes legacy
 * note entries.
 */
using System.Collections.Generic;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Persist;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.Commons.XML;
using Nortenia.CyvoBex.Data.Character.V1;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using static Nortenia.CyvoBex.Domain.Participant;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Resources;
using Character=Nortenia.CyvoBex.Domain.Character;
using Color=System.Drawing.Color;

namespace Nortenia.CyvoBex.DAO
{
    public class CharacterConverter : BaseDomainObjectConverter, IDomainObjectConverter<Character, Data.Character.V1.Character>
    {
        private readonly LogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.DAO.CharacterConverter" );

        /// <summary>
        /// The XML namespace characters are written in.
        /// </summary>
        public const string CurrentNamespaceId = Data.Character.V1.Declarations.SchemaVersion;

        /// <summary>
        /// Static, so it applies to every instance. It is true by default, so each note is written
        /// twice: in the serialized form and as a legacy entry.
        /// </summary>
        public static bool SupportOldClients { get; set; }

        static CharacterConverter()
        {
            SupportOldClients = true;
        }

        public CharacterConverter( IContentResolver contentResolver )
            : base( contentResolver )
        {
        }

        private static Bitmap CreateCharacterImagePlaceholder( Data.Character.V1.Character data )
        {
            // Draws a 300x300 light grey image and passes both the name and the abbreviation to
            // BestFitTextRenderer over the whole area. An hourglass is drawn at (141,137).
            var textParams = new TextParams( SystemFonts.SmallCaptionFont, 8, 72, StringAlignment.Center, StringAlignment.Center, StringTrimming.Character );

            Bitmap destImage = new Bitmap( 300, 300 );
            using( var graphics = Graphics.FromImage( destImage ) )
            {
                graphics.Clear( Color.LightGray );
                BestFitTextRenderer.DrawText
                    ( graphics,
                      1,
                      Color.Black,
                      new Rectangle( 0, 0, destImage.Width, destImage.Height ),
                      data.Name,
                      data.NameAbbreviation,
                      textParams );

                graphics.DrawImage( ProductResources.img_hourglass, 141, 137 );
            }
            return destImage;
        }

        public Character FromData( Data.Character.V1.Character data )
        {
            if( null == data )
                return null;
            else
            {
                // When no size element was stored, the character defaults to a size of 1x1.
                Size size = null == data.__Size ? new Size( 1, 1 ) : GraphicObjectConverter.FromData( data.Size );

                // The owner is parsed once and used both for the constructor and for
                // OwningParticipant.
                var owner = FromData( data.Owner );
                var controller = FromData( data.ControllingParticipant );
                Character character = new Character( data.Id, data.Name, owner );
                // Set before any field is filled and cleared only after ownership handling, so
                // every assignment and the change event below happen while it is true.
                character.IsInitializing = true;
                character.Revision = data.Revision;
                character.NameAbbreviation = data.NameAbbreviation;
                character.FactionName = data.Faction;
                character.Size = new NamedValue<Size>( data.SizeDescription, size );
                character.ControllingParticipant = controller;
                character.OwningParticipant = owner;
                character.Colors = null == data.__Colors ? null : FromData( data.Colors );
                // The portrait and the token each get their own placeholder bitmap, so the two
                // never share an instance.
                character.PortraitContent = null == data.__Portrait ? null : ParseContentRefData<Image>( data.Portrait, CreateCharacterImagePlaceholder( data ) );
                character.TokenContent = null == data.__Token ? null : ParseContentRefData<Image>( data.Token, CreateCharacterImagePlaceholder( data ) );


                var ch = character;
                ReadNoteData( ch, data.Notes, data.Notes2 );

                // Both the portrait and the token are checked in this
                // load.
                if( TakeOwnershipIfLocal( ch.PortraitContent ) | TakeOwnershipIfLocal( ch.TokenContent ) )
                {
                    // One change event covers both pieces of content, even if both changed owner.
                    DomainObjectEventChannel.Instance.FireDomainObjectChanged( this, ch );
                }
                ch.IsInitializing = false;


                return character;
            }
        }

        private void ReadNoteData( Character ch, Notes notes, NotesData serializedNotes )
        {
            // Clears any leftover notes so that loading cannot add duplicates to notes already
            // present.
            if( ch.Notes.Count > 0 )
            {
                m_logger.LogWarning( "NoteSet should be empty when we're loading character notes." );
                ch.Notes.Clear();
            }

            // The newer serialized list takes priority when it has entries. The legacy collection
            // is read only when that list is null or empty.
            if( null != serializedNotes && serializedNotes.Count > 0 )
            {
                foreach( string noteData in serializedNotes )
                {
                    Note note = Note.Deserialize( noteData );
                    ch.Notes.Add( note );
                }
            }
            else if( null != notes && null != notes.__NoteCollection && notes.NoteCollection.Count > 0 )
            {
                foreach( ShareableContentData cd in notes.NoteCollection )
                {
                    ContentSpec spec = ContentSpecConverter.FromData( cd.ContentRef );
                    // Legacy notes are always read as RTF. The note id comes from the content
                    // reference's Uri and the title from the metadata name.
                    ContentType type = ContentType.TextRtf;
                    Note note = new Note( spec.Uri, cd.Metadata.Name, type, Base64EncodedBytes.FromEncoded( cd.ContentBase64 ) );
                    ch.Notes.Add( note );
                    // Marks the character as converted from the legacy note format on load.
                    ch.WasTransformedOnLoad = true;
                }
            }
        }

        /// <summary>
        /// Returns true only when content is present, loaded, owned by another participant, and the
        /// local participant is the host; the local id then becomes the owner. For example, when
        /// the host loads a token owned by participant B, the owner becomes the host and the result
        /// is true.
        /// </summary>
        private bool TakeOwnershipIfLocal( Content<Image> content )
        {
            if( null == content )
                return false;
            else if( ContentStatusEnum.LOADED != content.Status )
                return false;
            else if( IsOwnedByAnotherParticipant( content.Spec ) && LocalParticipant.IsHost )
            {
                m_logger.LogDebugFormat( "Taking ownership of content found locally by the game organizer: {0}", content.Spec );
                content.Spec.Owner = LocalParticipant.Id;
                return true;
            }
            else
                return false;
        }

        public Data.Character.V1.Character ToData( Character ch )
        {
            if( null == ch )
                return null;
            else
            {
                // Owner and controller go through the identity helper, so a blank id is written as
                // null.
                var data = new Data.Character.V1.Character
                {
                    Id = ch.Id,
                    Revision = ch.Revision,
                    Name = ch.Name,
                    NameAbbreviation = ch.NameAbbreviation,
                    Faction = ch.FactionName,
                    Size = new SizeData {Width = ch.Size.Value.Width, Height = ch.Size.Value.Height},
                    SizeDescription = ch.Size.Name,
                    Owner = ToData( ch.OwningParticipant ),
                    ControllingParticipant = ToData( ch.ControllingParticipant )
                };

                // A portrait or token reference is written only when the character has one;
                // otherwise the element stays unset.
                if( ch.HasPortrait )
                {
                    data.Portrait = ToData( ch.PortraitContent.Spec );
                }
                if( ch.HasToken )
                {
                    data.Token = ToData( ch.TokenContent.Spec );
                }

                data.Colors = ToData( ch.Colors );

                if( ch.HasNotes )
                {
                        // Notes are appended to the collections already on data.Notes and
                        // data.Notes2; none are created here.
                        LoadCharacterNotesToNoteData( ch.Notes, data.Notes, data.Notes2 );
                }

                return data;
            }
        }

        private void LoadCharacterNotesToNoteData( IEnumerable<Note> noteSet, Notes notes, NotesData serializedNotes )
        {
            foreach( var note in noteSet )
            {
                // Every note goes into the serialized list. With SupportOldClients on, each note
                // also gets a legacy entry whose body is only the obsolete-format warning, keeping
                // its id and title.
                serializedNotes.Add( note.Serialize() );
                if( SupportOldClients )
                {
                    var shareableContentData = new ShareableContentData
                    {
                        ContentBase64 = ProductResources.ObsoleteNoteFormatWarning.ToBase64(),
                        Metadata = new ShareableObjectMetadata {Name = note.Title, IsShared = true},
                        ContentRef = new ContentRefData {ContentType = ContentType.TextRtf.ToString(), Uri = note.Id}
                    };
                    notes.Add( shareableContentData );
                }
            }
        }
    }
}
