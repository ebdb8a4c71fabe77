/*
 * Keeps the list of selected objects and keeps each object's own selected flag in step, calling
 * Select on objects that join and Deselect on objects that leave. Most changes end by raising
 * SelectionChanged, and Delete first raises the cancelable DeleteSelected. IsExplicit records how
 * the current selection was made, and Set, ToggleItem, Clear and Delete change it. Subclasses can
 * react to single additions and removals through OnAdd and OnRemove.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.EventHandling;

namespace Nortenia.Commons.UI
{
	public class Selection : Selection<ISelectable>
	{
	}

	public class Selection<ObjT> : ISelection<ObjT>
		where ObjT : class, ISelectable
	{
		/// <summary>
		/// Each read builds a new empty Selection, so no instance is shared between callers.
		/// </summary>
		public static Selection None
		{
			get { return new Selection(); }
		}

		private readonly List<ObjT> m_selectedItems = new List<ObjT>(1);
		private bool m_isExplicit;

		public Selection()
		{
		}

		public Selection(params ObjT[] items)
		{
			m_selectedItems.AddRange(items);
		}

		#region ISelection<ObjT> Members

		public bool IsExplicit
		{
			get { return m_isExplicit; }
		}

		public IEnumerable<ObjT> SelectedItems
		{
			get { return m_selectedItems; }
		}

		public int SelectedCount
		{
			get { return m_selectedItems.Count; }
		}

		/// <summary>
		/// Matches by reference, unlike IsInSelection, which uses List.Contains and therefore
		/// Equals.
		/// </summary>
		public bool Contains(ObjT obj)
		{
			ObjT other = m_selectedItems.Find(delegate(ObjT item) { return obj == item; });

			return (null != other);
		}

		public bool IsEmpty
		{
			get
			{
				return this.SelectedCount == 0;
			}
		}

		public void Clear()
		{
			Clear(true);
		}

		/// <summary>
		/// Also clears IsExplicit. Set passes false here so it can raise a single event after the
		/// new item is in.
		/// </summary>
		private void Clear(bool fireChangedEvent)
		{
			m_isExplicit = false;

			foreach (ObjT obj in m_selectedItems)
			{
				obj.Deselect();
			}

			m_selectedItems.Clear();

			if (fireChangedEvent)
			{
				FireSelectionChanged();
			}
		}

		public ObjT this[int i]
		{
			get
			{
				return m_selectedItems[i];
			}
		}

		/// <summary>
		/// A null newSelected leaves the selection empty but still records isExplicit and raises
		/// the event.
		/// </summary>
		public void Set(ObjT newSelected, bool isExplicit)
		{
			lock (m_selectedItems)
			{
				Clear(false);
				m_isExplicit = isExplicit;
				if (null != newSelected)
				{
					newSelected.Select();
					m_selectedItems.Add(newSelected);
				}
			}

			FireSelectionChanged();
		}

		/// <summary>
		/// Returns the first selected item of type T in selection order, or null if there is none.
		/// </summary>
		public T GetSelected<T>() where T : class
		{
			foreach (ObjT obj in m_selectedItems)
			{
				if (obj is T)
					return (obj as T);
			}

			return null;
		}

		private bool IsInSelection<T>(T obj) where T : class, ObjT
		{
			return m_selectedItems.Contains(obj);
		}

		/// <summary>
		/// An object that is not in the list but is still flagged as selected is deselected anyway,
		/// so its flag does not stay set without a list entry. The event fires in that case too.
		/// </summary>
		public void Deselect<T>(T obj) where T : class, ObjT
		{
			if (null == obj)
				return;

			ObjT other = m_selectedItems.Find(FindPredicates.SameAs<ObjT>(obj));

			if (null == other)
			{
				if (obj.IsSelected)
				{
					obj.Deselect();
				}
			}
			else
			{
				InternalDeselect<T>(obj);
			}

			FireSelectionChanged();
		}

		private void InternalDeselect<T>(T obj) where T : ObjT
		{
			m_selectedItems.Remove(obj);
			OnRemove<T>(obj);
			obj.Deselect();
		}

		protected virtual void OnRemove<T>(T obj) where T : ObjT
		{
		}

		private void InternalAdd<T>(T item)
			where T : ObjT
		{
			m_selectedItems.Add(item);
			OnAdd<T>(item);
			item.Select();
		}

		protected virtual void OnAdd<T>(T item)
			where T : ObjT
		{
		}

		public void Add<T>(T item)
			where T : class, ObjT
		{
			if (item != null)
			{
				InternalAdd<T>(item);
			}
			FireSelectionChanged();
		}

		/// <summary>
		/// A listed item whose flag is already off is only taken out of the list, with no call to
		/// OnRemove. An unlisted item that is flagged as selected is only deselected, not added.
		/// </summary>
		public void ToggleItem<T>(T item, bool isExplicit) where T : class, ObjT
		{
			m_isExplicit = isExplicit;

			// IsInSelection checks every selected item, so any match counts as selected.
			if (IsInSelection<T>(item))
			{
				if (item.IsSelected)
				{
					InternalDeselect<T>(item);
				}
				else
				{
					m_selectedItems.Remove(item);
				}
			}
			else
			{
				if (item.IsSelected)
				{
					item.Deselect();
				}
				else
				{
					Add<T>(item);
				}
			}

			FireSelectionChanged();
		}

		#endregion

		private void FireSelectionChanged()
		{
			EventUtility.FireEvent<System.EventArgs>(SelectionChanged, this, System.EventArgs.Empty);
		}

		public event System.EventHandler SelectionChanged;

		/// <summary>
		/// Returns true only when a DeleteSelected handler cancels, in which case the items stay
		/// selected. IsExplicit is reset either way.
		/// </summary>
		public bool Delete()
		{
			bool cancelled = false;
			if (m_selectedItems.Count > 0)
			{
				if (null != DeleteSelected)
				{
					CancelEventArgs msg = new CancelEventArgs();
					DeleteSelected(this, msg);
					cancelled = msg.Cancel;
				}

				if (false == cancelled)
				{
					Clear(true);
				}
			}

			m_isExplicit = false;

			return cancelled;
		}

		public event CancelEventHandler DeleteSelected;
		public void WithEach(System.Action<ObjT> action)
		{
			foreach (var selected in SelectedItems)
			{
				action(selected);
			}
		}
	}
}
