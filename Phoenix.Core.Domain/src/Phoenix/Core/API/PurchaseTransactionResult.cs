namespace Phoenix.Core.API
{
    /// <summary>
    /// The result of a purchase.
    /// </summary>
    public class PurchaseTransactionResult
    {
    }
}
