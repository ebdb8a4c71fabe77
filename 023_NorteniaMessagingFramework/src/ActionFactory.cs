using System;
using Nortenia.Commons.Lang;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// Factory for creating specific user actions from string payloads.
    /// </summary>
    public class ActionFactory<ActionT> : IMessageActionFactory 
        where ActionT : class, IUserAction
    {
        ///<summary>
        /// Constructor for ActionFactory, must state how to deserialize from string and name of action.
        ///</summary>
        public ActionFactory(string actionName, Func<string, ActionT> actionDeserializer)
        {
            // The action name is the registry key, so two factories with the same name replace
            // each other.
            this.m_actionName = actionName;
            this.m_actionDeserializer = actionDeserializer;
        }

        ///<summary>
        /// Provide access to actionName in order to allow factory to be registered.
        ///</summary>
        public string MessageName
        {
            get { return this.m_actionName; }
        }

        /// <summary>
        /// This method is supplied with a message and returns the right type of IUserAction based on
        /// the message being passed in. It takes the string payload of the message and deserializes
        /// it to an action.
        /// </summary>
        /// <param name="message">The message to convert into an action.</param>
        /// <returns>The IUserAction generated from message.</returns>
        public IUserAction ActionFromData<PayloadT>(Message<PayloadT> message) where PayloadT : class
        {
            // The "as string" cast means any payload type other than string yields null and takes
            // the exception path below, even if the payload itself is present.
            var actionAsString = message.Payload as string;
            // Empty and whitespace-only payloads are rejected as well, so the deserializer never
            // sees them.
            if (string.IsNullOrWhiteSpace(actionAsString))
            {
                throw new InvalidStateException("No string payload in message.");
            }

            // Whatever the deserializer returns is passed straight back, including null; the
            // registry then treats null like an unregistered message.
            return this.m_actionDeserializer(actionAsString);
        }
        private readonly string m_actionName;
        private readonly Func<string, ActionT> m_actionDeserializer;
    }
}
