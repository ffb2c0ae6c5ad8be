/*
 * Chooses Linear or Surface drawing for pyramid elements; Linear is the zero default.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public enum PyramidValueType
    {
        Linear,
        Surface
    }
}
