namespace Phoenix.Core
{
    /// <summary>
    /// Configuration of the player error messages.
    /// </summary>
    public class PlayerErrorConfig
    {
    }
}
