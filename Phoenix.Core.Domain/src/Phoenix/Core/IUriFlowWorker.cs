/*
 * Flow worker given a URI through a chainable setter.
 */
using System;

namespace Phoenix.Core;

public interface IUriFlowWorker : IFlowWorker
{
	IUriFlowWorker WithUri(Uri uri);
}
