/*
 * Contract for listing devices and sending them channel-change or record commands for an event ID;
 * both commands return a boolean task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core.API;

public interface IPhxIQService
{
	Task<List<CIQDevice>> FetchListOfIQDevices();

	Task<bool> PerformChannelChange(CIQDevice targetDevice, string eventID);

	Task<bool> PerformRecord(CIQDevice targetDevice, string eventID);
}
