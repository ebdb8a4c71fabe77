/*
 * Adapts a plain delegate into a GUI user action named SharedObjectActionMessage. Exec just
 * invokes the delegate, so any exception the delegate throws passes straight to the caller.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  public class SharedObjectUserAction : IUserAction
  {
    public const string MessageName = "SharedObjectActionMessage";

    private readonly bool m_isLocallyInitiated;
    private readonly Action m_action;

    /// <summary>
    /// Only code in the same assembly can create one.
    /// </summary>
    internal SharedObjectUserAction(bool isLocallyInitiated, Action action)
    {
      m_isLocallyInitiated = isLocallyInitiated;
      m_action = action;
    }

    public string ActionName
    {
      get { return MessageName; }
    }

    public bool IsGuiAction
    {
      get { return true; }
    }

    public bool IsLocallyInitiated
    {
      get { return m_isLocallyInitiated; }
    }

    public void Exec()
    {
      m_action();
    }
  }
}
