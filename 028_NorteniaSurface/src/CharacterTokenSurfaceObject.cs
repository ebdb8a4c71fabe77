using System;
using System.Drawing;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.Surface
{
  /// <summary>
  /// A character standing on a map. It shows the character's token image, or the portrait when
  /// there is no token, or the no-portrait picture; it is as many grid cells large as the
  /// character's size says.
  /// </summary>
  public class CharacterTokenSurfaceObject : AbstractSurfaceObject<CharacterTokenSurfaceObject>
  {
    public static readonly SurfaceObjectTypeId ObjectTypeId = new SurfaceObjectTypeId( "CharacterToken" );

    /// <summary>
    /// Pixels per cell of the character size until the token is on a surface with its own grid.
    /// </summary>
    private const int DefaultCellSizeInPixels = 50;

    public event EventHandler TokenChanged;

    static CharacterTokenSurfaceObject()
    {
      SurfaceObjectRegistry.RegisterSurfaceObjectType( ObjectTypeId, FromCharacter, null );
    }

    /// <summary>
    /// Registry factory: a token of a character, or of the character a reference names (a
    /// character dragged from the gallery carries only its reference), found in the game context,
    /// else through the DAO; null for anything else.
    /// </summary>
    private static ISurfaceObject FromCharacter( object arg )
    {
      var objectRef = arg as DomainObjectRef;
      var character = arg as Character;
      if( null != objectRef && Character.TypeName == objectRef.TypeName )
      {
        character = ContextBroker.Current.GameContext.FindDomainObjectById<Character>( objectRef.URI ) ?? DAOBroker.CyvoBexDAO.Find<Character>( objectRef );
      }
      return null == character ? null : New( character );
    }

    public CharacterTokenSurfaceObject( Guid id, Character character )
      : base( ObjectTypeId, id, character, null, CalcSize( character ) )
    {
      Subscribe( character );
      TooltipText = character.Name;
    }

    private CharacterTokenSurfaceObject( CharacterTokenSurfaceObject other )
      : base( other )
    {
      Subscribe( other.Character );
    }

    public static CharacterTokenSurfaceObject New( Character character )
    {
      return new CharacterTokenSurfaceObject( Guid.NewGuid(), character );
    }

    private static Size CalcSize( Character character )
    {
      var cells = null == character.Size ? new Size( 1, 1 ) : character.Size.Value;
      return new Size( Math.Max( 1, cells.Width ) * DefaultCellSizeInPixels, Math.Max( 1, cells.Height ) * DefaultCellSizeInPixels );
    }

    private void Subscribe( Character character )
    {
      character.TokenChanged += OnTokenChanged;
      character.PortraitChanged += OnPortraitChanged;
    }

    private void Unsubscribe( Character character )
    {
      character.TokenChanged -= OnTokenChanged;
      character.PortraitChanged -= OnPortraitChanged;
    }

    private void OnTokenChanged( object sender, EventArgs e )
    {
      var handler = TokenChanged;
      if( null != handler ) handler( this, EventArgs.Empty );
      FireImageChanged();
    }

    private void OnPortraitChanged( object sender, EventArgs e )
    {
      if( !Character.HasToken ) FireImageChanged();
    }

    public Character Character
    {
      get { return (Character) RepresentedObject; }
    }

    public Bitmap TokenImage
    {
      get { return ImageValue; }
    }

    protected override Image GetImageValue()
    {
      var character = Character;
      if( character.HasToken ) return character.Token;
      if( character.HasPortrait ) return character.Portrait;
      return UIResources.img_NoPortrait;
    }

    public override ISurfaceObject Copy()
    {
      return new CharacterTokenSurfaceObject( this );
    }

    /// <summary>
    /// Follows the character of the incoming version when it is another character object.
    /// </summary>
    protected override void UpdateTypeSpecificState( CharacterTokenSurfaceObject updated )
    {
      if( ReferenceEquals( Character, updated.Character ) ) return;
      Unsubscribe( Character );
      RepresentedObject = updated.Character;
      Subscribe( Character );
      FireImageChanged();
    }
  }
}
