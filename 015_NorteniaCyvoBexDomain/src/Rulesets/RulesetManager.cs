/*
 * Static entry point for rulesets that forwards every call to one replaceable policy object, which
 * is created when the class is first used and again on each Reset. The default policy loads a
 * ruleset by reading an XML file from a fixed relative folder and deserializing it. It keeps the
 * result in a process-wide cache, so later requests for the same id skip the disk. Loading from a
 * reader only deserializes and caches nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nortenia.Commons.Persist;
using Nortenia.Commons.XML;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Domain.Rulesets
{
    public static class RulesetManager
    {
        /// <summary>
        /// Every public member reads this field, so it must be set before any call; the static
        /// constructor ensures that by calling Reset.
        /// </summary>
        private static IRulesetManagerPolicy m_policy;

        static RulesetManager()
        {
            Reset();
        }

        /// <summary>
        /// Installs a fresh default policy. The default policy's cache is static, so rulesets
        /// loaded before a Reset stay cached afterwards.
        /// </summary>
        public static void Reset()
        {
            m_policy = new DefaultRulesetManagerPolicy();
        }

        /// <summary>
        /// Load list of rulesets from the specified directory.
        /// </summary>
        public static IEnumerable<Identity<string>> LoadRulesetList(DirectoryInfo rulesetDir)
        {
            return m_policy.LoadRulesetList(rulesetDir);
        }

        public static IEnumerable<Identity<string>> AvailableRuleSets
        {
            get { return m_policy.AvailableRulesets; }
        }

        /// <summary>
        /// With the default policy, a first request reads from disk and later requests are answered
        /// from the cache. Any exception from reading or deserializing reaches the caller
        /// unchanged.
        /// </summary>
        public static Ruleset GetRuleset(string ruleSetId)
        {
            return m_policy.GetRuleset(ruleSetId);
        }

        /// <summary>
        /// With the default policy this only deserializes; unlike GetRuleset, the result is not
        /// added to the cache.
        /// </summary>
        public static Ruleset LoadRuleset(TextReader serializedRuleset)
        {
            Ruleset ruleset = m_policy.LoadRuleset(serializedRuleset);

            return ruleset;
        }

        /// <summary>
        /// Specifies a policy that the RulesetManager uses to provide a pluggable interface. 
        /// </summary>
        public interface IRulesetManagerPolicy
        {
            /// <summary>
            /// Load the list of rulesets from the specified directory.
            /// </summary>
            /// <param name="rulesetDir">The directory to load list from.</param>
            IEnumerable<Identity<string>> LoadRulesetList(DirectoryInfo rulesetDir);

            /// <summary>
            /// Return a list of available rulesets.
            /// </summary>
            /// 
            IEnumerable<Identity<string>> AvailableRulesets { get; }

            /// <summary>
            /// Get a Ruleset with the specified name.
            /// </summary>
            /// <param name="rulesetName">The name of the rulseset.</param>
            Ruleset GetRuleset(string rulesetName);

            /// <summary>
            /// Load ruleset from a serialized form.
            /// </summary>
            /// <param name="serializedRuleset">The serialized form.</param>
            Ruleset LoadRuleset(TextReader serializedRuleset);
        }

        private class DefaultRulesetManagerPolicy : IRulesetManagerPolicy
        {
            /// <summary>
            /// Static, so every policy instance shares one cache keyed by ruleset id; all access
            /// goes through a lock on the policy type.
            /// </summary>
            private static readonly Dictionary<string,Ruleset> m_rulesets = new Dictionary<string, Ruleset>();
            private XmlSerializationUtility m_xmlSerialization = new XmlSerializationUtility();
            /// <summary>
            /// Relative path, resolved against the process's current working directory at the
            /// moment the file is read.
            /// </summary>
            private const string RULESET_DIR = @".\data\rulesets";
            private const string RULESET_FILE_EXT = ".xml";

            public IEnumerable<Identity<string>> LoadRulesetList(DirectoryInfo rulesetDir)
            {
                return new Identity<string>[0];
            }

            public IEnumerable<Identity<string>> AvailableRulesets
            {
                get { return new Identity<string>[0]; }
            }

            public Ruleset GetRuleset(string rulesetId)
            {
                // A null id makes the dictionary lookup throw ArgumentNullException before any
                // file is touched.
                Ruleset ruleset = getCachedRuleset(rulesetId);

                if( null != ruleset )
                {
                    return ruleset;
                }

                // Example: "standard" becomes "standard.xml", and Path.Combine then yields
                // .\data\rulesets\standard.xml; an id already ending in ".xml" is used as is. The
                // check is case-sensitive.
                if( !rulesetId.EndsWith(RULESET_FILE_EXT) )
                {
                    rulesetId += RULESET_FILE_EXT;
                }

                string rulesetPath = Path.Combine(RULESET_DIR, rulesetId);
                // Throws if the file is missing or unreadable, and nothing is cached in that case.
                string xml = File.ReadAllText(rulesetPath);
                ruleset = LoadRuleset(new StringReader(xml));
                // The cache key is the Id read from the deserialized ruleset, not the id the
                // caller passed.
                addOrReplace(ruleset);

                return ruleset;
            }

            private Ruleset getCachedRuleset(string id)
            {
                Ruleset ruleset = null;
                lock(typeof(DefaultRulesetManagerPolicy))
                {
                    if( m_rulesets.ContainsKey(id) )
                    {
                        ruleset = m_rulesets[id];
                    }
                }

                return ruleset;
            }

            private void addOrReplace(Ruleset ruleset)
            {
                // Any entry previously held under this id is dropped, so the most recent load
                // wins.
                string id = ruleset.Id;
                lock(typeof(DefaultRulesetManagerPolicy))
                {
                    if( m_rulesets.ContainsKey(id) )
                    {
                        m_rulesets.Remove(id);
                    }
                    m_rulesets[id] = ruleset;
                }
            }

            public Ruleset LoadRuleset(TextReader serializedRuleset)
            {
                return m_xmlSerialization.DeserializeFromReader<Ruleset>(serializedRuleset);
            }
        }
    }
}
