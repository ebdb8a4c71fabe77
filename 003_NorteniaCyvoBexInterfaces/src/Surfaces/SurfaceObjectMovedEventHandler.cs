/*
 * Declares the delegate for the Moved event, taking sender and SurfaceObjectMovedEventArgs.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public delegate void SurfaceObjectMovedEventHandler(object sender, SurfaceObjectMovedEventArgs args);
}
