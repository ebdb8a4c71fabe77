namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    /// <summary>
    /// Handles an object-changed event, whose args carry the list of changes.
    /// </summary>
    public delegate void SurfaceObjectChangedEventHandler(object sender, SurfaceObjectChangedEventArgs args);
}
