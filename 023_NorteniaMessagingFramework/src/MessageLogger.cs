/*
 * Writes one info line for each incoming or outgoing message to a dedicated log: direction,
 * identifiers, UTC times, recipients and a length-bounded payload. Ping messages are sampled, so
 * when pings are enabled only every LogPingInterval-th ping is written, counted across both
 * directions together.
 */
using System;
using System.Text;
using Nortenia.MessagingInterfaces;
using Nortenia.Commons.Util;
using Nortenia.Commons.Lang;

namespace Nortenia.MessagingFramework
{
    ///<summary>
    /// A lightweight logging object that logs just the critical
    /// content from messages sent. Also logs sequence numbers for
    /// both incoming and outgoing message.
    /// </summary>
    public class MessageLogger : IMessageLogger
    {
        private readonly IMessagingConfig m_messagingConfig;
        private readonly LogHelper m_messageLogger = new LogHelper("Nortenia.MessagingFramework!Message");
        /// <summary>
        /// Counts pings seen while ping logging is enabled, shared by both directions; it does not
        /// move while LogPings is off.
        /// </summary>
        private long m_pingCount;

        public MessageLogger(IMessagingConfig messagingConfig)
        {
            this.m_messagingConfig = messagingConfig;
        }

        ///<summary>
        /// Log a incoming message before passing it to the inner layer.
        ///</summary>
        public void LogIncoming<T>(Message<T> message)
            where T : class
        {
            this.LogMessage("IN", message);
        }

        ///<summary>
        /// Log a outgoing message before passing it to the inner layer.
        ///</summary>
        public void LogOutgoing<T>(Message<T> message)
            where T : class
        {
            this.LogMessage("OUT", message);
        }

        private void LogMessage<T>(string direction, Message<T> message)
            where T : class
        {
            string messageName = message.MessageName;
            if("PingMessage" == messageName)
            {
                if (!ShouldLogPing()) return;
                // The label shows the counter after ShouldLogPing has incremented it, so with an
                // interval of 10 the logged pings read [1], [11], [21].
                messageName = string.Format("{0}[{1}]", messageName, m_pingCount);
            }
            this.m_messageLogger.LogInfoFormat(
                "Direction={0}, MessageName={1}, Id={2}, Seq={3}, Sent={4}, Received={5}, Sender={6}, RecipientList='{7}'\n~|{8}|~",
                    direction,
                    messageName,
                    message.Id,
                    message.SequenceNumber,
                    message.EnqueuedTime.ToUniversalTime(),
                    message.ReceivedTime.ToUniversalTime(),
                    message.Sender,
                    ArrayUtility.ToStringList(message.RecipientList, '|'),
                    BoundedPayload(message.Payload)
                );
        }

        private static string BoundedPayload<T>(T payload) where T : class
        {
            // A null payload throws here, and the exception leaves through LogIncoming or
            // LogOutgoing.
            if(payload == null) throw new ArgumentNullException("payload");

            string argument = payload.ToString();
            string[] lines = argument.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            var buffer = new StringBuilder(1024);
            foreach (string s in lines)
            {
                // A line longer than 256 characters keeps only its first 100 and last 50
                // characters, so a 300-character line becomes TRUNCATED: plus characters 0 to 99,
                // then ..., then characters 250 to 299.
                if(s.Length > 256)
                {
                    buffer.AppendFormat("TRUNCATED:{0}...{1}", s.Substring(0, 100), s.Substring(s.Length - 50));
                    buffer.AppendLine();
                }
                else
                {
                    buffer.AppendLine(s);
                }
            }
            return buffer.ToString();
        }

        private bool ShouldLogPing()
        {
            // LogPings is checked first, so the counter only advances while ping logging is on.
            // The counter is compared before it is incremented, so with an interval of 10 the
            // counts 0, 10 and 20 pass. LogPingInterval must be nonzero because it is the modulo
            // divisor.
            return m_messagingConfig.LogPings && m_pingCount++%m_messagingConfig.LogPingInterval == 0L;
        }
    }
}
