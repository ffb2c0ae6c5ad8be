/*
 * Combines two criteria with Or: the inherited PerformGetFilter fills the Or format string with
 * each side's GetFilter result.
 */
namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// Logical ord criteria using the logical or operator.
    /// </summary>
    public class OrCriteria : LogicalCriteriaBase
    {
        public OrCriteria(IWorksheet worksheet, IFilterCriteria lhs, IFilterCriteria rhs) : base(worksheet, lhs, rhs)
        {
        }

        public override LogicalType Operator
        {
            get { return LogicalType.Or; }
        }

        public override bool IsNegation
        {
            get { return false; }
        }

        public override IFilterCriteria Not()
        {
            // Passes on the same Lhs and Rhs references, so the negated form renders as NOT (...)
            // around this exact expression.
            return new NotOrCriteria(Worksheet, Lhs, Rhs);
        }
    }
}
