namespace Phoenix.Core.API
{
    /// <summary>
    /// A purchase.
    /// </summary>
    public class PurchaseTransaction
    {
    }
}
