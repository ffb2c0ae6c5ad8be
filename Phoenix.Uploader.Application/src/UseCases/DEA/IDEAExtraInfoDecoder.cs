/*
 * Types for decoding the extra info of DEA logs. SToDecodeExtraInfo carries the raw log bytes
 * together with an optional SLog entry. IDEAExtraInfoDecoder picks an ITypeExtraInfo for a log
 * type. That ITypeExtraInfo appends its fields to a JSON object passed by reference, returns an
 * int, and keeps a settable error count.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Phoenix.Uploader.Application.UseCases.DEA.Utils;

namespace Phoenix.Uploader.Application.UseCases.DEA
{
    public struct SToDecodeExtraInfo
    {
        public List<byte> dataFromLog;
        public DEADecodeRegisters.SLog? sLog;
    }
    public interface IDEAExtraInfoDecoder
    {
        ITypeExtraInfo GetTypeStatusLog(DEADecodeRegisters.ELogType eLogType);
    }
    public interface ITypeExtraInfo
    {
        int QuantityErrors { get; set; }
        int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject);
    }
}
