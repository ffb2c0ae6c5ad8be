namespace Galrilin.Phoenix.Core.Win32
{
    /// <summary>
    /// List box window messages.
    /// </summary>
    public enum ListBoxMessages
    {
        LB_SETTABSTOPS = 0x0192
    }
}
