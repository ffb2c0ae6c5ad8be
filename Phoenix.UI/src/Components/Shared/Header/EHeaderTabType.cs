namespace Phoenix.UI.Components.Shared.Header
{
    /// <summary>
    /// The header tabs: the basic ones are always shown, the advanced ones once log files are open.
    /// </summary>
    public enum EHeaderTabType
    {
        E_BASIC_TAB_HOME = 0,
        E_BASIC_TAB_USB_TRANSFER,
        E_BASIC_TAB_SETTINGS,
        E_ADVANCED_TAB_CURVES,
        E_ADVANCED_TAB_EVENTS,
    }
}
