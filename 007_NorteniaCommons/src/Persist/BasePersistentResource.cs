namespace Nortenia.Commons.Persist
{
    /// <summary>
    /// Base class used as starting point for all persistant classes.
    /// </summary>
    [System.Serializable]
    public abstract class BasePersistentResource
    {
        /// <summary>
        /// Holds no state; it gives persistent classes a common base marked serializable.
        /// </summary>
        protected BasePersistentResource()
        {
        }
    }
}
