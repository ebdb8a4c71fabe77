/*
 * Describes a dice UI element by name, tooltip and two System.Drawing bitmap icons.
 */
using System.Drawing;


namespace Nortenia.CyvoBex.DiceUX
{
  internal interface IDiceRollUXComponent
  {
    string Name { get; }
    Bitmap SmallIcon { get; }
    Bitmap LargeIcon { get; }
    string ToolTip { get; }
  }
}
