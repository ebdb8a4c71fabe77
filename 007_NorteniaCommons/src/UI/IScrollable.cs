/*
 * Takes scroll positions and shifts its panel content by the given offsets.
 */
namespace Nortenia.Commons.UI
{
	public interface IScrollable
	{
		void UpdateScrollPosition(int hPos, int vPos);
		void ShiftPanelContent(int offsetX, int offsetY);
	}
}
