/*
 * String constants naming resource categories; each value matches its field name.
 */
namespace Nortenia.CyvoBex.DAO 
{
  public static class ResourceTypes 
  {
    /// <summary>
    /// Const values are embedded in callers at compile time, so changing one requires recompiling
    /// them.
    /// </summary>
    public const string SurfaceTextures = "SurfaceTextures";
    public const string MapTextures = "MapTextures";
    public const string MapObjects = "MapObjects";
    public const string GamePieces = "GamePieces";
    public const string Dice = "Dice";
    public const string Decks = "Decks";
    public const string Tokens = "Tokens";
    public const string LightSources = "LightSources";
    public const string AreaEffects = "AreaEffects";
	}
}
