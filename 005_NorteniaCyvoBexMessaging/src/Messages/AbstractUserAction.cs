/*
 * Serves as the base class for user actions. Subclasses supply ExecAction and Serialize. Exec runs
 * ExecAction, and when the action was started locally and affects shared state, it serializes the
 * action and sends it through the application messenger under ActionName. Exceptions are logged
 * and swallowed while the static ContinueOnError flag is true, which the static constructor sets.
 * JSON plus Base64 helpers are also offered for subclasses that serialize themselves.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Messaging.Messages
{
    /// <summary>
    /// With OptIn, only members marked JsonProperty, here ActionName and IsGuiAction, go into
    /// SerializeViaJson's output.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class AbstractUserAction : IUserAction
    {
        #region constructors

        protected abstract void ExecAction();

        static AbstractUserAction()
        {
            // ContinueOnError is static, so one setting applies to every action type.
            ContinueOnError = true;
        }

        protected AbstractUserAction(string actionName, bool isLocallyInitiated, bool isGuiAction)
        {
            IsGuiAction = isGuiAction;
            ActionName = actionName;
            IsLocallyInitiated = isLocallyInitiated;
            Logger = new LogHelper("Nortenia.CyvoBex.Messaging.Actions." + actionName);
            // Subclasses may replace this default after the base constructor runs, as
            // ContentChangeMessage does with Sequenced.
            MessageCategory = MessageCategoryEnum.PeerMessage;
        }

        #endregion

        #region properties

        public MessageCategoryEnum MessageCategory  {
            get; 
            protected set;
        }

        public static bool ContinueOnError { get; set; }

        [JsonProperty]
        public string ActionName { get; private set; }

        public bool IsLocallyInitiated { get; private set; }

        [JsonProperty]
        public bool IsGuiAction { get; private set; }

        /// <summary>
        /// Override to return false for actions that must run locally without being sent to other
        /// participants.
        /// </summary>
        protected virtual bool AffectsSharedState
        {
            get { return true; }
        }

        /// <summary>
        /// Serializes within itself with JsonConvert and then Base64-encloses the serialization.
        /// </summary>
        protected string SerializeViaJson()
        {
            var json = JsonConvert.SerializeObject(this);
            var base64 = json.ToBase64();
            return base64;
        }

        /// <summary>
        /// Reverses SerializeViaJson by decoding the Base64 and then parsing the JSON as ActionT.
        /// </summary>
        public static ActionT Deserialize<ActionT>(string serialized)
        {
            var unbased = serialized.FromBase64();
            return JsonConvert.DeserializeObject<ActionT>( unbased );
        }

        public IPendingActionQueue PendingActionQueue
        {
            get { return Nortenia.CyvoBex.Messaging.PendingActionQueue.Instance; }
        }

        protected LogHelper Logger { get; private set; }
        #endregion

        #region Serialize and Deserialize

        public abstract string Serialize();

        public void Exec()
        {
            try
            {
                ExecAction();

                // Actions built from received messages pass isLocallyInitiated as false, so
                // running them does not send them out again.
                if (IsLocallyInitiated && AffectsSharedState)
                {
					string body = Serialize();
					var msg = new Message<string>(Participant.LocalParticipant.Id, MessageCategory, ActionName, body);
					ApplicationObjects.Current.Messenger.SendMessage( msg );
                }
            }
            catch (Exception ex)
            {
                Logger.LogErrorFormat(ex, "Error executing {0}", this);
                if (!ContinueOnError)
                {
                    // A bare throw rethrows the original exception with its stack trace intact.
                    throw;
                }
            }
        }
        #endregion
    }
}
