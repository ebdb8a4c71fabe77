/*
 * Holds six surface layer names as string constants, each value spelled the same as its field
 * name.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public static class SurfaceLayers
    {
        public const string Fog = @"Fog";
        public const string Tokens = @"Tokens";
        public const string Terrain = @"Terrain";
        public const string Ink = @"Ink";
        public const string Playmat = @"Playmat";
        public const string Background = @"Background";
    }
}
