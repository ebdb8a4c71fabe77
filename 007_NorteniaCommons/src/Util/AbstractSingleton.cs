namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Abstract base singleton with some of the trimmings.
    /// </summary>
    /// <typeparam name="InterfaceT">The interface type whose singleton instance is to be accessed.</typeparam>
    /// <typeparam name="DefaultImplT">The default class to instantiate when the underlying
    /// is first requested.</typeparam>
    /// <remarks>
    /// There are probably some detrimental multi-threading/contention issues surrounding this implementation.  It is not for high traffic environments anyway...
    /// </remarks>
    public abstract class AbstractSingleton<InterfaceT, DefaultImplT> where DefaultImplT : InterfaceT, new()
    {
        /// <summary>
        /// The singleton implementation instance.
        /// </summary>
        public static InterfaceT Instance { get; set; }

        /// <summary>
        /// static constructor
        /// </summary>
        static AbstractSingleton()
        {
            // Runs once per closed generic type, so each InterfaceT and DefaultImplT pair gets its
            // own Instance.
            SetInstanceToDefaultImplementation();
        }

        /// <summary>
        /// Resets the singleton instance to the default implementation.
        /// </summary>
        public static void SetInstanceToDefaultImplementation()
        {
            // Replaces any instance assigned through the Instance setter.
            Instance = new DefaultImplT();
        }
    }
}
