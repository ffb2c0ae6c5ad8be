/*
 * Callback with no sender that receives PopulateInternalWorksheetOptions;
 * IDatasourceParameter.PopulateNewWorksheet holds one.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public delegate void WorksheetPopulationHandler(PopulateInternalWorksheetOptions options);
}
