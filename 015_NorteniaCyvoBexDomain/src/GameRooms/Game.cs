/*
 * Represents a campaign as a DomainObjectSet whose persisted identity, organizer and description
 * live in an EventDefinition, alongside participants, invitations, a players' faction and a shared
 * GameContext. Mutating members update that data and raise a specific event followed by
 * StateChanged, through FireNoArgChangeEvent or FireChangeEvent. Changes reported by the context
 * are forwarded as StateChanged too. Equality compares contained domain objects, identity,
 * revision, organizer, the event definition, participants by ParticipantId only, and invitations.
 * BeginLoad and EndLoad toggle a loading flag that callers read through IsLoading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.Commons.Lang;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Persist;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Domain.GameRooms
{
    [Serializable]
    public class Game
        : DomainObjectSet,
          IGame
    {
        /// <summary>
        /// Passed to the base constructor together with the campaign type.
        /// </summary>
        private const string LogName = "Nortenia.CyvoBex.Domain.GameRooms.Game";
        /// <summary>
        /// The persistable portions of the game's data as a domain object.
        /// </summary>
        private readonly EventDefinition m_eventDefinition;

        /// <summary>
        /// Access to the state of the game that's shared by its participants.
        /// </summary>
        private readonly IGameContext m_context;


        private readonly List<SurfaceViewSpec> m_surfaceViewSpecs;

        /// <summary>
        /// Raised after every specific change event and whenever the context reports a change.
        /// </summary>
        public event EventHandler StateChanged;

        public event EventHandler DescriptionChanged;
        public event EventHandler OrganizerChanged;
        public event EventHandler InviteeListChanged;
        public event EventHandler<DomainObjectEventArgs> ParticipantAdded;

        /// <summary>
        /// A fresh GUID string becomes the id, with the name Unnamed and no organizer.
        /// </summary>
        public Game() : this(Guid.NewGuid().ToString(), "Unnamed")
        {
        }


        public Game(string id, string name) : this(new EventDefinition(new Identity<string>(id, name), null))
        {
        }

        #region HardData

        /// <summary>
        /// To simplify encounter creation wizard, the players all participate in the first encounter.
        /// </summary>
        private readonly EncounterFaction m_playersFaction = new EncounterFaction("Player Characters and Allies", true);


        /// <summary>
        /// Kept in insertion order; AddParticipant skips any participant whose Name is already
        /// present.
        /// </summary>
        [Equality(EqualityType.EqualityStrategy)] private readonly ParticipantCollection m_participants =
            new ParticipantCollection();

        /// <summary>
        /// Invitations are appended without duplicate checks; the first one serves as
        /// DefaultInvitation.
        /// </summary>
        [Equality(EqualityType.EqualityStrategy)] private readonly List<Invitation> m_invitations = new List<Invitation>();
        #endregion

        /// <summary>
        /// True when the game is loading and we should minimize action
        /// taken in response to load notifications until the load finishes.
        /// </summary>
        private bool m_isLoading;


        /// <summary>
        /// The base receives the definition's Id and DisplayName with the Campaign type, so Name
        /// and the definition's display name start out equal; Rename keeps them in step.
        /// </summary>
        public Game(EventDefinition def)
            : base(def.Id, def.DisplayName, CyvoBexObjectTypeEnum.Campaign, LogName)
        {
            //These contained objects should be saved IN the game, and should be only
            //removed when it's deleted.
            ContainmentLevel = (int) ContainedResourceLevelEnum.Game;
            m_eventDefinition = def;
            m_context = new GameContext();
            // Subscribing in the constructor makes every context change surface as this game's
            // StateChanged.
            m_context.ContextChanged += OnContextChanged;
        }

        private void OnContextChanged(object sender, EventArgs e)
        {
            FireNoArgChangeEvent(StateChanged);
        }

        public override string ToString()
        {
            return m_eventDefinition.DisplayName;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a Game, including null, becomes null and is rejected by the
            // typed overload.
            Game other = obj as Game;
            return Equals(other);
        }

        public bool Equals(Game other)
        {
            // Checks stop at the first mismatch. Participants are compared through
            // EqualGameParticipantIds, so differences in other participant data do not affect the
            // result.
            if (ReferenceEquals(this, other)) return true;
            else if (other == null) return false;
            else if (!EqualDomainObjects(other)) return false;
            else if (!Equals(Id, other.Id)) return false;
            else if (!Equals(Name, other.Name)) return false;
            else if (!Equals(Revision, other.Revision)) return false;
            else if (!Equals(Organizer, other.Organizer)) return false;
            else if (!Equals(m_eventDefinition, other.m_eventDefinition)) return false;
            else if (!new CollectionComparer<Participant>().Equals(m_participants, other.m_participants, new EqualGameParticipantIds())) return false;
            else if (!new CollectionComparer<Invitation>().Equals(m_invitations, other.m_invitations)) return false;
            else return true;
        }


        public override int GetHashCode()
        {
            // Hashing only Id stays consistent with Equals, which requires equal Ids.
            return Id.GetHashCode();
        }

        /// <summary>
        /// Equality strategy that treats two participants as equal when their ParticipantIds match.
        /// </summary>
        private class EqualGameParticipantIds : IEqualsStrategy
        {
            /// <summary>
            /// Returns true if the two are considered equivalent, based on whether their ParticipantIds are equivalent.
            /// <see cref="Participant.ParticipantId"/>
            /// </summary>
            /// <returns>The result of the test.</returns>
            /// <param name="obj1">First object.</param>
            /// <param name="obj2">Second object.</param>
            public EqualityResult AreEqual(object obj1, object obj2)
            {
                Participant thisParticipant = obj1 as Participant;
                Participant otherParticipant = obj2 as Participant;
                int result;
                // When the helper settles the comparison on nulls, a zero result counts as equal
                // and any other result as a one-sided null.
                if (CompareUtility.IsCompareResolvedByNulls(thisParticipant, otherParticipant, out result))
                {
                    if (result == 0)
                    {
                        return EqualityResult.True;
                    }
                    else
                        return new EqualityResult(false, "one side is null, the other is not");
                }
                else if (thisParticipant == null || otherParticipant == null)
                    throw new InvalidStateException("Can't get here if either or both participants are null.");
                else
                {
                    // Names and all other fields are ignored here.
                    if (thisParticipant.ParticipantId == otherParticipant.ParticipantId)
                    {
                        return EqualityResult.True;
                    }
                    return new EqualityResult(false, "ParticipantId");
                }
            }
        }

        /// <summary>
        /// Updates the base Name and the definition's display name together so ToString and Name
        /// agree; no change event is raised.
        /// </summary>
        public void Rename(string newName)
        {
            Name = newName;
            m_eventDefinition.DisplayName = newName;
        }
        public EventDefinition EventDefinition
        {
            get { return m_eventDefinition; }
        }

        public Identity<string> GameIdentity
        {
            get { return m_eventDefinition.EventIdentity; }
        }

        public IGameContext Context
        {
            get { return m_context; }
        }

        public ParticipantCollection Participants
        {
            get { return m_participants; }
        }

        public int ParticipantCount
        {
            get { return m_participants.Count; }
        }

        public IEnumerable<Invitation> Invitations
        {
            get { return m_invitations; }
        }

        /// <summary>
        /// The specific event goes first, then StateChanged, so listeners to both see the detail
        /// before the general notice.
        /// </summary>
        private void FireNoArgChangeEvent(EventHandler handler)
        {
            EventUtility.FireEvent(handler, this, EventArgs.Empty);
            EventUtility.FireEvent(StateChanged, this, EventArgs.Empty);
        }

        /// <summary>
        /// The args are built before either event fires, and their constructor parses the object's
        /// type name; if that throws, neither event is raised.
        /// </summary>
        private void FireChangeEvent(EventHandler<DomainObjectEventArgs> handler, IDomainObject domainObject)
        {
            EventUtility.FireEvent(handler, this, new DomainObjectEventArgs(domainObject));
            EventUtility.FireEvent(StateChanged, this, EventArgs.Empty);
        }

        /// <summary>
        /// Each item goes through AddParticipant, so name duplicates are skipped and a null item
        /// throws after the earlier items were already added.
        /// </summary>
        public void AddParticipants(IEnumerable<Participant> participants)
        {
            // ReSharper disable once LoopCanBePartlyConvertedToQuery
            // Don't care, because I need to call AddParticipant anyway.
            foreach (var participant in participants)
            {
                AddParticipant(participant);
            }
        }

        public void AddParticipant(Participant participant)
        {
            if (null == participant)
            {
                throw new ArgumentNullException("participant");
            }
            // A participant whose Name matches an existing one is ignored silently, with no event.
            var existingParticipant = GetPlayerByName(participant.Name);
            if (null == existingParticipant)
            {
                m_participants.Add(participant);
                FireChangeEvent(ParticipantAdded, participant);
            }
        }

        public Participant GetPlayerByName(string playerName)
        {
            // Uses ordinal, case-sensitive string Equals; every stored participant must have a
            // non-null Name or this throws.
            return m_participants.FirstOrDefault(player => player.Name.Equals(playerName));
        }

        public void AddInvitation(Invitation invitation)
        {
            m_invitations.Add(invitation);
            FireNoArgChangeEvent(InviteeListChanged);
        }

        public bool HasInvitations
        {
            get { return m_invitations.Count > 0; }
        }

        /// <summary>
        /// A Text field describing the game.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return m_eventDefinition.Description; }
            set
            {
                m_eventDefinition.Description = value;
                // The definition holds the text, so the persisted record changes before
                // DescriptionChanged and StateChanged fire.
                FireNoArgChangeEvent(DescriptionChanged);
            }
        }

        public Identity<string> Organizer
        {
            get { return m_eventDefinition.Organizer; }
            set
            {
                m_eventDefinition.Organizer = value;
                FireNoArgChangeEvent(OrganizerChanged);
            }
        }

        public EncounterFaction PlayerFaction
        {
            get { return m_playersFaction; }
        }

        public Invitation InvitationFor(Identity<string> participantIdentity)
        {
            if (CollectionUtility.IsEmptyOrNull(m_invitations))
            {
                return null;
            }
            return m_invitations[0];
        }

        public Participant FindParticipant(Participant participant)
        {
            // Matches on ParticipantId rather than reference or name, so a separately built copy
            // finds the stored instance.
            return m_participants.Find(p => p.ParticipantId == participant.ParticipantId);
        }

        public Invitation DefaultInvitation
        {
            get
            {
                if (HasInvitations)
                {
                    return m_invitations[0];
                }
                return null;
            }
        }

        public void AddDomainObject(IDomainObject obj, bool addToContext)
        {
            // IsShared is set before the object joins the set, and only shared objects are also
            // added to the context.
            obj.IsShared = addToContext;
            AddDomainObject(obj);
            if (addToContext)
            {
                m_context.AddDomainObject(obj);
            }
        }

        /// <summary>
        /// A plain flag with no nesting count: one EndLoad clears it however many BeginLoad calls
        /// came before.
        /// </summary>
        public void BeginLoad()
        {
            m_isLoading = true;
        }

        public void EndLoad()
        {
            m_isLoading = false;
        }

        /// <summary>
        /// True if the game is presently in the process of loading.
        /// </summary>
        public bool IsLoading
        {
            get { return m_isLoading; }
        }

        public bool AmIHost
        {
            get
            {
                // True only when an organizer is set, a local participant exists and their Ids
                // match. For example, organizer Id "a" with local participant Id "a" gives true,
                // and no organizer gives false.
                return Equals(Organizer, null) == false &&
                       (Participant.LocalParticipant != null &&
                        Equals(Organizer.Id, Participant.LocalParticipant.Id));
            }
        }
    }
}
