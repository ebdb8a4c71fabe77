namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    /// <summary>
    /// Has the same signature as SurfaceObjectMovedEventHandler but is a separate delegate type, so
    /// the two cannot be assigned to each other.
    /// </summary>
    public delegate void SurfaceObjectChangedEventHandler(object sender, SurfaceObjectMovedEventArgs args);
}
