using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// Decides what a drop target of each UX role accepts, and gets the dropped object out of the
  /// drag data. A drag carries either the object itself (portrait bar) or only its
  /// DomainObjectRef under the key typeof(DomainObjectRef).Name (galleries); a reference is
  /// resolved through the game context, then the DAO.
  /// </summary>
  public class CyvoBexObjectDispatcher
  {
    private static readonly CyvoBexObjectDispatcher s_current = new CyvoBexObjectDispatcher();

    private static readonly Dictionary<CyvoBexUXRoleType, Type> AcceptedTypeByRole = new Dictionary<CyvoBexUXRoleType, Type>
      {
        { CyvoBexUXRoleType.CharacterStatusBar, typeof( Character ) }
      };

    private static readonly DragDropEffects[] PreferredEffects = { DragDropEffects.Move, DragDropEffects.Copy, DragDropEffects.Link };

    public static CyvoBexObjectDispatcher Current
    {
      get { return s_current; }
    }

    /// <summary>
    /// Sets the first allowed effect of Move, Copy and Link when the data holds an object the role
    /// accepts, or a reference of that logical type (the domain classes are named after their
    /// CyvoBexObjectTypeEnum value); otherwise leaves e.Effect as it is.
    /// </summary>
    public void OnDragEnter( DragEventArgs e, CyvoBexUXRoleType role )
    {
      Type acceptedType = AcceptedTypeByRole[role];
      var objectRef = e.Data.GetData( typeof( DomainObjectRef ).Name ) as DomainObjectRef;
      bool accepted = null != FindObject( e.Data, acceptedType ) ||
                      ( null != objectRef && objectRef.TypeName == acceptedType.Name );
      if( !accepted ) return;

      foreach( var effect in PreferredEffects )
      {
        if( ( e.AllowedEffect & effect ) == effect )
        {
          e.Effect = effect;
          return;
        }
      }
    }

    /// <summary>
    /// The dropped T, or null if the data holds neither a T nor a reference that resolves to one.
    /// </summary>
    public T ExtractDroppedData<T>( DragEventArgs e, CyvoBexUXRoleType role ) where T : class
    {
      var obj = FindObject( e.Data, typeof( T ) ) as T;
      if( null != obj ) return obj;

      var objectRef = e.Data.GetData( typeof( DomainObjectRef ).Name ) as DomainObjectRef;
      if( null == objectRef ) return null;

      var gameContext = ContextBroker.Current.GameContext;
      if( null != gameContext )
      {
        obj = gameContext.FindDomainObjectById( objectRef.URI ) as T;
      }
      if( null == obj && null != DAOBroker.CyvoBexDAO )
      {
        obj = DAOBroker.CyvoBexDAO.Find<IDomainObject>( objectRef ) as T;
      }
      return obj;
    }

    private static object FindObject( IDataObject data, Type type )
    {
      return data.GetFormats().Select( format => data.GetData( format ) ).FirstOrDefault( type.IsInstanceOfType );
    }
  }
}
