/*
 * Supplies BasePropertyReader with string values that a ResourceManager looks up by key.
 */
using System.Resources;
using System.Text;

namespace Nortenia.Commons.Util
{
    public class ResourceReader : BasePropertyReader
    {
        private readonly ResourceManager m_resourceManager;

        public ResourceReader(ResourceManager resourceManager)
        {
            m_resourceManager = resourceManager;
            // The flag is set on the caller's own manager, so its other users also match keys
            // case-insensitively.
            m_resourceManager.IgnoreCase = true;
        }

        protected override string GetString(string key)
        {
            return m_resourceManager.GetString(key);
        }

    }
}
