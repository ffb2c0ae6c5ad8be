/*
 * Input kind, string or numeric, with IT_STRING as the zero default.
 */
namespace Phoenix.Core
{
  public enum InputType : int
  {
    IT_STRING = 0,
    IT_NUMERIC
  }
}
