namespace Nortenia.CommonInterfaces
{
	/// <summary>
	/// Tracks where a piece of content stands in its retrieval.
	/// </summary>
	public enum ContentStatusEnum
	{
		Local, NotYetRequested, Requested, Unavailable, Complete,
		// content only partly received
		Partial,

		// The storage layer and the domain objects spell these states in other words; each
		// spelling is the same value, so what one side sets is what the other side waits for.
		LOCAL = Local, Loaded = Local, LOADED = Local, Present = Local,
		NotRetrieved = NotYetRequested, AWAITING_RETRIEVAL = NotYetRequested,
		RETRIEVING = Requested, NotPresent = Requested,
		Failed = Unavailable,
		COMPLETE_SUCCESS = Complete, Completed = Complete
	}
}
