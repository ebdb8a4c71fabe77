using System;

namespace Nortenia.CommonInterfaces
{
	/// <summary>
	/// IUniquelyIdentified objects have a Guid that distinguishes it
	/// from any other object. Typically, the system guarantees that
	/// all IUniquelyIdentified objects are never used multiple times.
	/// </summary>
	public interface IUniquelyIdentified
	{
		/// <summary>
		/// A Guid identity, unlike IReferencable, which identifies with a string.
		/// </summary>
		Guid Id { get; }
	}
}
