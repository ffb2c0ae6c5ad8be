/*
 * Groups catalog providers into read, write and all lists, with a settable enabled flag.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxUserActivityCatalogIO
    {
        bool Enabled { get; set; }

        List<IPhxUserActivityCatalogProvider> ReadProviders { get; }
        List<IPhxUserActivityCatalogProvider> WriteProviders { get; }
        List<IPhxUserActivityCatalogProvider> AllProviders { get; }
    }
}
