using System.Collections.Generic;
using System.Drawing;

namespace Nortenia.Commons.UI
{
   /// <summary>
   /// An IGraphicObjectRenderer takes in an array of IGraphicObjects
   /// and renders them onto a specified Graphics context.
   /// </summary>
   public interface IGraphicObjectRenderer
   {
      /// <summary>
      /// Draws the objects onto g, in the order they are enumerated.
      /// </summary>
      void Render(Graphics g, IEnumerable<IGraphicObject> objects);
   }
}
