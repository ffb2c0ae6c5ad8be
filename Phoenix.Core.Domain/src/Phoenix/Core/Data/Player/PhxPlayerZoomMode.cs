/*
 * Player zoom modes None, Session or Profile; the default value is None.
 */
namespace Phoenix.Core.Data.Player;

public enum PhxPlayerZoomMode { None, Session, Profile }
