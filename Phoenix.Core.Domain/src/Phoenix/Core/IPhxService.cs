using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxService
    {
        /// <summary>
        /// The service has been registered and CreateIoC has been called
        /// </summary>
        Task Initialize();

        /// <summary>
        /// The services lifecycle has started up and CreateContent has been called (the app has been created).
        /// </summary>
        Task Start();

        /// <summary>
        ///  The service has been shutdown
        /// </summary>
        Task Stop();
    }
}
