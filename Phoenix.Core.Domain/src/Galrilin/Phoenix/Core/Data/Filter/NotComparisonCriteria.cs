namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// Negative comparison criteria (such as not equal to).
    /// </summary>
    public class NotComparisonCriteria : ComparisonCriteria
    {
        /// <summary>
        /// Creates an instance of the <see cref="NotComparisonCriteria"/> class.
        /// </summary>
        /// <param name="worksheet">Target worksheet.</param>
        /// <param name="column">Column.</param>
        /// <param name="value">Value.</param>
        /// <param name="comparison">Comparison operation.</param>
        public NotComparisonCriteria(IWorksheet worksheet, IColumn column, object value, ComparisonType comparison)
            : base(worksheet, column, value, comparison)
        {
        }


        /// <summary>
        /// Creates an instance of the <see cref="NotComparisonCriteria"/> class.
        /// </summary>
        /// <param name="worksheet">Target worksheet.</param>
        /// <param name="column">Column.</param>
        /// <param name="value">Value.</param>
        /// <param name="comparison">Comparison operation.</param>
        /// <param name="forceNumeric">If true, the underlying format for the values will be numeric format</param>
        public NotComparisonCriteria(IWorksheet worksheet, IColumn column, object value, ComparisonType comparison, bool forceNumeric)
            : base(worksheet, column, value, comparison, forceNumeric)
        {
        }

        /// <summary>
        /// Indicates if the criteria is a negation.
        /// </summary>
        /// <value><c>true</c>.</value>
        public override bool IsNegation
        {
            // Makes GetFilter wrap the plain comparison text as NOT (...).
            get { return true; }
        }

        /// <summary>
        /// Get the complimentary negated criteria.
        /// </summary>
        /// <returns>Negated.</returns>
        public override IFilterCriteria Not()
        {
            return new ComparisonCriteria(Worksheet, Column, Value, Comparison, ForceNumeric);
        }
    }
}
