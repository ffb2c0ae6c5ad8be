namespace Galrilin.Phoenix.Core.Win32
{
  /// <summary>
  /// The function used in Win32 to handle console application close events.
  /// </summary>
  public delegate bool ControlApplicationClosingHandler(
    ConsoleApplicationCloseType closeType);
}
