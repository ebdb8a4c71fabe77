/*
 * A copyable renderer that draws text inside a rectangle using a settable color and font.
 */
using System.Drawing;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.UI
{
   public interface ITextRenderer :
      ICopyable<ITextRenderer>
   {
      // Properties
      Color TextColor { get; set; }
      System.Drawing.Font Font { get; set; }

      // Methods
      void Render(Graphics graphics, Rectangle containingRectangle, string text);
   }
}
