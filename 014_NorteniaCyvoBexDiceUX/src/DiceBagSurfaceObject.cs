/*
 * Represents the dice bag as an object placed on a surface. It is typed by the shared "DiceBag" id
 * and shown with the DiceBag image from UIResources.
 */
namespace Nortenia.CyvoBex.DiceUX
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using Commons.UI;
  using CommonInterfaces;
  using CyvoBex.Interfaces.Surfaces;
  using Nortenia.Surface;
  using UICommon;

  public class DiceBagSurfaceObject : AbstractSurfaceObject<DiceBagSurfaceObject>
  {
    public static readonly SurfaceObjectTypeId ObjectTypeId = new SurfaceObjectTypeId( "DiceBag" );

    #region Variables
    private readonly DieRenderer m_dieRenderer;
    #endregion

    public DiceBagSurfaceObject( Guid id ) : this( id, new DieRenderer() )
    {
    }

    public DiceBagSurfaceObject( Guid id, DieRenderer dieRenderer ) :
      base( ObjectTypeId, id, new TransientContent<Image>( UIResources.DiceBag, false ) )
    {
      m_dieRenderer = dieRenderer;
    }

    public override IEnumerable<ContextMenuItemSpec> ContextMenuItems
    {
      // Returns a new empty array on each call, so the dice bag offers no context menu entries.
      get { return new ContextMenuItemSpec[0]; }
    }

    protected override void UpdateTypeSpecificState( DiceBagSurfaceObject updated )
    {
    }

    public override ISurfaceObject Copy()
    {
      // The copy gets a new Guid but shares this object's DieRenderer instance.
      return new DiceBagSurfaceObject( Guid.NewGuid(), m_dieRenderer );
    }
  }
}
