/*
 * Defines a generic pipeline of data sources, converters and caches. A source fetches raw data
 * synchronously or asynchronously and registers listeners that have fetch and positional change
 * callbacks. A converter turns raw data into a sequence of presentation items, or into one item
 * for a given position. A cache stores and fetches raw data under keys. Sources, converters and
 * caches all extend IPhxFinishable, and sources and converters are also cancellable.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core.Carousels
{
  /// <summary>
  /// The non-generic base lets code refer to sources of any RawItemType through one type.
  /// </summary>
  public interface IPhxObjectDataSource : IPhxCancellable, IPhxFinishable
  {
    bool Synchronous { get;}
    bool Dynamic { get; }
    DateTime LastFetchTimeUTC { get; }
  }

  public interface IPhxObjectDataSource<RawItemType> : IPhxObjectDataSource, IPhxCancellable, IPhxFinishable
  {
    Task<RawItemType> FetchAsync();
    RawItemType Fetch();

    void AddListener(IPhxObjectDataSourceListener<RawItemType> listener);
  }

  public interface IPhxObjectDataSourceListener<RawItemType>
  {
    void OnDataSourceFetch(RawItemType data);
    void OnDataSourceChanged(RawItemType data, int position);
  }

  public interface IPhxObjectListConverter : IPhxCancellable, IPhxFinishable
  {

  }

  public interface IPhxObjectListConverter<RawItemType, PresentationItemType> : IPhxObjectListConverter, IPhxCancellable, IPhxFinishable
  {
    Task<System.Collections.Generic.IEnumerable<PresentationItemType>> ConvertAsync(RawItemType raw);
    System.Collections.Generic.IEnumerable<PresentationItemType> Convert(RawItemType raw);

    Task<PresentationItemType> ConvertItemAsync(RawItemType raw, int position);
    PresentationItemType ConvertItem(RawItemType raw, int position);
  }

  public interface IPhxObjectDataSourceCache : IPhxFinishable
  {
  }

  public interface IPhxObjectDataSourceCache<KeyType, RawItemType> : IPhxObjectDataSourceCache
  {
    KeyType Cache(RawItemType rawItemType, KeyType key);
    RawItemType Fetch(KeyType key);

    void Clear(KeyType key);

    bool Contains(KeyType key);
  }
}
