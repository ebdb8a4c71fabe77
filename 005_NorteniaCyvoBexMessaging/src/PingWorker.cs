/*
 * Sends a ping carrying the local participant's current state through the messenger on each
 * BaseWorker tick, at pingFrequency. Consecutive send failures are counted, only the first two are
 * logged, and a successful send resets the count.
 */
using System;
using Nortenia.Commons.Threading;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging
{
  class PingWorker : BaseWorker
  {
    private readonly IMessenger m_messenger;
    private int m_failureCount = 0;
    private const int MaxConsecutiveFailures = 2;

    public PingWorker( string name, IMessenger messenger, TimeSpan pingFrequency ) :
      base( name, pingFrequency )
    {
      m_messenger = messenger;
    }

    protected override void DoWork()
    {
      // The state is read on every tick, so each ping carries the latest local status; an unknown
      // id gets a new status.
      var localParticipantState = ParticipantStatusManager.Current.GetParticipantState( Participant.LocalParticipant.Id );
      var pingMessage = new PingMessage( Participant.LocalParticipant, localParticipantState );
      var message = ActionMessageFactory.ToMessage( pingMessage );

      try
      {
        // A send before the session is ready only logs a warning and throws nothing, so it counts
        // as a success here.
        m_messenger.SendMessage( message );
        m_failureCount = 0;
      }
      catch( Exception exception )
      {
        m_failureCount++;

        // With a limit of 2, failures 1 and 2 are logged, and the second also logs the suspension.
        // From the third on nothing is logged until a success resets the count to 0.
        if( m_failureCount > MaxConsecutiveFailures )
        {
          // Do nothing as we have exceeded the logging threshold
        }
        else
        {
          Logger.LogError( "PingWorker failed.", exception );
          if( m_failureCount == MaxConsecutiveFailures )
          {
            Logger.LogErrorFormat( "PingWorker logging suspended due to {0} consecutive failures.", m_failureCount );
          }
        }
      }
    }
  }
}
