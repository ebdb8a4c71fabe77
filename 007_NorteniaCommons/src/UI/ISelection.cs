/*
 * A selection of objects with indexed access, a change event, an explicit-selection flag and
 * per-item toggling. Delete is paired with a cancelable DeleteSelected event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Nortenia.Commons.UI
{
	public interface ISelection<ObjT>
	{
		event EventHandler SelectionChanged;

		void Clear();
		bool IsEmpty { get; }
		int SelectedCount { get; }
		ObjT this[int i] { get; }
		IEnumerable<ObjT> SelectedItems { get; }
		bool IsExplicit { get; }

		/// <summary>
		/// Add and ToggleItem accept only reference types that derive from ObjT.
		/// </summary>
		void Add<T>(T item) where T : class, ObjT;
		void ToggleItem<T>(T item, bool isExplicit) where T : class, ObjT;
      void Set(ObjT obj, bool isExplicit);
      bool Contains(ObjT obj);

		bool Delete();
		event CancelEventHandler DeleteSelected;

		void WithEach(Action<ObjT> action);
	}
}
