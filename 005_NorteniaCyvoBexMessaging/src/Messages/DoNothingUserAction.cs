/*
 * Defines a user action that does nothing when executed and is used through its shared Instance.
 */
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Messaging.Messages
{
    class DoNothingUserAction : IUserAction
    {
        /// <summary>
        /// One shared instance is enough because the type holds no state.
        /// </summary>
        public static readonly DoNothingUserAction Instance = new DoNothingUserAction();

        public void Exec()
        {   }

        public string ActionName
        {
            get { return "NoNothing"; }
        }

        public bool IsGuiAction
        {
            get { return false; }
        }

        public bool IsLocallyInitiated
        {
            get { return false; }
        }
    }
}
