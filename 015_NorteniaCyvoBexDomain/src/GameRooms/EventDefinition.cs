/*
 * Serializable, versioned record of an event: its identity (id plus display name), an optional
 * organizer identity and a free-text description. The resource id given to the base class is the
 * event identity's Id. Equality and hashing cover the base state, both identities and the
 * description, with the description compared through StringUtility.Equivalent.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Persist;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Domain.GameRooms
{
    [Serializable]
    public class EventDefinition : BaseVersionedResource
    {
        /// <summary>
        /// Not readonly because the DisplayName setter replaces it with a new Identity that keeps
        /// the same Id.
        /// </summary>
        private Identity<string> m_eventIdentity;
        
        private string m_description;


        private Identity<string> m_organizerIdentity;

        public EventDefinition(string eventId, string eventName, string organizerId, string organizerName)
            :this(new Identity<string>(eventId,eventName), new Identity<string>(organizerId, organizerName))
        {
        }

        /// <summary>
        /// Creates an event with no organizer.
        /// </summary>
        public EventDefinition(Identity<string> eventIdentity)
            : this(eventIdentity,null)
        {
        }

        public EventDefinition(Identity<string> eventIdentity, Identity<string> organizerIdentity)
            : base(eventIdentity.Id)
        {
            m_eventIdentity = eventIdentity;
            m_organizerIdentity = organizerIdentity;
        }


        public bool Equals(EventDefinition other)
        {
            if (other == null) return false;
            else if (ReferenceEquals(this, other)) return true;
            else return base.Equals(other) &&
                        Equals(other.m_eventIdentity, m_eventIdentity) &&
                        Equals(other.m_organizerIdentity, m_organizerIdentity) &&
                        StringUtility.Equivalent(other.m_description, m_description);
        }

        public override bool Equals(object obj)
        {
            // An object that is not an EventDefinition becomes null through as and so compares
            // unequal.
            if (obj == null) return false;
            else if (ReferenceEquals(this, obj)) return true;
            else return Equals(obj as EventDefinition);
        }

        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            // Each step multiplies the running value by 397 and XORs in the next field; a null
            // organizer or description contributes 0.
            result = (result*397) ^ m_eventIdentity.GetHashCode();
            result = (result*397) ^ ((m_organizerIdentity != null) ? m_organizerIdentity.GetHashCode() : 0);
            result = (result*397) ^ ((m_description != null) ? m_description.GetHashCode() : 0);
            return result;
        }

        public string DisplayName
        {
            get
            {
                return m_eventIdentity.Name;
            }
            set
            {
                // Only the name changes; the Id, and so the resource id held by the base, stays
                // the same.
                m_eventIdentity = new Identity<string>(m_eventIdentity.Id, value);
            }
        }

        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        public Identity<string> Organizer
        {
            get
            {
                return m_organizerIdentity;
            }
            set
            {
                m_organizerIdentity = value;
            }
        }

        public Identity<string> EventIdentity
        {
            get
            {
                return m_eventIdentity;
            }
        }
    }
}
