namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// <see cref="AndCriteria"/> that is negated.
    /// </summary>
    public class NotAndCriteria : AndCriteria
    {
        /// <summary>
        /// Constructor.  Usually created via a <see cref="ILogicalCriteria.Not()"/>.
        /// </summary>
        /// <param name="worksheet">Target worksheet.</param>
        /// <param name="lhs">Left hand critiera.</param>
        /// <param name="rhs">Right hand critiera.</param>
        public NotAndCriteria(IWorksheet worksheet, IFilterCriteria lhs, IFilterCriteria rhs)
            : base(worksheet, lhs, rhs)
        {

        }

        /// <summary>
        /// Indicates this criteria is negative (true).
        /// </summary>
        public override bool IsNegation
        {
            // The operands render the same way as in AndCriteria; only the NOT (...) wrapper is
            // added.
            get { return true; }
        }

        /// <summary>
        /// Get the complimentary negated criteria.
        /// </summary>
        /// <returns>Negated.</returns>
        public override IFilterCriteria Not()
        {
            // Negating twice gives back a plain AndCriteria over the same operands.
            return new AndCriteria(Worksheet, Lhs, Rhs);
        }
    }
}
