using System.Collections.Generic;
using Nortenia.Commons.Util;
namespace Nortenia.Commons.Lang
{
	/// <summary>
	/// CollectionComparer compares Collections using an equals strategy.
	/// If the collections are not equal it will create a string
	/// with the inequality reason.  This string can be extracted
	/// with the ReasonForInequality property
	/// </summary>
	public class CollectionComparer<T> : IEqualityComparer<ICollection<T>>
	{
		/// <summary>
		/// One shared instance backs the static AreEqual calls, so LastReasonForInequality holds
		/// the reason from whichever call failed most recently on any thread.
		/// </summary>
		private static readonly CollectionComparer<T> s_instance = new CollectionComparer<T>();

		public static bool AreEqual(ICollection<T> lhs, ICollection<T> rhs)
		{
			return s_instance.Equals(lhs, rhs);
		}

		public static bool AreEqual(ICollection<T> lhs, ICollection<T> rhs, IEqualsStrategy comparer)
		{
			return s_instance.Equals(lhs, rhs, comparer);
		}

		public static string LastReasonForInequality
		{
			get
			{
				return s_instance.ReasonForInequality;
			}
		}

		public bool Equals(ICollection<T> lhs, ICollection<T> rhs)
		{
			return Equals(lhs, rhs, new EqualsEqualsStrategy());
		}

		/// <summary>
		/// Order does not matter, and the check runs both ways so each side must have a match in
		/// the other. Duplicates are not counted; [a, a, b] equals [a, b, b] because the counts
		/// match and every element finds some equal partner.
		/// </summary>
		public bool Equals(ICollection<T> lhs, ICollection<T> rhs, IEqualsStrategy comparer)
		{
			if (lhs == null && rhs == null)
				return true;
			else if (lhs == null && rhs != null)
				return falseBecause("lhs is null and rhs is not");
			else if (rhs == null)
				return falseBecause("lhs is non-null and rhs is null");
			else if (lhs.Count != rhs.Count)
				 return falseBecause("unequal counts: (" + lhs.Count + "), (" + rhs.Count + ")");
			else
			{
				// make sure each object in lhs has an corresponding equal object in rhs
				int index = 0;
				foreach (T thing in lhs)
				{
					// Matching uses a found flag rather than a null result, so null elements and
					// value-type defaults such as 0 are matched like any other element.
					if (!ContainsMatch(thing, rhs, comparer))
					{
						return falseBecause("elements differ at index " + index + ": " + thing + " is in lhs collection, but not in rhs collection");
					}
					++index;
				}

				// make sure each object in rhs has an corresponding equal object in lhs
				index = 0;
				foreach (T thing in rhs)
				{
					if (!ContainsMatch(thing, lhs, comparer))
					{
						return falseBecause("elements differ at index " + index + ": " + thing + " is in rhs collection, but not in lhs collection");
					}
					++index;
				}
				return true;
			}
		}

		/// <summary>
		/// A constant hash keeps hashing consistent with the order-independent Equals, at the cost
		/// of putting every collection in one bucket.
		/// </summary>
		public int GetHashCode(ICollection<T> obj)
		{
			return 1;
		}

		private string m_reasonForInequality;
		public string ReasonForInequality
		{
			get
			{
				return m_reasonForInequality;
			}
		}

		private bool falseBecause(string reason)
		{
			m_reasonForInequality = reason;
			return false;
		}

		private bool ContainsMatch(T searchItem, ICollection<T> coll, IEqualsStrategy comparer)
		{
			foreach (T thing in coll)
			{
				if (comparer.AreEqual(searchItem, thing).IsEqual)
				{
					return true;
				}
			}
			return false;
		}
	}
}
