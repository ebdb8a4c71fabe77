/*
 * Collects static helpers for session messaging. Two of them build action messages with
 * ActionMessageFactory and send them through the application messenger: one introduces the local
 * participant to a newly joined one, and one sends the current session context to a single
 * participant or to everyone. The third computes a participant's next state after a ping.
 */
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Messaging
{
    public static class SessionMessageUtility
    {
        private static readonly LogHelper Logger = new LogHelper(typeof(SessionMessageUtility).FullName);

        public static void SendSelfIntroduction(Participant recipient)
        {
            Logger.LogInfoFormat("Host joined: '{0}'. Introducing myself to newly-joined host.", recipient.Identity);

            var localPpt = Participant.LocalParticipant; 
            // true marks the ParticipantJoined action as locally initiated.
            var msgBody = new ParticipantJoined(true , localPpt);
            var outgoingMsg = ActionMessageFactory.ToMessage(msgBody);

            // When the recipient has no Id, the recipient list is left as ActionMessageFactory
            // produced it.
            if (recipient.Id != null)
            {
                outgoingMsg.RecipientList = new[] {recipient.Id};
            }
            var messenger = ApplicationObjects.Current.Messenger;
            messenger.SendMessage(outgoingMsg);
        }

        public static void SendSessionContext(Participant recipient = null)
        {

            var sessionMsg = new SyncSessionData( ContextBroker.Current.SessionContext);
            var msg = ActionMessageFactory.ToMessage(sessionMsg);
            // A null recipient leaves the recipient list as produced, and no single target is set.
            if( recipient != null )
                msg.RecipientList = new[] {recipient.Id};
            var messenger = ApplicationObjects.Current.Messenger;
            messenger.SendMessage( msg );
        }

        /// <summary>
        /// Presence flips: Active becomes Idle, and any other presence becomes Active. Down, Idle,
        /// Minimized and Unavailable move to Ready, and other stages are kept. For example, Active
        /// and Down give Idle and Ready. Mood is carried over, and the new state is built with true
        /// as its first argument.
        /// </summary>
        public static ParticipantState SentPing(ParticipantState current)
        {
            var newPresence = current.Presence == ParticipantStatus.PresenceEnum.Active
                                  ? ParticipantStatus.PresenceEnum.Idle
                                  : ParticipantStatus.PresenceEnum.Active;

            // A ping brings us to Ready from any of these states.
            ParticipantStatus.LifecycleStageEnum newLifecycle;
            switch( current.LifecycleStage)
            {
                case ParticipantStatus.LifecycleStageEnum.Down:
                case ParticipantStatus.LifecycleStageEnum.Idle:
                case ParticipantStatus.LifecycleStageEnum.Minimized:
                case ParticipantStatus.LifecycleStageEnum.Unavailable:
                    newLifecycle = ParticipantStatus.LifecycleStageEnum.Ready;
                    break;
                default:
                    newLifecycle = current.LifecycleStage;
                    break;
            }
            return new ParticipantState(true, newLifecycle, newPresence, current.Mood);
        }
    }
}
