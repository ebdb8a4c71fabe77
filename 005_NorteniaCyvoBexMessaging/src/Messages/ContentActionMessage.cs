/*
 * Wraps a no-argument delegate as a GUI user action that always reports itself as remotely
 * initiated, and Exec just calls the delegate. CreateConverter supplies the message factory
 * registered under the "ContentAction" name.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Delegates;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.DAO;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  [Serializable]
  public class ContentActionMessage :  IUserAction
  {
    private const string s_name = "ContentAction";

    public static string ActionName { get { return s_name; } }

    /// <summary>
    /// The explicit interface member returns the static name, so instances and the static property
    /// always agree.
    /// </summary>
    string IUserAction.ActionName
    {
      get { return ActionName; }
    }

    private readonly GenericDelegate.NoArgs m_action;

    public ContentActionMessage(GenericDelegate.NoArgs action)
    {
      m_action = action;
    }

    public bool IsGuiAction
    {
      get { return true; }
    }

    public bool IsLocallyInitiated
    {
      get { return false; }
    }

    public void Exec()
    {
      // Apply the action locally. 
      m_action();
    }

    /// <summary>
    /// Builds a SharedObjectActionMessageFactory that uses this action's name as its message name.
    /// </summary>
    public static IMessageActionFactory CreateConverter(IContentResolver contentResolver, ICyvoBexDAO dao)
    {
      return new SharedObjectActionMessageFactory(s_name, contentResolver, dao );
    }
  }
}
