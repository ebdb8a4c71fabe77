/*
 * Stores dice-result totals by name: AddNamedTotal stores or replaces a value per name, and
 * GetTotal returns null for an unknown name. NamedTotals yields name/value pairs lazily from the
 * dictionary, and NamedTotalString joins them as name=value text.
 */
using System.Collections.Generic;
using System.Linq;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Dice
{
	public class BaseDiceResult
	{
		public IEnumerable<NamedValue<int>> NamedTotals { get { foreach( KeyValuePair<string, int> entry in m_namedTotals ) { yield return new NamedValue<int>( entry.Key, entry.Value ); } } }
		private readonly Dictionary<string, int> m_namedTotals = new Dictionary<string, int>();

		public void AddNamedTotal( string name, int value )
		{
			// Indexer assignment means a repeated name replaces the earlier total instead of
			// throwing.
			m_namedTotals[ name ] = value;
		}

		/**
		 * @return null if name not registered
		 */
		public int? GetTotal( string name )
		{
			int? result = default( int? );
			if( m_namedTotals.ContainsKey( name ) )
			{
				result = m_namedTotals[ name ];
			}
			return result;
		}

		public string NamedTotalString
		{
			get
			{
				return ArrayUtility.ToStringList( NamedTotals.Select( total => total.Name + "=" + total.Value ) );
			}
		}

		public bool HasNamedTotals
		{
			get
			{
				return m_namedTotals.Count > 0;
			}
		}
	}
}
