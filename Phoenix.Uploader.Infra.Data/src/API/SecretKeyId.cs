/*
 * Holds a client id and secret key pair, marked serializable.
 */
using System;

namespace Phoenix.Uploader.Infra.Data.API
{
    [Serializable]
    internal sealed class SecretKeyId
    {
        public String ClientId { get; set; }
        public String SecretKey { get; set; }
    }
}
