/*
 * Maps message names to action factories so that an incoming message can be turned into a user
 * action. Registration stores a factory under its MessageName. GetAction looks the factory up by
 * the message's name and lets it deserialize the payload. Every access to the dictionary locks on
 * the dictionary itself.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.Lang;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// Holds references to all actions that can pass through the application.
    /// </summary>
    public class UserActionRegistry : IUserActionRegistry, IActionRegistrar
    {
        private readonly Dictionary<string, IMessageActionFactory> m_actionFactoriesByMessageName = new Dictionary<string, IMessageActionFactory>();

        ///<summary>
        /// Returns a snapshot of the registered action factories.
        ///</summary>
        public IEnumerable<KeyValuePair<string, IMessageActionFactory>> RegisteredActionFactories
        {
            get
            {
                lock(m_actionFactoriesByMessageName)
                {
                    // The copy is made inside the lock so callers can enumerate it while other
                    // threads register factories.
                    return new List<KeyValuePair<string, IMessageActionFactory>>(m_actionFactoriesByMessageName);
                }
            }
        }

        public void RegisterActionFactory(IMessageActionFactory actionFactory)
        {
            lock(m_actionFactoriesByMessageName)
            {
                // Registering a name again replaces the earlier factory, so the last registration
                // wins.
                m_actionFactoriesByMessageName[actionFactory.MessageName] = actionFactory;
            }
        }

        public void RegisterActionFactories(params IMessageActionFactory[] actionFactories)
        {
            foreach (var actionFactory in actionFactories)
            {
                RegisterActionFactory(actionFactory);
            }
        }

        public IUserAction GetAction<T>(Message<T> message) where T : class
        {
            IMessageActionFactory actionFactory = null;
            // Only the lookup is locked; deserialization runs outside the lock, so a slow factory
            // does not hold up registration.
            lock(m_actionFactoriesByMessageName)
            {
                if(m_actionFactoriesByMessageName.ContainsKey(message.MessageName))
                {
                    actionFactory = m_actionFactoriesByMessageName[message.MessageName];
                }
            }
                    
            // An unknown name yields null rather than an exception. For a known name,
            // ActionFactory throws InvalidStateException when the payload is not a non-blank
            // string.
            return actionFactory != null ? actionFactory.ActionFromData(message) : null;
        }

        public IEnumerable<string> GetMessageNames()
        {
            lock(m_actionFactoriesByMessageName)
            {
                return new List<string>(m_actionFactoriesByMessageName.Keys);
            }
        }

        public void Register<ActionT>(string actionName, Func<string, ActionT> actionDeserializer) 
            where ActionT : class, IUserAction
        {
            RegisterActionFactory(new ActionFactory<ActionT>(actionName, actionDeserializer));
        }

        public void Register<ActionT>(string[] actionNames, Func<string, ActionT> actionDeserializer) 
            where ActionT : class, IUserAction
        {
            // Each name gets its own ActionFactory sharing one deserializer, so the same action
            // type can answer to several message names.
            foreach (var actionName in actionNames)
            {
                this.Register(actionName, actionDeserializer);
            }
        }
    }
}
