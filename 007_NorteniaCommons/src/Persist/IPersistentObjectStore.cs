/*
 * Typed object store keyed by string id, offering lookup, listing, counting, saving, deleting and
 * marking entries invalid.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Persist
{
	public interface IPersistentObjectStore<T> where T : class
	{
		T Lookup(string id);
		List<T> GetAll();
		IEnumerable<T> List();
		IEnumerable<String> ListIds();
		int CountItems();
		void Delete(string id);
		void MarkInvalid(string id);
		void Save(string id, T obj);
	}
}
