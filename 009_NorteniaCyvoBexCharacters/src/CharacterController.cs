/*
 * Manages characters in the user interface: it builds the gallery's context-menu buttons, turns
 * their clicks into events on the user action channel, shows character forms and applies what the
 * user edited, and places each loaded character in the portrait bar and gallery according to who
 * shares, controls and owns it. Edits are recorded by a change recorder and applied through the
 * character updater while the autosave watcher is suspended. The CharacterGallery and
 * CharacterStatusBar setters must run before OnJoinComplete, any menu click, LoadCharacter or
 * RemoveFromUI, because those use the two fields without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.WindowsNative;
using Nortenia.WinControls.DevExpressExtensions;

namespace Nortenia.CyvoBex.Characters
{
	public class CharacterController : ICharacterController
	{
		private readonly LogHelper m_logger = new LogHelper( LogName );
		private readonly TypeUtility m_typeUtility = new TypeUtility( LogName );

		private ICharacterStatusControlBar m_characterStatusBar;
		private IDomainObjectGallery m_characterGallery;
		private IGalleryManager m_galleryManager;
		/// <summary>
		/// Autosave worker for characters owned by the local participant; it is suspended while
		/// form edits are applied so those updates go through as one batch.
		/// </summary>
		private readonly AutoSaveCharacterWatcher m_characterWatcher;
		private readonly CharacterUpdater m_characterUpdater;
		const string LogName = "Nortenia.CyvoBex.Characters.CharacterController";


		/// <summary>
		/// Static accessor with a public setter; nothing in this class assigns it.
		/// </summary>
		public static ICharacterController Current { get; set; }

		public CharacterController( ICyvoBexDAO dao, IContentResolver contentResolver, IGame game )
		{
			// The two-second interval is passed to the AutoSaveWorker base along with the DAO used
			// for saving.
			m_characterWatcher = new AutoSaveCharacterWatcher( dao, TimeSpan.FromSeconds( 2 ) );

			m_characterUpdater = new CharacterUpdater( contentResolver );

			EventChannelBroker.CharacterEventChannel.RequestedViewCharacter +=
				OnRequestViewCharacter;

			//Listen for session share updates & create the proper doman object type
			var sharedObjectEventChannel = ShareableObjectEventChannel.Default;
			// Shared objects tagged as Character are turned into Character domain objects by a
			// handler that holds the same DAO.
			sharedObjectEventChannel.Subscribe( Interfaces.CyvoBexObjectTypeEnum.Character, new SharedObjectHandler<Character>( dao ) );

			// The four buttons are only built here; OnJoinComplete decides which of them the
			// gallery's context menu gets.
			m_barItemSendToPortraitBar = new BarButtonItem
			                             	{
			                             		Name = "m_barItemSendToPortraitBar",
			                             		Caption = CharacterResources.str_SendToPortraitBar_Caption,
			                             		Hint = CharacterResources.str_SendToPortraitBar_Hint
			                             	};
			m_barItemSendToPortraitBar.ItemClick += m_barItemSendToPortraitBar_ItemClick;

			m_barItemEditViewCharacter = new BarButtonItem
			                             	{
			                             		Name = "m_barItemEditViewCharacter",
			                             		Caption = CharacterResources.str_EditCharacter_Caption,
			                             		Hint = CharacterResources.str_ViewCharacter_Hint,
					                          Glyph = UIResources.img_Edit_16,
					                          LargeGlyph = UIResources.img_Edit_32
			                             	};
			m_barItemEditViewCharacter.ItemClick += m_barItemEditViewCharacter_ItemClick;

			m_barItemDelete = new BarButtonItem
			                             	{
			                             		Name = "m_barItemDelete",
			                             		Caption = UIResources.str_Remove,
					                          Glyph = UIResources.img_Delete_16x16,
					                          LargeGlyph = UIResources.img_Delete_32x32
			                             	};
			m_barItemDelete.ItemClick += m_barItemRemove_ItemClick;

			m_barItemAssignControl = new BarButtonItem
			                         	{
			                         		Name = "m_barItemAssignControl",
			                         		Caption = UIResources.str_AssignCharacter_Caption,
					                      Hint = UIResources.str_AssignCharacter_Hint,
					                      Glyph = UIResources.img_SteeringWheel_16,
					                      LargeGlyph = UIResources.img_SteeringWheel_32
			                         	};
			m_barItemAssignControl.ItemClick += m_barItemAssignControl_ItemClick;
		}

		private readonly BarButtonItem m_barItemSendToPortraitBar;
		private readonly BarButtonItem m_barItemEditViewCharacter;
		private readonly BarButtonItem m_barItemDelete;
		private readonly BarButtonItem m_barItemAssignControl;

		public void OnJoinComplete()
		{
			BarItem[] MenuItemArray = new BarItem[] {
				m_barItemSendToPortraitBar, m_barItemEditViewCharacter, m_barItemAssignControl, m_barItemDelete};

			BarItem[] ParticipantArray = new BarItem[]
			{
				m_barItemSendToPortraitBar, m_barItemEditViewCharacter, m_barItemDelete
			};

			// A host or GM gets all four items, including assign control; any other participant
			// gets the three items without it.
			m_characterGallery.SetContextMenuItems( Participant.LocalParticipant.IsHost || Participant.LocalParticipant.IsGM ? MenuItemArray : ParticipantArray );
		}

		private void m_barItemAssignControl_ItemClick( object sender, ItemClickEventArgs e )
		{
			// The extract can return null, for example when no character item was right-clicked,
			// and AssignCharacterToParticipant then returns at once.
			var ch = m_characterGallery.ExtractFromRightClickedGalleryItem<Character>();

			AssignCharacterToParticipant(ch);
		}

		public void AssignCharacterToParticipant(Character ch)
		{
			if (ch == null) return;

			//Popup dialog of players on rendevous
			var pdlg = new ParticipantSelectorDialog
			           	{
			           		Participants = GetParticipantIdentities(),
			           		SelectedParticipant = ch.ControllingParticipant,
			           		Text = UIResources.str_AssignCharacter_Caption
			           	};

			// Only OK sends anything; on cancel the character is left as it was.
			if( DialogResult.OK == pdlg.ShowDialog() )
			{
				//User selected a participant - send it out over the network
				var pid = pdlg.SelectedParticipant;

				// The new controller is not set on ch here; the change is packaged as a
				// DomainObjectChanged and fired on the user action channel.
				var evt = new DomainObjectChanged( true, ch );
				evt.AddChange( x => x.ControllingParticipant, pid );
				UserActionChannel.FireUserActionEvent( this, evt );
			}
		}

		private static IEnumerable<Identity<string>> GetParticipantIdentities()
		{
			// Select is a deferred LINQ query, so the participant list is read when the dialog
			// enumerates it, not when this method returns.
			return ContextBroker.Current.SessionContext.Participants.Select( participant => participant.Identity );
		}

		/// <summary>
		/// Assume this is a character to be removed from the session
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_barItemRemove_ItemClick( object sender, ItemClickEventArgs e )
		{
			var character = m_characterGallery.ExtractFromRightClickedGalleryItem<Character>();
			if( character == null ) return;

			// The character leaves the local gallery first, then a delete request for its Ref is
			// fired, with the menu item's sender passed on.
			m_characterGallery.Remove( character.Ref );

			UserActionChannel.FireRequestedDeleteDomainObject( sender, character.Ref );
		}

		private void m_barItemEditViewCharacter_ItemClick( object sender, ItemClickEventArgs e )
		{
			var character = m_characterGallery.ExtractFromRightClickedGalleryItem<Character>();
			if( character == null ) return;

			ShowEditCharacterForm( character );
		}

		private void m_barItemSendToPortraitBar_ItemClick( object sender, ItemClickEventArgs e )
		{
			var character = m_characterGallery.ExtractFromRightClickedGalleryItem<Character>();
			if( character == null ) return;

			// Only a request is fired; this handler adds nothing to the portrait bar itself.
			UserActionChannel.FireRequestedAddDomainObjectToContext( this, new DomainObjectEventArgs( character ) );
		}

		private void OnRequestViewCharacter( object sender, ObjectEventArgs<Character> e )
		{
			// Characters the local participant cannot control get an information box instead of
			// the form.
			if( RulesOfEngagement.Current.LocalParticipantCanControlObject( e.Object ) )
			{
				ShowEditCharacterForm( e.Object );
			}
			else
			{
				ApplicationObjects.Current.UserInterfaceObjects.DialogFactory.CreateMessageBox().ShowInfo( "Cannot View This Character", "Sorry, you are not allowed to view that character.\nYour host may choose to allow everyone to view all characters\nby selecting Open Table from Table Options on the Main ribbon tab." );
			}
		}

		#region Implementation of ICharacterController

		public ICharacterStatusControlBar CharacterStatusBar
		{
			// Write-only; LoadCharacter and RemoveFromUI use this bar without checking for null.
			set { m_characterStatusBar = value; }
		}

		public IDomainObjectGallery CharacterGallery
		{
			set
			{
				m_characterGallery = value;
				// Each assignment builds a new GalleryManager from the gallery's spec and
				// registers the drag callback on it again.
				m_galleryManager = new GalleryManager<IShareableObject>( m_characterGallery.GallerySpec );
				m_galleryManager.SupportDrag( GetCharacterDragData );
			}
		}

		private void GetCharacterDragData( IDataObject dataObject, Object draggeditem )
		{
			// A dragged item that is not an IShareableObject gives null, and the drag then carries
			// no data.
			var shareableCharacter = m_typeUtility.WarnIfNotType< IShareableObject >( draggeditem );
			if (shareableCharacter == null) return;

			var character = shareableCharacter.ExtractResolvedObject<Character>();
			if (character == null)
			{
				m_logger.LogWarning( "Refusing to allow drag of unresolved Shareable Character object: " + shareableCharacter.Caption );
				return;
			}
			// The drag data is keyed by the string "DomainObjectRef", taken from the type's name,
			// and carries the character's Ref, not the object.
			dataObject.SetData( typeof( DomainObjectRef ).Name, character.Ref );
		}

		/// <summary>
		/// Brings up a character editing form for a new character owned by the local participant.
		/// </summary>
		/// <returns>A new character created by the user, or null if the character creation is canceled.</returns>
		public Character CreateCharacter()
		{
			var character = Character.NewCharacterNoName();
			// The new character's owner is built from the local participant's id and name before
			// the form opens.
			character.OwningParticipant = new Identity<string>(Participant.LocalParticipant.ParticipantId,Participant.LocalParticipant.Name);

			// Returns null on cancel; the character is not added to the game context here, which
			// AddCharacter does.
			return ShowNewCharacterForm( character, SingletonBroker.GetInstance<IGamePresentation>() );

		}
		
		public void RemoveFromUI( DomainObjectRef domainObject )
		{
			m_logger.LogDebugFormat( "Attempting to remove {0} from character portrait bar.", domainObject );
			
			// The status entry is found by the URI of the given reference.
			m_characterStatusBar.RemoveCharacterStatus( domainObject.URI );
		}

		#endregion


		/// <summary>
		/// Shows the editing character sheet, but make no changes to the rest of
		/// the UI.  If the character was changed by the user, the character object
		/// returned from the dialog has the new changes.
		/// </summary>
		/// <param name="character">Character to edit</param>
		/// <param name="owner"></param>
		private Character ShowNewCharacterForm( Character character, IWin32Window owner )
		{
			// The finally block puts back the default cursor even when building or showing the
			// form throws.
			try
			{
				//This might take a while, but the UI should be freezing up for the next second or two...
				Cursor.Current = Cursors.WaitCursor;

				var changeRecorder = m_characterUpdater.CreatePropertyChangeRecorder( character );
				ICharacterForm form = CreateCharacterForm(character, changeRecorder);

				// Modal form: on OK the recorded changes go into the character before it is
				// returned; on any other result they are thrown away.
				if ( DialogResult.OK == form.ShowFormAsDialog( owner ) )
				{
					ApplyCharacterChanges(character, changeRecorder, form);
					return character;
				}

				return null;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private static ICharacterForm CreateCharacterForm( Character character, PropertyChangeRecorder<Character> changeRecorder )
		{
			// The second argument comes from CanBeEditedByLocalParticipant and is passed along
			// with the recorder the form writes into.
			return new CharacterForm2( character, character.CanBeEditedByLocalParticipant(), changeRecorder );
		}

		private void ShowEditCharacterForm( Character character )
		{
			try
			{
				//This might take a while, but the UI should be freezing up for the next second or two...
				Cursor.Current = Cursors.WaitCursor;

				var changeRecorder = m_characterUpdater.CreatePropertyChangeRecorder( character );
				ICharacterForm form = CreateCharacterForm( character, changeRecorder );
				// Changes are applied in the Closed handler, so they happen after this method has
				// returned and the cursor has been reset.
				form.Closed += ( e, m ) =>
				               	{
				               		if( !form.Completed ) return; // Don't do anything if form cancelled

				               		// Save runs whenever ApplyCharacterChanges returns true, so a
				               		// form with only document changes is still saved; the edited
				               		// and content-changed events are then fired separately, each
				               		// only when its own kind of change exists.
				               		if( ApplyCharacterChanges( character, changeRecorder, form ) )
				               		{
				               			DAOBroker.CyvoBexDAO.Save( character );
				               		}

				               		if( changeRecorder.HasChanges )
				               		{
				               			UserActionChannel.FireDomainObjectEdited( this, new DomainObjectEditedEventArgs( character, changeRecorder.Changes ) );
				               		}
				               		if( form.HasDocumentChanges )
				               		{
				               			UserActionChannel.FireContentChanged( this, new ContentChangeEventArgs( character.Ref, form.DocumentChanges ) );

				               		}
				               	};
				form.ShowForm( SingletonBroker.GetInstance<IGamePresentation>() );
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private bool ApplyCharacterChanges( Character character, PropertyChangeRecorder<Character> changeRecorder, ICharacterForm form )
		{
			// Nothing is suspended or updated when neither property nor document changes exist;
			// for example, closing the form without edits returns false and so skips the Save in
			// ShowEditCharacterForm.
			if( !changeRecorder.HasChanges && !form.HasDocumentChanges ) return false;
			// Resume sits in the finally block, so an update that throws cannot leave the watcher
			// suspended.
			m_characterWatcher.Suspend();
			try
			{
				m_characterUpdater.Update( character, changeRecorder.Changes );
				if( form.HasDocumentChanges )
				{
					character.ApplyNoteUpdates( form.DocumentChanges );
				}
			}
			finally
			{
				m_characterWatcher.Resume();
			}
			return true;
		}

		private void AddCharacterToGallery( Character character )
		{
			// ResolvedObject holds the character itself, so GetCharacterDragData can pull it back
			// out of the gallery item when it is dragged.
			var shareableCharacter = new ShareableDomainObject( character )
			                         	{
			                         		Caption = character.Name,
			                         		ResolvedObject = character
			                         	};
			// With no portrait content, the shared no-portrait image is used and marked as not
			// disposable, so the wrapper does not dispose of it.
			shareableCharacter.SetThumbnailContent( character.PortraitContent ??
			                                        new TransientContent< System.Drawing.Image >(UIResources.img_NoPortrait, isValueDisposable:false));

			// These handlers keep the gallery item's thumbnail and caption in step with later
			// portrait and name changes.
			character.PortraitChanged += ( e, m ) =>
			                             shareableCharacter.SetThumbnailContent( character.PortraitContent ??
			                                                                     new TransientContent< System.Drawing.Image >(UIResources.img_NoPortrait, isValueDisposable:false) );
			character.NameChanged += ( e, m ) => shareableCharacter.Caption = character.Name;

			m_logger.LogDebugFormat( "Adding character {0} to gallery.", shareableCharacter );
			m_characterGallery.Add( shareableCharacter );
		}

		private void RemoveCharacterFromGallery( Character character )
		{
			m_characterGallery.Remove( character.Ref );
		}

		public void AddCharacter( Character character )
		{

			if(character == null) return;

			// Only the game context is changed here; the gallery and portrait bar are filled when
			// LoadCharacter runs.
			ContextBroker.Current.GameContext.AddDomainObject( character );
		}

		public void RemoveCharacter( Character character )
		{
			if( character == null ) return;
			m_logger.LogDebugFormat("Removing from context: {0}.",character);
			// The character is removed from the context by its Ref, not by the object.
			ContextBroker.Current.GameContext.RemoveDomainObject( character.Ref );
		}

		public void LoadCharacter( Character character )
		{
			m_logger.LogDebugFormat( "Loading character: {0}.  Owner={1}, Controller={2}, To context? {3}", character, character.OwningParticipant, character.ControllingParticipant, character.IsShared );

			// Only shared characters get a status entry in the portrait bar.
			if( character.IsShared )
			{
				var characterStatus = new CharacterStatus( character );
				m_characterStatusBar.AddCharacterStatus( characterStatus );
				m_logger.LogDebugFormat("Added character to portrait bar: {0}.", character);
			}

			// Gallery membership and autosave are decided now, then decided again when the
			// controlling or owning participant changes.
			AddToOrRemoveFromGalleryAsAppropriate( character );
			AutoSaveIfAppropriate( character );

			character.ControllingParticipantChanged +=
				( e, m ) =>
				AddToOrRemoveFromGalleryAsAppropriate( character );

			character.OwningParticipantChanged +=
				( e, m ) =>
				AutoSaveIfAppropriate( character );
		}

		private void AutoSaveIfAppropriate( Character character )
		{
			// A character is watched, and so autosaved, only when it belongs to the local
			// participant; ControllingParticipant alone does not start the watcher.
			if( character.BelongsToLocalParticipant )
			{
				m_characterWatcher.StartWatching( character );
				m_logger.LogDebugFormat( "Watching character for changes: {0}.", character );
			}
		}

		private void AddToOrRemoveFromGalleryAsAppropriate( Character character )
		{
			// Whether the local participant can control the character decides between adding it to
			// the gallery and removing its Ref from it.
			if( character.CanBeControlledBy( Participant.LocalParticipant ) )
			{
				AddCharacterToGallery( character );
				m_logger.LogDebugFormat("Added character to gallery: {0}.", character);
			}
			else
			{
				RemoveCharacterFromGallery( character );
			}
		}
	}
}
