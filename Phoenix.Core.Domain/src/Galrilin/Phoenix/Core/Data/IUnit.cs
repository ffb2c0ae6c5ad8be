/*
 * A unit of measure with its text, display text, editable description and a no-unit flag.
 */
namespace Galrilin.Phoenix.Core.Data
{
    public interface IUnit
    {
        string Text { get; }
        string DisplayText { get; }
        string Description { get; set; }
        bool IsNoUnit { get; }
    }
}
