/*
 * Three-state boolean; NOT_SET is 0, so an unassigned value reads as unset.
 */
namespace Phoenix.Core
{
  public enum TriStateBool
  {
    NOT_SET = 0,
    TRUE,
    FALSE
  }
}
