/*
 * Event handler delegates that return a Task; invoking a multicast instance directly yields only
 * the last handler's task.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core.Extensions;

public delegate Task PhxAsyncEventHandler(object sender, EventArgs args);

public delegate Task PhxAsyncEventHandler<T>(object sender, T args);
