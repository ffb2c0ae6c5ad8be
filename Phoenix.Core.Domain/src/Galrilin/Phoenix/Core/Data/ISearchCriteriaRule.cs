/*
 * A read-only search rule with type, criteria, mode, inherited flag and order index. The
 * non-generic IComparable means CompareTo takes object.
 */
using System;

namespace Galrilin.Phoenix.Core.Data
{
    public interface ISearchCriteriaRule:IComparable
    {
        SearchCriteriaRuleType SearchCriteriaRuleType { get; }
        SearchCriteria SearchCriteria { get; }
        string OperationalObjectMode { get; }
        bool Inherited { get; }
        int RuleOrderIndex { get; }
    }
}
