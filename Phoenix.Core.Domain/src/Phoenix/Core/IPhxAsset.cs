namespace Phoenix.Core
{
    /// <summary>
    /// A content asset.
    /// </summary>
    public interface IPhxAsset
    {
    }
}
