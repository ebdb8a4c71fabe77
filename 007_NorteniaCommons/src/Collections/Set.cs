/*
 * An IList over a private List that keeps items in insertion order and refuses duplicates. Add
 * checks membership with a linear Contains, so each add costs time in proportion to the size.
 * Reading by index works, but Insert, RemoveAt and the indexer setter throw NotSupportedException,
 * because placing items by position is not offered.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Nortenia.Commons.Collections
{
	public class Set<T> : IList<T>
	{
		private readonly List<T> m_store = new List<T>();

		/// <summary>
		/// A duplicate is ignored silently, and there is no return value to signal it.
		/// </summary>
		public void Add(T item)
		{
			if (!m_store.Contains(item))
			{
				m_store.Add(item);
			}
		}

		public void Clear()
		{
			m_store.Clear();
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			m_store.CopyTo(array, arrayIndex);
		}

		public bool Remove(T item)
		{
			return m_store.Remove(item);
		}

		/// <summary>
		/// Exposes the inner list itself, typed only as IEnumerable.
		/// </summary>
		public IEnumerable<T> Items
		{
			get { return m_store; }
		}

		public int Count
		{
			get { return m_store.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Contains(T item)
		{
			return m_store.Contains(item);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_store.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public int IndexOf(T item)
		{
			return m_store.IndexOf(item);
		}

		public void Insert(int index, T item)
		{
			throw new NotSupportedException("Insertion at a specific index is not supported by Set.");
		}

		public void RemoveAt(int index)
		{
			throw new NotSupportedException("Removal at a specific index is not supported by Set.");
		}

		public T this[int index]
		{
			get
			{
				return m_store[index];
			}
			set
			{
				throw new NotSupportedException("Insertion at a specific index is not supported by Set.");
			}
		}

		/// <summary>
		/// Goes through Add for each item, so duplicates within items are skipped too, e.g. {1,1,2}
		/// adds 1 and 2.
		/// </summary>
		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				Add(item);
			}
		}

		/// <summary>
		/// Copies item by item into a new array, in insertion order.
		/// </summary>
		public T[] ToArray()
		{
			T[] list = new T[Count];
			for (int i = 0; i < list.Length; i++ )
			{
				list[i] = m_store[i];
			}
			return list;
		}
	}
}
