/*
 * MvvmCross data-consumer view for ad media that raises click events and a loaded event carrying a
 * boolean, and lists its supported formats.
 */
using MvvmCross.Base;
using System;

namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitMediaView : IMvxDataConsumer
{
    event EventHandler<EventArgs> ItemClick;
    event EventHandler<bool> MediaLoaded;

    PhxAdUnitMediaFormat[] SupportedMediaFormats { get; }
}
