/*
 * Holds the process-wide IDomainObjectEventChannel. The static constructor installs a
 * DefaultDomainObjectEventChannel through Reset while the slot is still empty, then sets
 * AllowChange to false. After that, any later assignment, Reset included, throws
 * InvalidStateException unless AllowChange is first set true.
 */
using Nortenia.CyvoBex.Interfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Domain.Events
{
    public class DomainObjectEventChannel
    {
        private static IDomainObjectEventChannel s_instance;
        static DomainObjectEventChannel()
        {
            Reset();
            AllowChange = false;
        }

        public static IDomainObjectEventChannel Instance
        {
            get { return s_instance; }
            set
            {
                // The first assignment always passes because no instance is stored yet.
                if (s_instance != null && !AllowChange)
                {
                    throw new InvalidStateException("Cannot change DomainObjectEventChannel instance after initialization.");
                }
                s_instance = value;
            }
        }

        public static bool AllowChange { get; set; }

        public static void Reset()
        {
            Instance = new DefaultDomainObjectEventChannel();
        }
    }
}
