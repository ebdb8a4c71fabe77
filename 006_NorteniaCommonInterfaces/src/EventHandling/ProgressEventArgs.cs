/*
 * Progress payload with an action, a state, a percentage and a message. Each constructor fills a
 * different subset, leaving either the message or the action null.
 */
using System;

namespace Nortenia.CommonInterfaces.EventHandling
{
  public class ProgressEventArgs<StateT> : EventArgs
  {
    private readonly Identity<string> m_action;
    private readonly StateT m_state;
    private readonly int m_percentComplete;
    private readonly string m_message;

    public ProgressEventArgs(Identity<string> action, StateT state, int percentComplete)
    {
      m_action = action;
      m_state = state;
      m_percentComplete = percentComplete;
    }

    public ProgressEventArgs(StateT state, int percentComplete, string msg)
    {
      m_state = state;
      m_percentComplete = percentComplete;
      m_message = msg;
    }

    public override string ToString()
    {
      string mesg = "";
      // The percentage shows only strictly between 0 and 100. For example, 45 with message
      // "copying" gives "<action> <state> :copying (45%)", while 0 or 100 add nothing. A null
      // action prints as empty.
      if (m_percentComplete > 0 && m_percentComplete < 100)
      {
        mesg = string.Format("({0:d}%)", m_percentComplete);
      }
      string msg = "";
      if (HasMessage)
      {
        msg = string.Format(":{0}", m_message);
      }
      return string.Format("{0} {1} {2} {3}", m_action, m_state, msg, mesg);
    }

    public Identity<string> Action
    {
      get { return m_action; }
    }

    public StateT State
    {
      get { return m_state; }
    }

    public int PercentComplete
    {
      get { return m_percentComplete; }
    }

    public string Message
    {
      get { return m_message; }
    }

    public bool HasMessage
    {
      get { return !string.IsNullOrEmpty(m_message); }
    }
  }
}
