using System;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
namespace Nortenia.MessagingInterfaces
{
  /// <summary>
  /// Entry point for joining a session, sending string messages and mapping incoming ones to
  /// actions.
  /// </summary>
  public interface IMessenger
  {
    /// <summary>
    /// The dispatcher chooses the thread on which callbacks run.
    /// </summary>
    void JoinSession( SessionParticipationParams sessionParams, IThreadDispatcher threadDispatcher );
    void LeaveSession();
    bool IsReady { get; } //Are there any initialization that must first occur before messages can be sent/received?
    void SendMessage( Message<string> message );
    IUserActionRegistry ActionRegistry { get; }

    event EventHandler<ProgressEventArgs<string>> StatusUpdated;
  }
}
