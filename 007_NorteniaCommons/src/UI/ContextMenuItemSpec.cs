using System.Drawing;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Static description of one context-menu entry; the menu builder turns it into a real item.
	/// </summary>
	public class ContextMenuItemSpec
	{
		public enum ItemKind
		{
			Button,
			Menu,
			ColorEdit
		}

		private ContextMenuItemSpec(ItemKind kind, string name, string caption, Keys shortcut, ContextMenuItemSpec parent, Color initialColor)
		{
			Kind = kind;
			Name = name;
			Caption = caption;
			Shortcut = shortcut;
			Parent = parent;
			InitialColor = initialColor;
		}

		public static ContextMenuItemSpec Button(string name, string caption, Keys shortcut, ContextMenuItemSpec parent = null)
		{
			return new ContextMenuItemSpec(ItemKind.Button, name, caption, shortcut, parent, Color.Empty);
		}

		/// <summary>
		/// A sub-menu; its children name it as their parent.
		/// </summary>
		public static ContextMenuItemSpec Menu(string name, string caption)
		{
			return new ContextMenuItemSpec(ItemKind.Menu, name, caption, Keys.None, null, Color.Empty);
		}

		public static ContextMenuItemSpec ColorEdit(string name, string caption, Keys shortcut, Color initialColor)
		{
			return new ContextMenuItemSpec(ItemKind.ColorEdit, name, caption, shortcut, null, initialColor);
		}

		public ItemKind Kind { get; private set; }
		public string Name { get; private set; }
		public string Caption { get; private set; }
		public Keys Shortcut { get; private set; }
		public ContextMenuItemSpec Parent { get; private set; }
		public Color InitialColor { get; private set; }
	}
}
