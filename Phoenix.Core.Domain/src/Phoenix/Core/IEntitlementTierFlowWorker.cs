/*
 * Flow worker configured with the entitlement tiers it requires, passed as params.
 */
namespace Phoenix.Core
{
	public interface IEntitlementTierFlowWorker : IFlowWorker
	{
		IEntitlementTierFlowWorker RequireEntitlementsTiers(params int[] requiredTiers);
	}
}
