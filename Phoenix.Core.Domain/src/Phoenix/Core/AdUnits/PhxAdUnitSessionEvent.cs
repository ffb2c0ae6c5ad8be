/*
 * Lists the events an ad unit session reacts to, from media load to user dismissal.
 */
namespace Phoenix.Core.AdUnits;

public enum PhxAdUnitSessionEvent { MediaLoad, MediaLoadFailed, MediaVisibility, Tick, Ended, ContextChanged, MediaAction, MetadataAction, ContainerAttached, UserDismiss }
