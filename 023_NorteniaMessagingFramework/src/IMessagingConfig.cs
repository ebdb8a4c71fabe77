namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// The values are read from configuration, and the setters change them at run time.
    /// LogPingInterval must be positive whenever LogPings is on.
    /// </summary>
    public interface IMessagingConfig
    {
        ///<summary>
        /// Gets and sets MinimumSecondsBetweenSessionSyncs
        ///</summary>
        int MinimumSecondsBetweenSessionSyncs { get; set; }

        ///<summary>
        /// Gets and sets PingIntervalSeconds
        ///</summary>
        int PingIntervalSeconds { get; set; }

        ///<summary>
        /// Gets and sets MaxConnectionAttempts
        ///</summary>
        int MaxConnectionAttempts { get; set; }

        ///<summary>
        /// Gets and sets LogPings
        ///</summary>
        bool LogPings { get; set; }

        ///<summary>
        /// Gets and sets LogPingInterval
        ///</summary>
        int LogPingInterval { get; set; }

        ///<summary>
        /// Gets and sets LogPublishAndReceiveSuccesses
        ///</summary>
        bool LogPublishAndReceiveSuccesses { get; set; }

        ///<summary>
        /// Gets and sets MinutesBeforeIdle
        ///</summary>
        int MinutesBeforeIdle { get; set; }

        ///<summary>
        /// Gets and sets ParticipantStatusEvaluationIntervalSeconds
        ///</summary>
        int ParticipantStatusEvaluationIntervalSeconds { get; set; }

        ///<summary>
        /// Gets and sets ServerUrl
        ///</summary>
        string ServerUrl { get; set; }
    }
}
