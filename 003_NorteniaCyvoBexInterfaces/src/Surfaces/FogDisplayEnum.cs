/*
 * Fog of war display modes: None, GM or Player.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public enum FogDisplayEnum
  {
    None,
    GM,
    Player,
  }
}
