using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// A tracker that keeps track of which pixels were visited already by a Flood Fill.
/// </summary>
public class PixelVisitTracker : LocationVisitTracker<PixelLocation>
{
    /// <summary>
    /// Sized to the provider, so coordinates must lie in [0, width) × [0, height).
    /// </summary>
    public PixelVisitTracker(int width, int height) : base(width, height) { }
}
}
