/*
 * Supplies the decoded API signature and a two-string tuple, which the use cases deconstruct as
 * key id and private key.
 */
using System;
using Phoenix.Core.Domain.Entities.API;

namespace Phoenix.Application.Interfaces.Services.ApiDecodeSignatureCoreService
{
    public interface IApiDecodeSignatureCoreService
    {
        Tuple<string, string> GetSecretKeyId();
        
        APISignatureCredentials GetDecodedSignature();
    }
}
