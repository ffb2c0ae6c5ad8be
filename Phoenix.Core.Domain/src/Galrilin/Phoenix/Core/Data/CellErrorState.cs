/*
 * Error states a cell can hold, with None as the zero default.
 */
namespace Galrilin.Phoenix.Core.Data
{
    public enum CellErrorState
    {
        None,
        BadNameInExpression,
        DivisionByZero
    }
}
