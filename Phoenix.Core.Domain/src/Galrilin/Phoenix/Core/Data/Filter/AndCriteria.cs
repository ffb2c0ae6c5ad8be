/*
 * Combines two criteria with And: the inherited PerformGetFilter fills the And format string with
 * each side's GetFilter result.
 */
namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// Logical and critieria.
    /// </summary>
    public class AndCriteria : LogicalCriteriaBase
    {
        public AndCriteria(IWorksheet worksheet, IFilterCriteria lhs, IFilterCriteria rhs) : base(worksheet, lhs, rhs)
        {

        }

        override public LogicalType Operator
        {
            get { return LogicalType.And; }
        }

        public override bool IsNegation
        {
            get { return false; }
        }

        public override IFilterCriteria Not()
        {
            // Keeps the same operands; only IsNegation flips, so GetFilter wraps the same
            // expression in NOT (...).
            return new NotAndCriteria(Worksheet, Lhs, Rhs);
        }
    }
}
