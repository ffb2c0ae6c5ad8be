/*
 * Codes for CBT hook notifications. The members take implicit values 0 through 9 in declaration
 * order, for example HCBT_ACTIVATE is 5. Reordering or inserting members shifts every later value.
 */
namespace Galrilin.Phoenix.Core.Objects.Hooks {
    public enum CbtHookAction {
        HCBT_MOVESIZE,
        HCBT_MINMAX,
        HCBT_QS,
        HCBT_CREATEWND,
        HCBT_DESTROYWND,
        HCBT_ACTIVATE,
        HCBT_CLICKSKIPPED,
        HCBT_KEYSKIPPED,
        HCBT_SYSCOMMAND,
        HCBT_SETFOCUS,
    }
}
