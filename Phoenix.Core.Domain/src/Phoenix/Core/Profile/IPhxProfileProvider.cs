/*
 * Profile store contract that exposes the current profile, looks profiles up by id, adds or
 * updates one, and clears selections, with each write returning success as a bool.
 */
using System.Threading.Tasks;

namespace Phoenix.Core.Profile
{
    public interface IPhxProfileProvider
	{
        PhxProfile CurrentProfile { get; }

        Task<PhxProfile> Get(string profileId);

        Task<bool> AddOrUpdate(PhxProfile profile);

        Task<bool> ClearSelections();
    }
}
