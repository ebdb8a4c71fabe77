/*
 * Internal contract for a map view, exposing its point of view and its surface.
 */
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Surface;

namespace Nortenia.CyvoBex.Maps.UI
{
    internal interface IMapView
    {
        IPointOfView PointOfView
        {
            get;
        }

        ISurface Surface
        {
            get;
        }
    }
}
