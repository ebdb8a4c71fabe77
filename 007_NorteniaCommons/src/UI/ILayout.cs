/*
 * A named placement strategy that picks a point for an object inside bounds and is told each
 * actual placement.
 */
using System.ComponentModel;
using System.Drawing;

namespace Nortenia.Commons.UI
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface ILayout
	{
		string LayoutName { get; }

		Point GetPlacement(Size objectSize, Rectangle bounds);

		void UpdateLastPlacement(Point lastPlacement, Size objectSize);
	}
}
