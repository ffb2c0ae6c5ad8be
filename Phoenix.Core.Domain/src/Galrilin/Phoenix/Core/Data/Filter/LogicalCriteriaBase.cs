namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// Base for a logical connective.
    /// </summary>
    public abstract class LogicalCriteriaBase : CriteriaBase, ILogicalCriteria
    {
        /// <summary>
        /// Create an instance of <see cref="LogicalCriteriaBase"/>.
        /// </summary>
        /// <param name="worksheet">Target worksheet.</param>
        /// <param name="lhs">Left hand criteria.</param>
        /// <param name="rhs">Right hand criteria.</param>
        public LogicalCriteriaBase(IWorksheet worksheet, IFilterCriteria lhs, IFilterCriteria rhs) : base(worksheet)
        {
            // Lhs and Rhs are not checked for null; a null operand only fails when
            // PerformGetFilter calls its GetFilter.
            this.Lhs = lhs;
            this.Rhs = rhs;
        }

        /// <summary>
        /// Logical operator.
        /// </summary>
        abstract public LogicalType Operator { get; }

        /// <summary>
        /// Left hand critiera.
        /// </summary>
        public IFilterCriteria Lhs { get; private set; }

        /// <summary>
        /// Right hand critiera.
        /// </summary>
        public IFilterCriteria Rhs { get; private set; }

        protected override string PerformGetFilter()
        {
            string format = CriteriaFormatter.GetFormat(Operator);
            // Each operand renders with its own negation wrapper, so operands nest recursively.
            // For example, a > 1 and NOT (b < 2) joined by And.
            return string.Format(format, Lhs.GetFilter(), Rhs.GetFilter());
        }
    }
}
