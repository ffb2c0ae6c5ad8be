/*
 * Prompt option style, primary or secondary; PRIMARY is the default.
 */
namespace Phoenix.Core
{
  public enum PromptStyle
  {
    PRIMARY,
    SECONDARY
  }
}
