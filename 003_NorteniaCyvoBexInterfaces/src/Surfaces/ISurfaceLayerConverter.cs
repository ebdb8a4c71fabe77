/*
 * Turns an ISurfaceLayer into AttachedPropertyData and builds a layer back from that data.
 */
using Nortenia.CyvoBex.Data.Common.V1;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public interface ISurfaceLayerConverter
  {
    AttachedPropertyData ToData( ISurfaceLayer obj );
    ISurfaceLayer FromData( AttachedPropertyData data);
  }
}
