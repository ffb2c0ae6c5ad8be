/*
 * Purchase states; default(PurchaseState) is Unknown.
 */
namespace Phoenix.Core.Data;

public enum PurchaseState
{
    Unknown,
    Purchased,
    Canceled,
    Purchasing,
    Failed,
    Restored,
    Deferred,
    PaymentPending,
}
