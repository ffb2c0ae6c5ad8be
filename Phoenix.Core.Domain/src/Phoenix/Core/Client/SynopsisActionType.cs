/*
 * Actions offered on a synopsis: watch, back, upgrade or log in.
 */
namespace Phoenix.Core.Client;

public enum SynopsisActionType { WATCH_ASSET, WATCH_CHANNEL, BACK, UPGRADE_NOW, LOGIN_TO_WATCH }
