/*
 * Selects one of two secret store kinds, Secure or Local.
 */
namespace Phoenix.Core.Storage
{
    public enum PhxSecretStoreType
    {
        /// <summary>
        /// Secure is value 0 and the default.
        /// </summary>
        Secure,
        Local
    }
}
