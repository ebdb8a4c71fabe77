using System;
using System.Drawing;

namespace Nortenia.Commons.UI
{
   /// <summary>
   /// A method that relies upon a specified Point to decide
   /// whether to include an IGraphicObject in a selection
   /// </summary>
	public delegate IGraphicObject GraphicObjectSelector(Point location);

   /// <summary>
   /// An event handler for graphic object selections
   /// </summary>
	public delegate void GraphicObjectSelectedHandler(Object sender, GraphicObjectSelectionEventArgs args);
}
