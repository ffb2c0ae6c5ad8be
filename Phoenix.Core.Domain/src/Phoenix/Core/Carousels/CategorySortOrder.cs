/*
 * Sort orders with fixed values, so casting POPULAR to int gives 1.
 */
namespace Phoenix.Core.Carousels;

public enum CategorySortOrder { LATEST = 0, POPULAR = 1, NONE = 2 } 
