/*
 * Static facade that forwards every random-number request to a replaceable GenerationPolicy. The
 * static constructor installs an unseeded SystemRandom, and Policy can swap in another policy,
 * such as a seeded one that produces repeatable sequences. Reset restores an unseeded default, and
 * ReInitialize restarts whichever policy is current.
 */
using System;

namespace Nortenia.Commons.Util
{
    public class RandomNumberGenerator
    {
        static RandomNumberGenerator()	
        {
            RandomNumberGenerator.Reset();
        }

        #region Methods

        public static void Reset()
		{
            // Discards any seed or custom policy that was set through Policy.
            RandomNumberGenerator.m_policy = new SystemRandom();
		}

        public static void ReInitialize()
        {
            m_policy.ReInitialize();
        }

        #endregion
        #region Properties

        public static GenerationPolicy Policy
        {
            get
            {
                return RandomNumberGenerator.m_policy;
            }
            set
            {
                // Every static wrapper below uses the policy stored here, so a null value makes
                // later calls throw.
                RandomNumberGenerator.m_policy = value;
            }
        }

		public static string GetPolicyTypeName()
		{
			return RandomNumberGenerator.m_policy.GetType().FullName;
		}

        #endregion

        #region System.Random wrappers

        /// <summary>
        /// With SystemRandom the result is from 0 up to maxValue minus one, for example 0 to 9 for
        /// 10.
        /// </summary>
        public static int Next(int maxValue)
        {
            return RandomNumberGenerator.m_policy.Next(maxValue);
        }

        public static double NextDouble()
        {
            return RandomNumberGenerator.m_policy.NextDouble();
        }

        /// <summary>
        /// With SystemRandom, min is inclusive and max exclusive, so Next(1, 7) returns 1 to 6.
        /// </summary>
        public static int Next(int min, int max)
        {
            return RandomNumberGenerator.m_policy.Next(min,max);
        }

        #endregion

        #region RandomNumberGenerationSystem

        public interface GenerationPolicy
        {
            int Next(int maxValue);

            int Next(int minValue, int maxValue);

            double NextDouble();

            void ReInitialize();
        }

        public class SystemRandom : GenerationPolicy
        {
            private System.Random m_systemRandom;
            private int m_seed;
            /// <summary>
            /// Decides whether ReInitialize reuses m_seed or takes a fresh default seed.
            /// </summary>
            private bool m_constructedWithSeed;



            /// <summary>
            /// Use System Random number generators
            /// </summary>
            public SystemRandom()
            {
                m_constructedWithSeed = false;
                ReInitialize();
            }
            /// <summary>
            /// Use System Random number generators
            /// </summary>
            /// <param name="seed">Random number generator seed</param>
            public SystemRandom(int seed)
            {
                m_constructedWithSeed = true;
                m_seed = seed;
                ReInitialize();
            }

            public void ReInitialize()
            {
                // A seeded instance restarts its sequence: with seed 42, the numbers after each
                // ReInitialize repeat those seen after construction.
                if(m_constructedWithSeed)
                {
                    m_systemRandom = new System.Random(m_seed);
                }
                else
                {
                    // Unseeded, each reinitialization starts an unrelated sequence.
                    m_systemRandom = new System.Random();
                }
            }

            public int Next(int maxValue)
            {
                return m_systemRandom.Next(maxValue);
            }

            public int Next(int minValue, int maxValue)
            {
                return m_systemRandom.Next(minValue, maxValue);
            }

            public double NextDouble()
            {
                return m_systemRandom.NextDouble();
            }
            
        }
        #endregion

        private static GenerationPolicy m_policy;
    }
}
