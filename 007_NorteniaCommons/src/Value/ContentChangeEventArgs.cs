using System;

namespace Nortenia.Commons.Value
{
	/// <summary>
	/// The content changes made to one domain object.
	/// </summary>
	public class ContentChangeEventArgs : EventArgs
	{
		public ContentChangeEventArgs(DomainObjectRef objectRef, ContentChange[] changes)
		{
			ObjectRef = objectRef;
			Changes = changes;
		}

		public DomainObjectRef ObjectRef { get; private set; }
		public ContentChange[] Changes { get; private set; }
	}
}
