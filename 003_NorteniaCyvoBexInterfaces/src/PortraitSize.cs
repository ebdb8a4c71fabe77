/*
 * Portrait sizes ordered from None upward, plus three visibility states.
 */
namespace Nortenia.CyvoBex.Interfaces
{
  public enum PortraitSize
  {
    None = 0,
    Small = 1,
    Medium = 2,
    Large = 3,
    Larger = 4,
  }

	public enum VisibilityEnum
	{
		Visible,
		Obscured,
		Hidden
	}
}
