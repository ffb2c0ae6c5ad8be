/*
 * Read-only progress state: whether an item is in progress, and a double Progress value.
 */
using System;

namespace Phoenix.Core.Carousels
{
  public interface IPhxCatalogItemProgress
  {
    bool InProgress { get; }
    double Progress { get; }
  }
}
