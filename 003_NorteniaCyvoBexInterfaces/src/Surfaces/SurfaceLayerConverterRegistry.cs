/*
 * A process-wide map from a layer name to its ISurfaceLayerConverter. Registering a name again
 * replaces its converter, and looking up a name that was never registered throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public static class SurfaceLayerConverterRegistry
  {
    private static readonly Dictionary<string, ISurfaceLayerConverter> s_converters = new Dictionary<string, ISurfaceLayerConverter>();

    public static void RegisterConverter( string name, ISurfaceLayerConverter converter )
    {
      s_converters[name] = converter;
    }

    public static ISurfaceLayerConverter GetConverter( string name )
    {
      return s_converters[name];
    }
  }
}
