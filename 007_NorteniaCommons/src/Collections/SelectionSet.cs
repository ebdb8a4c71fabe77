/*
 * A list with a mode that can also mean "every item" or "no item". All() and None() build empty
 * lists in those modes, and the IsAll and IsNone setters switch the mode. IntersectWith uses the
 * mode to decide whether the list contents matter at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Collections
{
	public class SelectionSet<T> : List<T>
	{
		private enum ValueType
		{
			None,
			Enumerated,
			All
		};

		/// <summary>
		/// Starts as Enumerated, so a plain empty set is an enumerated list with nothing in it, not
		/// None.
		/// </summary>
		private ValueType m_valueType = ValueType.Enumerated;

		public static SelectionSet<T> All()
		{
			return new SelectionSet<T>(new T[0]) {m_valueType = ValueType.All};
		}

		public static SelectionSet<T> None()
		{
			return new SelectionSet<T>(new T[0]) {m_valueType = ValueType.None};
		}

		public SelectionSet(params T[] other)
			: this((IEnumerable<T>)other)
		{
		}

		public SelectionSet(IEnumerable<T> other)
		{
			AddRange(other);
		}

		public override string ToString()
		{
			return string.Format("{0} [{1}]", m_valueType, ArrayUtility.ToStringList(this));
		}

		/// <summary>
		/// True only while the mode is None and the list is empty. A None() set that later gains
		/// items is neither IsNone nor IsAll.
		/// </summary>
		public bool IsNone
		{
			get
			{
				return m_valueType == ValueType.None && (Count == 0);
			}
			set
			{
				SetAndClearIf(value, ValueType.None);
			}
		}

		/// <summary>
		/// Setting true clears the items and sets the mode. Setting false only switches back to
		/// Enumerated and keeps the items.
		/// </summary>
		private void SetAndClearIf(bool condition, ValueType newValue)
		{
			if (condition)
			{
				m_valueType = newValue;
				Clear();
			}
			else
			{
				m_valueType = ValueType.Enumerated;
			}
		}

		public bool IsAll
		{
			get { return m_valueType == ValueType.All && Count == 0; }
			set
			{
				SetAndClearIf(value, ValueType.All);
			}
		}


		public IEnumerable<T> IntersectWith(params T[] other)
		{
			return IntersectWith((IEnumerable<T>)other);
		}

		/// <summary>
		/// Null yields an empty array. None yields an empty array. All returns other itself.
		/// Otherwise it lazily filters this list, e.g. {1,2,3} with {2,4} gives {2}.
		/// </summary>
		public IEnumerable<T> IntersectWith(IEnumerable<T> other)
		{
			if (other == null)
			{
				return new T[0];
			}
			else if (IsNone)
			{
				return new T[0];
			}
			else if (IsAll)
			{
				return other;
			}
			else
			{
				return this.Where(item => other.Contains(item));
			}
		}
	}
}
