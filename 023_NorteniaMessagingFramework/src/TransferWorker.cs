using System;
using Nortenia.Commons.Threading;
using Nortenia.Commons.Util;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// A TransferWorker sits between a queue of messages and the sink 
    /// that accepts those messages.
    /// </summary>
    public class TransferWorker<T> : BaseWorker 
        where T : class
    {
        public delegate WriteStatus WriteFunc(Message<T> message);

        /// <summary>
        /// These values are declared in this class, but DoWork here does not use them or WriteFunc.
        /// </summary>
        public enum WriteStatus
        {
            MessageConsumed,
            MessageFormatError,
            ApplicationError,
            NetworkError,
        } ;

        private readonly IMessageQueue<T> m_queue;
        private readonly IMessageSink<T> m_sink;
        private readonly LogHelper m_deadMessageLogger = new LogHelper("Nortenia.MessagingFramework.DeadMessages");

        ///<summary>
        /// The constructor specifies the name of the thread the worker is going to run on 
        /// as well as the queue to take messages from and the object to pass them to.
        ///</summary>
        public TransferWorker(string name, IMessageQueue<T> queue, TimeSpan waitBetweenMessagePulls, IMessageSink<T> sink)
            : base(name, waitBetweenMessagePulls)
        {
            this.m_queue = queue;
            this.m_sink = sink;
        }

        ///<summary>
        /// This is the command that starts the thread spinning and processing messages.
        ///</summary>
        protected override void DoWork()
        {
            while (!ShouldStop)
            {
                Message<T> message = null;
                try
                {
                    // Returning ends this pass; BaseWorker presumably calls DoWork again after the
                    // wait given to its constructor.
                    if (!this.m_sink.IsReady)
                    {
                        //Don't do anything if the consumer is currently busy doing something else.
                        return;
                    }

                    message = this.m_queue.Dequeue();

                    if (message == null)
                    {
                        //Stop until more messages are available
                        return;
                    }

                    // Dispatch is recorded only after Push returns without throwing.
                    this.m_sink.Push(message);
                    message.RecordDispatch(this.m_queue.Name);
                }
                catch (MessageDeliveryException exception)
                {
                    //It is a delivery error that requires us to
                    //pass the message back onto another queue.
                    this.m_queue.Requeue(message);
                    Logger.LogError("Requeued message after delivery error from queue: " + this.m_queue.Name, exception);
                }
                catch (Exception exception)
                {
                    //This is an error condition that we are not prepared to handle so 
                    //we write it to the log and record the message in the dead message box.
                    WriteToDeadMessageBox(message);
                    Logger.LogError("Discarded message after processing error in worker thread servicing queue: " + this.m_queue.Name, exception);
                }
            }
        }

        private void WriteToDeadMessageBox(Message<T> message)
        {
            if (message == null) return;
            // The line is tab-separated with the enqueue time in universal sortable format ("u"),
            // so it can be parsed back into columns.
            var line = string.Format("{0}\t{1}\t{2}\t{3}\t{4:u}",
                                     message.Id, message.MessageName, message.Category, message.Sender,
                                     message.EnqueuedTime);

            this.m_deadMessageLogger.LogWarning(line);
        }
    }
}
