/*
 * Declares the delegate for surface events, taking sender and SurfaceEventArgs.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public delegate void SurfaceEventHandler(object sender, SurfaceEventArgs args);

}
