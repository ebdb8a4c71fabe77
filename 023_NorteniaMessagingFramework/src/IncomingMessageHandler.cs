using Nortenia.Commons.Delegates;
using Nortenia.Commons.Threading;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// Accepts messages from a session, converts them into user actions and executes them,
    /// on the UI thread for GUI actions and on the pushing thread otherwise.
    /// </summary>
    public class IncomingMessageHandler<T> : IMessageSink<T> 
        where T : class
    {
        private readonly IUserActionRegistry m_actionRegistry;
        private readonly IThreadDispatcher m_threadDispatcher;
        private readonly LogHelper m_logger = new LogHelper(typeof(IncomingMessageHandler<T>));

        public IncomingMessageHandler(IUserActionRegistry actionRegistry, IThreadDispatcher threadDispatcher)
        {
            this.m_actionRegistry = actionRegistry;
            this.m_threadDispatcher = threadDispatcher;
        }

        ///<summary>
        /// Specifies whether the message router is able to handle messages 
        ///or if it is too busy to be handed more work.
        ///</summary>
        public bool IsReady
        {
            get { return true; }
        }

        ///<summary>
        /// Accepts message from remote session and converts them into some 
        /// local representation.
        /// 
        /// This command converts the message into a user action and then 
        /// runs it on the UI thread if it is a GUI action or on the current 
        /// thread otherwise.
        ///</summary>
        public void Push(Message<T> message)
        {
            // Look-up is by message name; an unregistered name gives null.
            var action = this.m_actionRegistry.GetAction(message);

            // If action isn't recognized throw exception
            if (action == null)
            {
                // This exception leaves Push, and the transfer worker that called it logs it and
                // drops the message as dead.
                throw new UnsupportedMessageException(message.MessageName);
            }

            if( action.IsGuiAction )
            {
                // GUI actions are queued to the UI thread, so Push returns before they run and
                // their errors are logged there, not raised here.
                m_threadDispatcher.RunOnUIThread(
                    delegate
                    {
                        this.RunAction(action);
                    });
            }
            else
            {
                RunAction(action);
            }
        }

        private void RunAction(IUserAction action)
        {
            // This static flag is set for the run of the action so code it triggers can tell the
            // change came from the remote side; finally clears it even if Exec throws.
            CyclicMessageSuppressor.IsHandlingRemoteCall = true;
            try
            {
                // Exceptions from the action are logged and swallowed, so one failing action never
                // stops the worker or requeues the message.
                action.Exec();
            }
            catch (System.Exception ex)
            {
                this.m_logger.LogErrorFormat(ex, "Error executing action '{0}'.", action.ActionName);
            }
            finally
            {
                CyclicMessageSuppressor.IsHandlingRemoteCall = false;
            }
        }
    }
}
