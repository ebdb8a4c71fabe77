/*
 * Holds the outcome of a weighted comparison: a match percentage plus the names of factors that
 * did and did not match. The constructor copies both sequences into new lists, so later changes to
 * the caller's collections do not show through, and a null sequence throws from the List
 * constructor.
 */
using System.Collections.Generic;

namespace Nortenia.Commons.SystemId
{
    public class MatchStrength
    {
        private readonly int m_weightedMatchPercent;
        private readonly List<string> m_factorsMatched;
        private readonly List<string> m_factorsNotMatched;

        public MatchStrength(int weightedMatchPercent, IEnumerable<string> matched, IEnumerable<string> notMatched)
        {
            m_weightedMatchPercent = weightedMatchPercent;
            m_factorsMatched = new List<string>(matched);
            m_factorsNotMatched = new List<string>(notMatched);
        }

        public int WeightedMatchPercent
        {
            get { return m_weightedMatchPercent; }
        }

        public IEnumerable<string> FactorsMatched
        {
            get { return m_factorsMatched; }
        }

        public IEnumerable<string> FactorsNotMatched
        {
            get { return m_factorsNotMatched; }
        }
    }
}
