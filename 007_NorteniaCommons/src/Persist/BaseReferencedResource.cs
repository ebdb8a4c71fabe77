/*
 * Gives a persistent object an identity string fixed at construction, generated when none is
 * supplied, and bases equality and hashing on that string alone. Equals also demands the exact
 * same runtime type, while ReferencesSameEntity compares only Id across any ReferencedResource, so
 * instances of two subclasses sharing an id are not Equal yet still reference the same entity.
 */
using System;

namespace Nortenia.Commons.Persist
{
    /// <summary>
    /// Base class used for objects that can be referenced.
    /// </summary>
    [System.Serializable]
    public abstract class BaseReferencedResource : BasePersistentResource, ReferencedResource
    {
        private readonly String m_id;

        protected BaseReferencedResource()
            : this(UniqueNameGenerator.GenerateString())
        {
        }

        protected BaseReferencedResource(String id)
        {
            this.m_id = id;
        }

        public override bool Equals(object obj)
        {
            if (null == obj || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                BaseReferencedResource other = (BaseReferencedResource) obj;
                return m_id.Equals(other.m_id);
            }
        }

        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }

        public bool ReferencesSameEntity(ReferencedResource other)
        {
            if (other == null) return false;
            return Id.Equals(other.Id);
        }

        public String Id
        {
            get { return m_id; }
        }
    }
}
