/*
 * Asset flow that checks entitlement and reports a result code and whether a PIN was needed.
 * Chainable options set required tiers, a bypass, deferred auth failure or a dry UI run.
 */
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IEntitlementFlowWorker : IAssetFlowWorker
    {
        EntitlementResultCode ResultCode { get; }

        bool WasPinAuthorisationRequired { get;  }

        IEntitlementFlowWorker ShouldFailAndDeferAuthIfAuthRequired(bool shouldFailAndDefer);

        IEntitlementFlowWorker RequireEntitlementsTiers(params int[] requiredTiers);

        IEntitlementFlowWorker DryUIRun();
		
        IEntitlementFlowWorker WithEntitlementBypass(EntitlementType entitlementBypass);
    }
}
