/*
 * Applies property updates, given as name/string pairs, to any object by converting each string
 * through a PropertyAccessor. Each updater creates its own accessor with a Content<Image>
 * converter that resolves content through the supplied resolver and falls back to the placeholder
 * image. Subclasses can register more converters. The same accessor backs the change recorders
 * this class creates.
 */
using System.Collections.Generic;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Graphic;

namespace Nortenia.Commons.Value
{
  public class GenericObjectUpdater : IDomainObjectUpdater
  {
    private readonly PropertyAccessor m_propertyAccessor;
    private readonly Image m_placeholderImage;

    public GenericObjectUpdater( IContentResolver contentResolver, Image placeholderImage )
    {
      m_propertyAccessor = new PropertyAccessor();
      m_placeholderImage = placeholderImage;
      // Registered on this instance only, so Content<Image> properties use this resolver without
      // changing the global converters.
      m_propertyAccessor.AddTypeConverter( new ContentStringRepConverter<Image>( contentResolver, m_placeholderImage ) );
    }

    protected void AddTypeConverter<PropT>( StringRepConverter<PropT> stringRepConverter )
    {
      m_propertyAccessor.AddTypeConverter( stringRepConverter );
    }

    public PropertyChangeRecorder<ObjT> CreatePropertyChangeRecorder<ObjT>( ObjT obj ) where ObjT : class
    {
      return new PropertyChangeRecorder<ObjT>( obj, m_propertyAccessor );
    }

    public void Update<ObjT>( ObjT obj, IEnumerable<KeyValuePair<string, string>> updatedProps ) where ObjT : class
    {
      // A null target is ignored. Pairs are applied in enumeration order, and an exception from
      // one pair skips the pairs after it.
      if ( null == obj ) return;

      foreach ( var updatedProp in updatedProps )
      {
        m_propertyAccessor.SetPropAsString( obj, updatedProp.Key, updatedProp.Value );
      }
    }

    /// <summary>
    /// Non-generic form for callers that hold only an object reference; it behaves the same way.
    /// </summary>
    public void Update( object targetObject, IEnumerable<KeyValuePair<string, string>> updatedProps )
    {
      if ( targetObject == null ) return;

      foreach ( var updatedProp in updatedProps )
      {
        m_propertyAccessor.SetPropAsString( targetObject, updatedProp.Key, updatedProp.Value );
      }
    }
  }
}
