using System;
using Nortenia.Commons.Delegates;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Binds a ContextMenuItemSpec to one object's handlers: InitItem gets the created menu item,
	/// OnClick runs when it is clicked, OnValueChanged gets a new value (e.g. a Color).
	/// </summary>
	public class ContextMenuItemRef
	{
		public ContextMenuItemRef(ContextMenuItemSpec spec) : this(spec, null, (GenericDelegate.NoArgs) null)
		{
		}

		public ContextMenuItemRef(ContextMenuItemSpec spec, GenericDelegate.NoArgs onClick) : this(spec, null, onClick)
		{
		}

		public ContextMenuItemRef(ContextMenuItemSpec spec, Action<object> initItem, GenericDelegate.NoArgs onClick)
		{
			Spec = spec;
			InitItem = initItem;
			OnClick = onClick;
		}

		public ContextMenuItemRef(ContextMenuItemSpec spec, Action<object> initItem, Action<object> onValueChanged)
		{
			Spec = spec;
			InitItem = initItem;
			OnValueChanged = onValueChanged;
		}

		public ContextMenuItemSpec Spec { get; private set; }
		public Action<object> InitItem { get; private set; }
		public GenericDelegate.NoArgs OnClick { get; private set; }
		public Action<object> OnValueChanged { get; private set; }
	}
}
