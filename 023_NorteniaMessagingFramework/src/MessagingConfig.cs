/*
 * Holds the settings of the Messaging section as typed property objects, each machinewide with a
 * default, and exposes them through IMessagingConfig. The constructor hands every property object
 * to the AbstractConfig base through Properties and publishes the object as the static Instance.
 * Each public property only reads or writes the Value of its matching property object.
 */
using Nortenia.Commons.Config;
using Nortenia.MessagingInterfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.MessagingFramework
{
    public class MessagingConfig : AbstractConfig, IMessagingConfig
    {
        public const string SectionName = "Messaging";

        /// <summary>
        /// Set by the constructor; it is static, so only one config can exist per process until
        /// it is cleared.
        /// </summary>
        public static IMessagingConfig Instance { get; set; }

        /// <summary>
        /// Session-sync spacing defaults to 60 seconds and the ping interval defaults to 30
        /// seconds.
        /// </summary>
        private readonly IntConfigProperty m_minimumSecondsBetweenSessionSyncs = new IntConfigProperty(SectionName, "MinimumSecondsBetweenSessionSyncs", ConfigScope.Machinewide, 60);
        private readonly IntConfigProperty m_pingIntervalSeconds = new IntConfigProperty(SectionName, "PingIntervalSeconds", ConfigScope.Machinewide, 30);
        /// <summary>
        /// MessageLogger uses this as the sampling step for ping logging. With the default of 10,
        /// one ping in ten is written, and only when LogPings is true, which it is not by default.
        /// </summary>
        private readonly IntConfigProperty m_logPingInterval = new IntConfigProperty(SectionName, "LogPingInterval", ConfigScope.Machinewide, 10);
        private readonly BoolConfigProperty m_logPings = new BoolConfigProperty(SectionName, "LogPings", ConfigScope.Machinewide, false);
        private readonly IntConfigProperty m_maxConnectionAttempts = new IntConfigProperty(SectionName, "MaxConnectionAttempts", ConfigScope.Machinewide, 10);
        /// <summary>
        /// Success logging, like ping logging, stays off unless it is configured.
        /// </summary>
        private readonly BoolConfigProperty m_logPublishAndReceiveSuccesses = new BoolConfigProperty(SectionName, "LogPublishAndReceiveSuccesses", ConfigScope.Machinewide, false);
        private readonly IntConfigProperty m_minutesBeforeIdle = new IntConfigProperty(SectionName, "MinutesBeforeIdle", ConfigScope.Machinewide, 10);
        private readonly IntConfigProperty m_participantStatusEvaluationIntervalSeconds = new IntConfigProperty(SectionName, "ParticipantStatusEvaluationIntervalSeconds", ConfigScope.Machinewide, 10);
        // The messaging server's request address; the default points at a port of this machine.
        private readonly StringConfigProperty m_serverUrl = new StringConfigProperty(SectionName, "ServerUrl", ConfigScope.Machinewide, "http://127.0.0.1:8765/request.ashx");

        /// <summary>
        /// The base constructor and all field initializers have already run before the
        /// single-instance check below, so a second construction still builds its property objects
        /// before it throws.
        /// </summary>
        public MessagingConfig(ISettingsSource settingsSource)
            : base(settingsSource)
        {
            // A second MessagingConfig in the same process throws InvalidStateException while
            // Instance is set.
            if(Instance != null) throw new InvalidStateException("Only one instance of MessagingConfig allowed.");
            //Update with our lovely props
            this.Properties = new IConfigProperty[]
                    {
                        m_minimumSecondsBetweenSessionSyncs,
                        m_pingIntervalSeconds,
                        m_maxConnectionAttempts,
                        m_logPublishAndReceiveSuccesses,
                        m_logPings,
                        m_logPingInterval,
                        m_minutesBeforeIdle,
                        m_participantStatusEvaluationIntervalSeconds,
                        m_serverUrl
                    };
            // Instance is assigned only after Properties is filled. If an earlier step throws,
            // Instance is left as it was.
            Instance = this;
        }

        ///<summary>
        /// Gets and sets MinimumSecondsBetweenSessionSyncs
        ///</summary>
        public int MinimumSecondsBetweenSessionSyncs
        {
            // Reads and writes pass straight to the property object's Value, with no range checks
            // here, so a zero or negative number is stored as given.
            get { return m_minimumSecondsBetweenSessionSyncs.Value; }
            set { m_minimumSecondsBetweenSessionSyncs.Value = value; }
        }

        ///<summary>
        /// Gets and sets PingIntervalSeconds
        ///</summary>
        public int PingIntervalSeconds
        {
            get { return m_pingIntervalSeconds.Value; }
            set { m_pingIntervalSeconds.Value = value; }
        }

        ///<summary>
        /// Gets and sets LogPings
        ///</summary>
        public bool LogPings
        {
            get { return m_logPings.Value; }
            set { m_logPings.Value = value; }
        }

        ///<summary>
        /// Gets and sets LogPingInterval
        ///</summary>
        public int LogPingInterval
        {
            // Keep this nonzero, because MessageLogger divides the ping counter by it when
            // LogPings is true.
            get { return m_logPingInterval.Value; }
            set { m_logPingInterval.Value = value; }
        }
        ///<summary>
        /// Gets and sets MaxConnectionAttempts
        ///</summary>
        public int MaxConnectionAttempts
        {
            get { return m_maxConnectionAttempts.Value; }
            set { m_maxConnectionAttempts.Value = value; }
        }

        ///<summary>
        /// Gets and sets LogPublishAndReceiveSuccesses
        ///</summary>
        public bool LogPublishAndReceiveSuccesses
        {
            get { return m_logPublishAndReceiveSuccesses.Value; }
            set { m_logPublishAndReceiveSuccesses.Value = value; }
        }

        ///<summary>
        /// Gets and sets MinutesBeforeIdle
        ///</summary>
        public int MinutesBeforeIdle
        {
            get { return m_minutesBeforeIdle.Value; }
            set { m_minutesBeforeIdle.Value = value; }
        }

        ///<summary>
        /// Gets and sets ParticipantStatusEvaluationIntervalSeconds
        ///</summary>
        public int ParticipantStatusEvaluationIntervalSeconds
        {
            get { return m_participantStatusEvaluationIntervalSeconds.Value; }
            set { m_participantStatusEvaluationIntervalSeconds.Value = value; }
        }

        ///<summary>
        /// Gets and sets ServerUrl
        ///</summary>
        public string ServerUrl
        {
            // Any string is accepted here, without URL validation.
            get { return m_serverUrl.Value; }
            set { m_serverUrl.Value = value; }
        }
    }
}
