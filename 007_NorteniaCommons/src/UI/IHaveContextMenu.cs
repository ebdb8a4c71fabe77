/*
 * Implemented by objects that supply context menu item references.
 */
namespace Nortenia.Commons.UI
{
	public interface IHaveContextMenu
	{
		ContextMenuItemRef[] ContextMenuRefs { get; }
	}
}
