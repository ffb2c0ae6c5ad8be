/*
 * Hints for how a synopsis deck's list changed: append, move or remove.
 */
namespace Phoenix.Core.Client;

public enum SynopsisDeckPropertyChangeHint
{ 
    APPEND, 
    FIRST_TO_LAST, 
    REMOVE, 
    LAST_TO_FIRST, 
    REMOVE_ALL
}
