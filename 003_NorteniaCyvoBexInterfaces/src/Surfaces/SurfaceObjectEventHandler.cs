/*
 * Declares the delegate for surface object events, taking sender and SurfaceObjectEventArgs.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public delegate void SurfaceObjectEventHandler(object sender, SurfaceObjectEventArgs args);
}
