/*
 * Adds a revision counter to a referenced resource and makes equality require both the same id and
 * the same revision. IncrementRevisionNumber bumps the counter atomically and returns the new
 * value, whereas the Revision setter writes it directly without synchronization.
 */
using System.Threading;

namespace Nortenia.Commons.Persist
{
    /// <summary>
    /// Base class used for versioned resources.
    /// </summary>
    [System.Serializable]
    public abstract class BaseVersionedResource : BaseReferencedResource, IVersionedResource
    {
        private int revisionNumber = 0;

        protected BaseVersionedResource()
        {
        }

        protected BaseVersionedResource(string id)
            : base(id)
        {
        }

        public int IncrementRevisionNumber()
        {
            return Interlocked.Increment(ref revisionNumber);
        }

        public int Revision
        {
            get { return revisionNumber; }
            set { revisionNumber = value; }
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;

            BaseVersionedResource other = obj as BaseVersionedResource;
            if (other == null) return false;
            if (!base.Equals(obj)) return false;
            return revisionNumber == other.revisionNumber;
        }

        public override int GetHashCode()
        {
            // Example: an id hash of 100 at revision 2 gives 100 + 58 = 158, so every revision
            // change alters the hash of an instance already stored in a hashed collection.
            return base.GetHashCode() + 29*revisionNumber;
        }
    }
}
