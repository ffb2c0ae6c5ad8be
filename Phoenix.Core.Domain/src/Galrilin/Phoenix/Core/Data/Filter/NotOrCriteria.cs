namespace Galrilin.Phoenix.Core.Data.Filter
{
	/// <summary>
	/// <see cref="OrCriteria"/> that is negated.
	/// </summary>
	public class NotOrCriteria : OrCriteria
	{
		/// <summary>
		/// Constructor.  Usually created via a <see cref="ILogicalCriteria.Not()"/>.
		/// </summary>
		/// <param name="worksheet">Target worksheet.</param>
		/// <param name="lhs">Left hand critiera.</param>
		/// <param name="rhs">Right hand critiera.</param>
		public NotOrCriteria(IWorksheet worksheet, IFilterCriteria lhs, IFilterCriteria rhs)
			: base(worksheet, lhs, rhs)
		{

		}

		/// <summary>
		/// Indicates this criteria is negative (true).
		/// </summary>
		public override bool IsNegation
		{
			// The result is NOT (...) around the whole disjunction.
			get { return true; }
		}
		/// <summary>
		/// Get the complimentary negated criteria.
		/// </summary>
		/// <returns>Negated.</returns>
		public override IFilterCriteria Not()
		{
			// Negating twice gives back a plain OrCriteria over the same operands.
			return new OrCriteria(Worksheet, Lhs, Rhs);
		}
	}
}
