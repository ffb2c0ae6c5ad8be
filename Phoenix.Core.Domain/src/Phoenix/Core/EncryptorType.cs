namespace Phoenix.Core
{
    /// <summary>
    /// Kind of encryptor.
    /// </summary>
    public enum EncryptorType
    {
    }
}
