/*
 * Keeps the roster of participants for one game session, together with the game reference, game
 * context, start time and host, and exposes the current session through the context broker. Joins,
 * adds and syncs all pass through AddParticipantIfNecessary while the roster list is locked. It
 * folds entries for the local participant into the local instance, merges duplicates into the
 * entry already held and appends only new participants, raising ParticipantAdded. Sync rebuilds
 * the roster from another context, then hands the game context to its own sync.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;

#pragma warning disable 0067 // Events defined for convenience for consumers

namespace Nortenia.CyvoBex.Domain
{
    public class SessionContext : BaseNonRetrievableDomainObject, ISessionContext
    {
        /// <summary>
        /// Names both the logger and the value utility, so their messages report the same source.
        /// </summary>
        private const string LogName = "Nortenia.CyvoBex.Domain.SessionContext";

        //One per CyvoBex instance
        public static ISessionContext Current
        {
            // Nothing is stored here; reads and writes go to whatever ContextBroker.Current holds.
            get { return ContextBroker.Current.SessionContext; }
            set { ContextBroker.Current.SessionContext = value; }
        }

        //Stable ID that tracks this instance in a distributed game
        private readonly Identity<string> m_gameRef;
        /// <summary>
        /// Holds the game context passed at construction; Copy duplicates it through its own Copy,
        /// and Sync forwards to its SyncContext.
        /// </summary>
        private readonly IGameContext m_campaignContext;
        /// <summary>
        /// Kept out of serialization and ignored by equality checks, like the value utility below.
        /// </summary>
        [NonSerialized] [Equality( EqualityType.Ignore )]private readonly LogHelper m_logger = new LogHelper( LogName );
        [NonSerialized] [Equality(EqualityType.Ignore)] private readonly ValueUtility m_valueUtility = new ValueUtility(LogName);

        /// <summary>
        /// Set at construction only when the local participant is host; otherwise it stays
        /// Guid.Empty until Sync copies it from another context.
        /// </summary>
        private Guid m_hostContextId;

        /// <summary>
        /// Also serves as the lock object for every roster access; equality compares it as an
        /// unordered collection.
        /// </summary>
        [Equality( EqualityType.AsCollection )] private readonly List<Participant> m_participants = new List<Participant>();

        /// <summary>
        /// Raised whenever list of participants in session changes.
        /// </summary>
        public event EventHandler<ObjectEventArgs<IEnumerable<Participant>>> ParticipantRosterChanged;

        /// <summary>
        /// Raise when a new Participant has joined a session.
        /// </summary>
        public event EventHandler<DomainObjectEventArgs<Participant>> ParticipantAdded;

        /// <summary>
        /// Raise when a new Participant has joined a session.
        /// </summary>
        public event EventHandler<DomainObjectEventArgs<Participant>> ParticipantJoined;

        /// <summary>
        /// Raise when a new Participant rejoins a session.
        /// </summary>
        public event EventHandler<DomainObjectEventArgs<Participant>> ParticipantRejoined;

        /// <summary>
        /// Raised when a Participant is removed from a session.
        /// </summary>
        public event EventHandler<DomainObjectEventArgs<Participant>> ParticipantRemoved;

        /// <summary>
        /// Raised when the host joins a session.
        /// </summary>
        public event EventHandler<DomainObjectEventArgs<Participant>> HostJoined;

        /// <summary>
        /// Set whenever a host participant is added, and cleared when that host is removed or the
        /// roster is cleared.
        /// </summary>
        public Participant HostParticipant { get; private set; }

        public DateTime Start { get; set; }

        public event EventHandler ContextChanged;

        #region Ctor/Equals/GetHashCode/Copy
        public SessionContext(IGame game)
            : this(Guid.NewGuid(), game.GameIdentity, game.Context)
        {
        }

        /// <summary>
        /// The base id is the Guid's string form, and the name is built from the game name, e.g. a
        /// game named Keep gives "Session: Keep". Copy relies on that id string parsing back to the
        /// same Guid.
        /// </summary>
        public SessionContext(Guid id, Identity<string> gameRef, IGameContext gameContext)
            : base(id.ToString(), "Session: " + gameRef.Name, CyvoBexObjectTypeEnum.Session)
        {
            m_gameRef = m_valueUtility.InvalidIfNull(gameRef, "gameRef");
            m_campaignContext = m_valueUtility.InvalidIfNull(gameContext, "gameContext");
            // Stored in UTC; Equals compares Start by ticks, so two contexts need the exact same
            // instant to be equal.
            Start = DateTime.Now.ToUniversalTime();
            if (Participant.LocalParticipant.IsHost)
            {
                m_hostContextId = id;
                HostParticipant = Participant.LocalParticipant;
            }
        }

        public ISessionContext Copy()
        {
            // The constructor reruns the host check against the local participant, so the next two
            // lines overwrite whatever it set with this context's values. The new list holds the
            // same participant objects, not copies of them.
            var copy = new SessionContext(Guid.Parse(Id), m_gameRef, m_campaignContext.Copy()) {Start = Start};
            copy.m_hostContextId = m_hostContextId;
            copy.HostParticipant = HostParticipant;
            copy.m_participants.AddRange(m_participants);

            return copy;
        }

        /// <summary>
        /// Host id and host participant take no part in equality; Id, Name, game reference, game
        /// context, Start and the roster do, checked in that order.
        /// </summary>
        public override bool Equals(object obj)
        {
            //if we are comparing to ourself
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as SessionContext;

            if (other == null)
            {
                return false;
            }

            if (!Equals(Id, other.Id))
            {
                return false;
            }
            if (!Equals(Name, other.Name))
            {
                return false;
            }
            if (!Equals(m_gameRef, other.m_gameRef))
            {
                return false;
            }
            if (!Equals(m_campaignContext, other.m_campaignContext))
            {
                return false;
            }
            if (!Equals(Start.Ticks, other.Start.Ticks))
            {
                return false;
            }

            return EqualElementsAnyOrder.AreEqual(m_participants, other.m_participants);
        }

        public override int GetHashCode()
        {
            // Example: a base hash of 7 with three participants gives 29*7+3 = 206.
            int hashCode = base.GetHashCode();
            // The hash uses only the participant count, so equal contexts holding different lists
            // hash the same.
            hashCode = 29*hashCode + (m_participants != null ? m_participants.Count : 0);

            return hashCode;
        }
        #endregion

        public Guid HostContextId
        {
            get { return m_hostContextId; }
        }

        public Identity<string> EventIdentity
        {
            get { return m_gameRef; }
        }

        public IGameContext GameContext
        {
            get { return m_campaignContext; }
        }

        public IEnumerable<Participant> Participants
        {
            // Returns a snapshot array, so callers can enumerate it without the lock and later
            // roster changes do not show through it.
            get { lock (m_participants) return m_participants.ToArray(); }
        }

        public int ParticipantCount
        {
            get { lock (m_participants) return m_participants.Count; }
        }

        /// <summary>
        /// A participant who is already present (same ParticipantId) is merged in and counts as a
        /// rejoin. Only a newly added one fires ParticipantJoined. The list lock is held while the
        /// participant is added.
        /// </summary>
        public void AddJoiningParticipant(Participant participant)
        {
            bool joinedGame;
            lock (m_participants)
            {
                joinedGame = AddParticipantIfNecessary(participant, true);
            }
            // A participant identical to the held entry also returns false, so it is logged and
            // reported as a rejoin.
            m_logger.LogInfoFormat("Participant {0}: '{1}', role={2}", joinedGame ? "joined" : "rejoined", participant.Identity, participant.RoleName);

            // ParticipantAdded, if any, was already raised inside the lock by the helper; Joined
            // or Rejoined follows after the lock is released.
            if (joinedGame)
            {
                FireParticipantChangeEvent(ParticipantJoined, participant);
            }
            else
            {
                FireParticipantChangeEvent(ParticipantRejoined, participant);
            }
        }

        /// <summary>
        /// Raises ParticipantAdded only for a new participant, and never Joined or Rejoined.
        /// </summary>
        public void AddParticipant(Participant participant)
        {
            lock (m_participants)
            {
                AddParticipantIfNecessary(participant, true);
            }
        }

        public void AddParticipants(params Participant[] participants)
        {
            // One lock covers the whole batch, so other threads see either none or all of the
            // additions.
            lock (m_participants)
            {
                foreach (Participant participant in participants)
                {
                    AddParticipantIfNecessary(participant, true);
                }
            }
        }

        /// <summary>
        /// Callers hold the roster lock. Returns true only when the participant was appended, and
        /// each caller shown passes true for logRejoin.
        /// </summary>
        private bool AddParticipantIfNecessary(Participant participant, bool logRejoin)
        {
            // The local participant's entry is the local participant itself, so what is set on the
            // entry (a role change) reaches it too.
            if (participant != Participant.LocalParticipant && Equals(participant.Id, Participant.LocalParticipant.Id))
            {
                // The incoming data is merged into the local instance, which from here on stands
                // in for the incoming one.
                Participant.LocalParticipant.Merge(participant);
                participant = Participant.LocalParticipant;
            }

            // Runs before the duplicate check, so a host already in the roster still becomes
            // HostParticipant again.
            if (participant.IsHost)
            {
                HostParticipant = participant;
            }

            // Matches the identity's Id against each ParticipantId; FindParticipantById takes the
            // roster lock again, which works because the calling thread already owns it.
            Participant existingParticipantInGame = FindParticipant(participant.Identity);

            // Already included in session and exactly the same, don't do anything
            if (participant == existingParticipantInGame)
            {
                return false;
            }
            
            if (existingParticipantInGame != null)
            {
                // The existing entry absorbs the new data and stays in the list; the incoming
                // object is not stored.
                existingParticipantInGame.Merge(participant);

                if( logRejoin )
                {
                    m_logger.LogDebugFormat( "Participant \"{0}/{1}/{2}\" already exists in game.  Hooking up joiner to existing participant.",
                                   participant.Name, participant.ParticipantId, participant.Role );
                    participant = existingParticipantInGame;
                }
                return false;
            }

            m_logger.LogDebug(string.Format("AddParticipant({0}/{1}/{2} using CyvoBex v{3}", participant.Name, participant.ParticipantId, participant.Role, participant.Version));

            // A missing or lower version only logs a warning; the participant is still added.
            if (participant.Version == null || participant.Version < Participant.LocalParticipant.Version)
            {
                m_logger.LogWarningFormat(
                    "Joining participant ({0}) is running an earlier version.  Local version is {1} while joining participant is running version {2}.",
                    participant,
                    AppInfo.Current.ProductVersion,
                    participant.Version == null ? "unspecified" : participant.Version.ToString());
            }

            // Appended at the end, so ParticipantAt indexes follow the order of addition;
            // ParticipantAdded is raised while the caller still holds the lock.
            m_participants.Add(participant);
            FireParticipantChangeEvent(ParticipantAdded, participant);
            return true;
        }

        private void FireParticipantChangeEvent( EventHandler<DomainObjectEventArgs<Participant>> eventHandler, Participant participant)
        {
            EventUtility.FireEvent(eventHandler, this, new DomainObjectEventArgs<Participant>(participant));
        }

        public void RemoveParticipant(string participantId)
        {
            m_logger.LogDebugFormat("RemoveParticipant '{0}'", participantId);

            Participant participant = FindParticipantById(participantId);
            // An unknown id only logs; no event is raised and the host is left as it was.
            if (participant == null)
            {
                //participant was not found in this session
                m_logger.LogDebugFormat("Participant {0} not found while trying to remove participant.", participantId);
            }
            else
            {
                lock (m_participants)
                {
                    m_participants.Remove(participant);
                }
                // Removing the host leaves HostParticipant null until another host is added.
                if (participant.IsHost)
                {
                    HostParticipant = null;
                }

                // Raised after the roster lock has been released.
                EventUtility.FireEvent(ParticipantRemoved, this, new DomainObjectEventArgs<Participant>(participant));
            }
        }

        public Participant FindParticipant(Identity<string> participantIdentity)
        {
            // A null identity returns null without searching the roster.
            return participantIdentity == null ? null : FindParticipantById(participantIdentity.Id);
        }

        public Participant GetParticipant(Identity<string> identity)
        {
            // The lock spans both the lookup and the add, so two threads asking for the same
            // missing identity cannot both add a placeholder. The placeholder goes through
            // AddParticipant and therefore raises ParticipantAdded.
            lock (m_participants)
            {
                Participant participant = FindParticipant(identity);
                if (participant == null)
                {
                    participant = Participant.CreatePlaceholder(identity);
                    AddParticipant(participant);
                }
                return participant;
            }
        }

        public Participant FindParticipantByName(string participantName)
        {
            lock (m_participants)
            {
                // Returns the first participant in list order whose Name matches, or null when
                // none does.
                return m_participants.Find(delegate(Participant match)
                {
                    return Equals(match.Name, participantName);
                });
            }
        }

        public Participant FindParticipantById(string participantid)
        {
            lock (m_participants)
            {
                return m_participants.Find(delegate(Participant match)
                {
                    // Matches on ParticipantId, which identity lookups and removal also use.
                    return Equals(match.ParticipantId, participantid);
                });
            }
        }

        /// <summary>
        /// Raises ContextChanged while still holding the lock, and raises no ParticipantRemoved for
        /// the cleared entries.
        /// </summary>
        public void Clear()
        {
            lock (m_participants)
            {
                m_participants.Clear();
                HostParticipant = null;

                EventUtility.FireEvent(ContextChanged, this, EventArgs.Empty);
            }
        }

        public Participant ParticipantAt(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to ParticipantCount - 1.
            return m_participants[index];
        }

        #region ISessionContext Members

        public void Sync(ISessionContext other)
        {
            m_logger.LogInfo("Syncing SessionContext data.");

            // A host keeps its own host id and start time; only other participants adopt the
            // values from the other context.
            if (!Participant.LocalParticipant.IsHost)
            {
                m_hostContextId = other.HostContextId;
                Start = other.Start;
            }

            Participant[] participantsCopy;
            lock (m_participants)
            {
                // Rebuilt through AddParticipant, so local entries fold into the local
                // participant, hosts are picked up and ParticipantAdded fires for each one
                // appended.
                m_participants.Clear();
                foreach (Participant participant in other.Participants)
                {
                    AddParticipant(participant);
                }

                // The snapshot is taken under the lock, so the roster event reports exactly the
                // rebuilt list.
                participantsCopy = m_participants.ToArray();
            }

            EventUtility.FireEvent(ParticipantRosterChanged, this, new ObjectEventArgs<IEnumerable<Participant>>(participantsCopy));

            // The game context syncs last, after the roster event has been raised.
            m_campaignContext.SyncContext(other.GameContext);
        }


        #endregion
    }
}
