/*
 * Generic event handler for data source changes, typed by the T of DataSourceChangedEventArgs.
 */
namespace Phoenix.Core.Carousels;

public delegate void DataSourceChangedHandler<T>(object sender, DataSourceChangedEventArgs<T> e);
