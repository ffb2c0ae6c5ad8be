namespace Galrilin.Phoenix.Core.Services
{
    /// <summary>
    /// The service that draws charts.
    /// </summary>
    public interface IChartingService : IService
    {
    }
}
