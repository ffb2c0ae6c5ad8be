/*
 * Defines enums and the interface for a catalog of items: its title, tag, item render hint,
 * content mode, flag metadata, catalog type and render mode. The view model combines list refresh,
 * MVVM property change notification, double-buffer swapping and catalog updater listening. As a
 * result, one object both presents a list and receives UpdateTriggered calls.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Phoenix.Core.Carousels
{
  /// <summary>
  /// Flags combine by bitwise OR; for example, GROUP | SEE_ALL is 0x3.
  /// </summary>
  [Flags]
  public enum PhxCatalogMeta : int
  {
    GROUP = 0x1,
    SEE_ALL = 0x2
  }

  public enum PhxCatalogContentMode
  {
    STATIC,
    DYNAMIC
  }

  public enum PhxCatalogRenderMode
  {
    IMAGE_LIST,
    IMAGE_GRID,
    IMAGE_CAROUSEL,
    IMAGE_CAROUSEL_SMALL,
    IMAGE_CAROUSEL_LARGE_TITLE,
    MASONRY_CAROUSEL,
    IMAGE_LIST_WITH_HEADER_IMAGE,
    IMAGE_AND_TEXT_LIST,
    TEXT_LIST,
    TEXT_LIST_WITH_GROUPING,
    CHANNEL_CAROUSEL,
    CHANNEL_CAROUSEL_LARGE,
    CHANNEL_CAROUSEL_NORMAL_LIVE,
    RESUME_CAROUSEL,
    APPS_CAROUSEL,
    RECS_CAROUSEL,
    SEARCH_CAROUSEL_NORMAL_LIVE,
    RESUME_CAROUSEL_NORMAL
  }

  public enum PhxCatalogType
  {
    Generic,
    Watchlist,
    RecentLive,
    RecentVod,
    Applications,
    Recommendations,
	  CatalogList
  }

  public interface IPhxCatalogViewModel : IPhxObjectListViewModel, IPhxViewModel, IMvxViewModel, IMvxNotifyPropertyChanged,
    INotifyPropertyChanged, IPhxDoubleBuffer, IPhxCatalogUpdaterListener
  {
    string Title { get; }
    string Tag { get; }
    PhxCatalogItemRenderMode ItemRenderHint { get; }
    PhxCatalogContentMode ContentMode { get; }
    PhxCatalogMeta CatalogMeta { get; }
    PhxCatalogType CatalogType { get; }
    PhxCatalogRenderMode RenderMode { get; }

    string AccessibilityLabel { get; }
  }
}
