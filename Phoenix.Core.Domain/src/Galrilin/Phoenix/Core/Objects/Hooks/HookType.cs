/*
 * Windows hook types, with implicit values 0 to 14 by position, so WH_CBT is 5 and WH_MOUSE_LL is
 * 14. Inserting or reordering a member changes every value after it, and so changes any integer
 * passed on.
 */
namespace Galrilin.Phoenix.Core.Objects.Hooks {
    public enum HookType {
        WH_JOURNALRECORD,
        WH_JOURNALPLAYBACK,
        WH_KEYBOARD,
        WH_GETMESSAGE,
        WH_CALLWNDPROC,
        WH_CBT,
        WH_SYSMSGFILTER,
        WH_MOUSE,
        WH_HARDWARE,
        WH_DEBUG,
        WH_SHELL,
        WH_FOREGROUNDIDLE,
        WH_CALLWNDPROCRET,
        WH_KEYBOARD_LL,
        WH_MOUSE_LL,
    }
}
