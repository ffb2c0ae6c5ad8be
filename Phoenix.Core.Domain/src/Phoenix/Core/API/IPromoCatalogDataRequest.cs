/*
 * Builder contract for promo catalog requests that take a source URI and a sync token, set through
 * chained calls.
 */
using System;

namespace Phoenix.Core.API;

public interface IPromoCatalogDataRequest : IDataRequest
{
    IPromoCatalogDataRequest WithUri(Uri source);
    IPromoCatalogDataRequest WithSyncToken(string syncToken);
}
