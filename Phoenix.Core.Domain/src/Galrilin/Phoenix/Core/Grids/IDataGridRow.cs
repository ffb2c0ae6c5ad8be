namespace Galrilin.Phoenix.Core.Grids
{
    /// <summary>
    /// One row of a data grid sheet.
    /// </summary>
    public interface IDataGridRow
    {
    }
}
