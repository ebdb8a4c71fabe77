/*
 * Keeps a process-wide map from component code to component name and builds integer error codes by
 * plain addition of component, category and error index. Components register their base once, then
 * derive codes either directly through BuildCode or one after another through a Builder. Both give
 * the same numbers: BuildCode(100000, 2000, 2) and the second Next of new Builder(100000, 2000)
 * are both 102002.
 */
using System.Collections.Generic;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons
{
    /// <summary>
    /// Provides support for the generation of error codes.
    /// </summary>
    public static class ErrorCodeHelper
    {
        public static int RegisterComponentCode(int componentCode, string name)
        {
            // The lock serializes registrations made from static initializers that may run on
            // different threads.
            lock (c_componentCodes)
            {
                if (c_componentCodes.ContainsKey(componentCode) &&
                    !c_componentCodes[componentCode].Equals(name))
                {
                    throw new InvalidStateException(
                        string.Format("Duplicate component code registration:  " +
                            "Attempting to register {0:d}/{1} when {0} is already registered to {2}.",
                            componentCode, name, c_componentCodes[componentCode]));
                }
                c_componentCodes[componentCode] = name;
            }
            return componentCode;
        }

        public static int BuildCode(int componentCode, int categoryCode, int errorCode)
        {
            return componentCode + categoryCode + errorCode;
        }

        private static Dictionary<int, string> c_componentCodes = new Dictionary<int, string>();

        public class Builder
        {

            private int m_componentCode;
            private int m_category;

            private int m_nextError = 1;

            public Builder(int componentCode, int category)
            {
                m_componentCode = componentCode;
                m_category = category;
            }

            public int Next()
            {
                // The post-increment returns the current index and then advances it, so the first
                // call uses index 1.
                return m_componentCode + m_category + m_nextError++;
            }
        }
    }
}
