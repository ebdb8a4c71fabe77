using System.Collections;
using System.Collections.Generic;

namespace Nortenia.Commons.Lang
{
	/// <summary>
	/// Class used by objects so they can efficiently expose a collection of objects as an
	/// enumerable list of the interface type and still keep their list private.
	/// </summary>
	public class EnumerableGeneric<TClass, TInterface> : IEnumerable<TInterface> where TClass : TInterface
	{
		public EnumerableGeneric(IList<TClass> list)
		{
			this.list = list;
		}

		public IEnumerator<TInterface> GetEnumerator()
		{
			foreach (TClass settable in this.list)
				yield return (TInterface)settable;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private IList<TClass> list;
	}
}
