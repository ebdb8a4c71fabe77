using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Surface.Model;

namespace Nortenia.Surface.DAO
{
  /// <summary>
  /// Stores the fog-of-war layer as a named attached property holding the layer's XML.
  /// </summary>
  public class FogOfWarLayerConverter : ISurfaceLayerConverter
  {
    public AttachedPropertyData ToData( ISurfaceLayer obj )
    {
      return new AttachedPropertyData { Name = obj.Name, PropertyValue = obj.Serialize() };
    }

    public ISurfaceLayer FromData( AttachedPropertyData data )
    {
      return FogOfWarLayer.Deserialize( data.PropertyValue );
    }
  }
}
