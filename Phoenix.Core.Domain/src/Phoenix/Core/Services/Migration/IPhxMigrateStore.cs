/*
 * Contract for a store that migrates its data in one asynchronous call.
 */
using System.Threading.Tasks;

namespace Phoenix.Core.Services.Migration
{
    public interface IPhxMigrateStore
    {
        Task MigrateData();
    }
}
