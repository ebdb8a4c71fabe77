using System.Collections.Generic;
using Nortenia.Commons.Lang;
using Nortenia.CommonInterfaces;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// Supports routing to message sinks based on the Category
    /// associated with the message.
    /// </summary>
    public class CategoryMessageRouter<T> : IMessageSink<T> 
        where T : class
    {
        /// <summary>
        /// There is no locking here, so routes should be added before messages start flowing.
        /// </summary>
        private readonly Dictionary<MessageCategoryEnum, IMessageSink<T>> m_routesByCategory = new Dictionary<MessageCategoryEnum, IMessageSink<T>>();

        ///<summary>
        /// Add a route for a given category.
        ///</summary>
        public void AddRoute(MessageCategoryEnum category, IMessageSink<T> sender)
        {
            // Adding a route for the same category again replaces the earlier one.
            this.m_routesByCategory[category] = sender;
        }

        private IMessageSink<T> RequireRoute(MessageCategoryEnum category)
        {
            if (m_routesByCategory.ContainsKey(category))
            {
                return m_routesByCategory[category];
            }
            else
            {
                throw new NorteniaApplicationException(
                    MessagingError.Dispatch.NO_ROUTE_FOR_MESSAGE_CATEGORY,
                    string.Format("No route found for category '{0}'", category));
            }
        }

        /// <summary>
        /// When the routing sink is ready then it will push through to the destination 
        /// route sink - if the destination is ready.
        /// </summary>
        public bool IsReady
        {
            // Always true: readiness of the target sink is not checked, so a busy target still
            // gets pushed to.
            get { return true; }
        }

        ///<summary>
        /// Pushes the messages by looking in registered senders lookup table. Returns an error
        /// if the routes table has no entry for the message category.
        ///</summary>
        public void Push(Message<T> message)
        {
            // A category with no route, including Unknown from unpacking, throws here, and the
            // calling worker drops the message as dead.
            var route = RequireRoute(message.Category);

            route.Push(message);
        }
    }
}
