namespace Nortenia.CommonInterfaces
{
	/// <summary>
	/// Tracks where a piece of content stands in its retrieval.
	/// </summary>
	public enum ContentStatusEnum
	{
		Local, NotYetRequested, Requested, Unavailable, Complete
	}
}
