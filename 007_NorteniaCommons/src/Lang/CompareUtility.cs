namespace Nortenia.Commons.Lang
{
	public static class CompareUtility
	{
		public delegate bool EqualityFunction<T>(T t1, T t2);

		/// <summary>
		/// Returns true when nulls alone decide the order and sets result to -1, 0 or 1; returns
		/// false with result 0 when both are non-null and the caller must compare further.
		/// </summary>
		public static bool IsCompareResolvedByNulls<T>(T lhs, T rhs, out int result)
		{
			result = 0;
			if (lhs == null && rhs == null)
			{
				// nulls are equal
				return true;
			}

			// if lhs is null, then is less than rhs
			if (lhs == null && rhs != null)
			{
				result = -1;
				return true;
			}

			// if lhs is not null but rhs is, the lhs > rhs
			if (lhs != null && rhs == null)
			{
				result = 1;
				return true;
			}

			return false;
		}

		public static bool Equals<T>(T t1, T t2)
		{
			return object.Equals(t1, t2);
		}
	}
}
