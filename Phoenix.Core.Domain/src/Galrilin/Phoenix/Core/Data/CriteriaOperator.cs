/*
 * Comparison operators for criteria. Each one carries a DescriptionAttribute that holds its
 * symbol, for example "<>" for NotEquals.
 */
using System.ComponentModel;

namespace Galrilin.Phoenix.Core.Data
{
    public enum CriteriaOperator
    {
        [Description("=")]
        Equals,

        [Description("<")]
        LessThan,

        [Description(">")]
        GreaterThan,

        [Description("<=")]
        LessThanOrEqual,

        [Description(">=")]
        GreaterThanOrEqual,

        [Description("<>")]
        NotEquals
    }
}
