/*
 * Maps each key to a list of values, creating the list on the first Add for that key and appending
 * every later value, duplicates included. CountValues and TryGetValue report 0 or false for an
 * absent key, while the indexer throws.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Collections
{
	public class MultiDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, List<TValue>> m_dictionary = new Dictionary<TKey, List<TValue>>();

		public void Add(TKey key, TValue value)
		{
			List<TValue> values;
			if (!m_dictionary.TryGetValue(key, out values))
			{
				values = new List<TValue>();
				m_dictionary.Add( key, values );
			}
			
			values.Add(value);
		}

		/// <summary>
		/// Returns the stored list itself, so changes made through it change the dictionary; an
		/// absent key throws ArgumentException.
		/// </summary>
		public IList<TValue> this[TKey key]
		{
			get
			{
				List<TValue> values;
				if (!m_dictionary.TryGetValue(key, out values))
				{
					throw new ArgumentException(string.Format("Key '{0}' not in dictionary.", key));
				}
				return values;
			}
		}

		public bool ContainsKey(TKey key)
		{
			return m_dictionary.ContainsKey(key);
		}

		public bool TryGetValue(TKey key, out IList<TValue> value)
		{
			value = null;
			if (!ContainsKey(key))
				return false;
			value = m_dictionary[key];
			return true;
		}

		public int CountValues(TKey key)
		{
			IList<TValue> values;
			if (!TryGetValue(key, out values))
				return 0;
			return values.Count;
		}

		public void Clear()
		{
			m_dictionary.Clear();
		}

		/// <summary>
		/// Removes only the first matching value. The key and its list stay even when the list
		/// empties, so ContainsKey stays true and CountValues returns 0.
		/// </summary>
		public bool Remove(TKey key, TValue value)
		{
			if (!m_dictionary.ContainsKey(key))
				return false;
			return m_dictionary[key].Remove(value);
		}
	}
}
