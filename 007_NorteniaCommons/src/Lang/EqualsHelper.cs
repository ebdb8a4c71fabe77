namespace Nortenia.Commons.Lang
{
	/// <summary>
	/// EqualsHelper uses reflection to performs equals on objects.
	/// If the objects are not equal, the string containing the reason for
	/// inequality can be extracted with the LastReasonForInequality property.
	/// EqualHelper uses EqualsImpl to do the actual comparison.
	/// </summary>
	public static class EqualsHelper
	{
		/// <summary>
		/// Static and shared by every caller, and only written on failure, so it may still hold the
		/// reason from an earlier comparison.
		/// </summary>
		private static string lastReasonForInequality = null;

		/// <summary>
		/// Only an exact type match on t2 is accepted; a subclass of T is reported as the wrong
		/// type.
		/// </summary>
		public static bool AreEqual<T>(T t1, object t2)
		{
			if (t1 as object == t2)
			{
				return true;
			}

			// case where second arg isn't of the right type
			if (t2 != null && !t2.GetType().Equals(typeof(T)))
			{
				lastReasonForInequality = "type of second argument is not " + typeof(T);
				return false;
			}
			return AreEqual(t1, (T)t2);
		}

		/// <summary>
		/// Both arguments must be exactly T; derived types are rejected here even though
		/// EqualsImpl.EqualObjects would accept them.
		/// </summary>
		public static bool AreEqual<T>(object t1, object t2)
		{
			if (t1 == t2)
			{
				return true;
			}

			// case where first obj doesn't match instantiated obj
			if (t1 != null && !t1.GetType().Equals(typeof(T)))
			{
				lastReasonForInequality = "type of first argument is not " + typeof(T);
				return false;
			}

			// case where second obj doesn't match instantiated obj
			if (t2 != null && !t2.GetType().Equals(typeof(T)))
			{
				lastReasonForInequality = "type of second argument is not " + typeof(T);
				return false;
			}
			return AreEqual((T)t1, (T)t2);
		}

		public static bool AreEqual<T>(T t1, T t2)
		{
			if (t1 as object == t2 as object)
			{
				return true;
			}

			EqualsImpl<T> ei = new EqualsImpl<T>();
			bool areEqual = ei.Equals(t1, t2, new string[0]);
			if (!areEqual)
			{
				lastReasonForInequality = ei.ReasonForInequality;
			}
			return areEqual;
		}

		public static string LastReasonForInequality
		{
			get
			{
				return lastReasonForInequality;
			}
		}
	}
}
