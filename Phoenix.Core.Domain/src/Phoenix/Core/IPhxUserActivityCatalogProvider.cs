/*
 * Activity provider tied to a list id and a base provider.
 */
using System;
namespace Phoenix.Core
{
    public interface IPhxUserActivityCatalogProvider : IPhxUserActivityProvider 
    {
        String ListId { get; }
        IPhxUserActivityProvider BaseProvider { get; }
    }
}
