namespace Phoenix.Core.API
{
    /// <summary>
    /// A product that can be bought.
    /// </summary>
    public class ProductInfo
    {
    }
}
