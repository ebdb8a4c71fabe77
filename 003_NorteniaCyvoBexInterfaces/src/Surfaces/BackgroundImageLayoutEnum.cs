/*
 * Layout modes for a surface background image: single, tiled, auto-sized or unspecified.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public enum BackgroundImageLayoutEnum
  {
    Unspecified,
    Single,
    Tile,
    AutoSize,
  }
}
