namespace Nortenia.Commons.Lang
{
	/// <summary>
	/// The EqualityType enumeration describes how to test for
	/// equality between two objects
	/// </summary>
	public enum EqualityType
	{
		// treat the first object as representative only, the
		// second is ignored
		Same,

		// just call this object's Equals method
		Equals,

		// Ignores this comparison
		Ignore,

		// Ignores equality as long as both objects are
		// consistently different and neither are null
		NullMatch,

		// Tests that the toString() representations of the two
		// elements by
		ToString,

		// Performs an element-wise, any-order test on the two
		// objects - in other words, if the two elements contain
		// exactly the same non-null entries, even in a different
		// order, these two objects are determined to be equal
		EqualElementsAnyOrder,

		// Both objects must be IDictionarys, and must consist entirely
		// of keys that are equal.  The values are also compared, and all
		// nested equals operators are honored.
		EqualDictionaryKeys,

		// Both arrays must be equal in order and contents.
		ElementsInOrder,

		// other names callers use for the strategies above (same values)
		Skip = Ignore,
		CompareByEquals = Equals,
		Ordered = ElementsInOrder,
		AsCollection = EqualElementsAnyOrder,
		Reference = Same,
		EqualityStrategy = EqualElementsAnyOrder,
		EqualityMethod = Equals,
	}
}
