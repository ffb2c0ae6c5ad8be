/*
 * Pairs an optional base offset, null when unset, with its unit type.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public class DataPointOffset
    {
        public double? BaseOffset { get; set; }
        public DataPointOffsetUnitType UnitType { get; set; }
    }

    
}
