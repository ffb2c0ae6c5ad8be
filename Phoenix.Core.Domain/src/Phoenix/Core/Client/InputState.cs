/*
 * Input validation states: entry, validating, success and fail; the default value is ENTRY.
 */
namespace Phoenix.Core.Client;

public enum InputState
{ 
    ENTRY,
    VALIDATING, 
    SUCCESS, 
    FAIL,
}
