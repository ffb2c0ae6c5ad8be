using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Data.Filter
{
    /// <summary>
    /// Base filter criteria implementation.
    /// </summary>
    public abstract class CriteriaBase : IFilterCriteria
    {
        /// <summary>
        /// Accessor for the <see cref="IWorksheet"/> instance associated with this criteria.
        /// </summary>
        public IWorksheet Worksheet { get; protected set; }

        /// <summary>
        /// Negation status.
        /// </summary>
        public abstract bool IsNegation { get; } 

        /// <summary>
        /// Create an instance of <see cref="CriteriaBase"/>.
        /// </summary>
        /// <param name="worksheet">Target worksheet for this critiera.</param>
        public CriteriaBase(IWorksheet worksheet)
        {
            // Every criteria needs a worksheet, because the And and Or helpers pass this.Worksheet
            // on to the new nodes.
            if (worksheet == null)
            {
                throw new System.ArgumentException("Worksheet cannot be null.");
            }

            Worksheet = worksheet;
        }

        /// <summary>
        /// Gets the filter expression for the critiera.
        /// </summary>
        /// <returns>Filter expression.</returns>
        public string GetFilter()
        {
            // Negation is applied once per node around the subclass text. For example, a negated
            // comparison "x > 1" renders as NOT (x > 1).
            return string.Format(IsNegation ? NegationFormat : NormalFormat, PerformGetFilter());
        }

        #region logical operator helpers

        /// <summary>
        /// Logical And operator of the <paramref name="rhs"/> critiera.
        /// </summary>
        /// <param name="rhs">Right hand side critiera.</param>
        /// <returns>New compound critiera <see cref="AndCriteria"/> containing <see cref="IFilterCriteria.GetFilter"/> of the left hand side critiera and the <paramref name="rhs"/> critiera.</returns>
        public ILogicalCriteria And(IFilterCriteria rhs)
        {
            // The new node takes this criteria's worksheet, not rhs's, and rhs is not checked for
            // null here.
            return new AndCriteria(Worksheet, this, rhs);
        }

        /// <summary>
        /// Logical And operator of a new comparison critiera.
        /// </summary>
        /// <param name="column">Column of the comparison.</param>
        /// <param name="value">Value of the comparison.</param>
        /// <param name="comparison">Comparison type.</param>
        /// <returns>New compound critiera <see cref="AndCriteria"/> containing this critiera and a new <see cref="ComparisonCriteria"/>.</returns>
        public ILogicalCriteria And(IColumn column, object value, ComparisonType comparison)
        {
            // The comparison is built without forceNumeric, so its value is formatted by the
            // column's data type.
            return new AndCriteria(Worksheet, this, new ComparisonCriteria(Worksheet, column, value, comparison));
        }

        /// <summary>
        /// Logical Or operator of the <paramref name="rhs"/> critiera.
        /// </summary>
        /// <param name="rhs">Right hand side critiera.</param>
        /// <returns>New compound critiera <see cref="OrCriteria"/> containing <see cref="IFilterCriteria.GetFilter"/> of the left hand side critiera and the <paramref name="rhs"/> critiera.</returns>
        public ILogicalCriteria Or(IFilterCriteria rhs)
        {
            return new OrCriteria(Worksheet, this, rhs);
        }


        /// <summary>
        /// Logical Or operator of a new comparison critiera.
        /// </summary>
        /// <param name="column">Column of the comparison.</param>
        /// <param name="value">Value of the comparison.</param>
        /// <param name="comparison">Comparison type.</param>
        /// <returns>New compound critiera <see cref="OrCriteria"/> containing this critiera and a new <see cref="ComparisonCriteria"/>.</returns>
        public ILogicalCriteria Or(IColumn column, object value, ComparisonType comparison)
        {
            // As with And, forceNumeric is false for the added comparison.
            return new OrCriteria(Worksheet, this, new ComparisonCriteria(Worksheet, column, value, comparison));
        }

        #endregion logical operator helpers

        /// <summary>
        /// Get the negated form of the expression.
        /// </summary>
        /// <returns>Negated criteria.</returns>
        public abstract IFilterCriteria Not();

        /// <summary>
        /// Subclasses return the text without the negation wrapper; GetFilter adds that wrapper.
        /// </summary>
        protected abstract string PerformGetFilter();

        private static readonly string NegationFormat = "NOT ({0})";
        private static readonly string NormalFormat = "{0}";
    }
}
