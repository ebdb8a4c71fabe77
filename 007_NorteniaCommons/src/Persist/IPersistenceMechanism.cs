/*
 * Text storage keyed by object id, with listing, deleting and invalid-marking.
 */
using System;

namespace Nortenia.Commons.Persist
{
	public interface IPersistenceMechanism
	{
		void Delete(string objId);
		void MarkInvalid(string objId);
		String[] GetObjectIds();
		String ReadAllText(string objId);
		void WriteAllText(string objId, string text);
	}
}
