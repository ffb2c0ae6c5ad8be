/*
 * Decodes a power-supply status record from a DEA log byte buffer into a JSON object stored under
 * the property name given to the constructor. The public AppendExtraInfo validates the length,
 * copies the raw bytes into the struct and passes it to the private overload, which builds the
 * JSON. On a size mismatch it stores null instead and increments QuantityErrors, which keeps
 * counting across calls on the same instance.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using Phoenix.Uploader.Application.UseCases.DEA.Utils;

namespace Phoenix.Uploader.Application.UseCases.DEA;
/// <summary>
/// Classe para decodificacao de dados da (Power Supplys de 3v3 Bkp,3v3,4v5,5v,12v) para logs da DEA.
/// </summary>
public class LogTypeFailedPowerSupply: ITypeExtraInfo
{
    public int QuantityErrors { get; set; }
    private string RootPropertyName { get; set; } = string.Empty;
    
    public LogTypeFailedPowerSupply(string rootPropertyName)
    {
        RootPropertyName = rootPropertyName;
    }

    public int AppendExtraInfo(SToDecodeExtraInfo sToDecodeExtraInfo, ref JObject defaultHeaderLogObject)
    {
        var powerSupply = new DEADecodeRegisters.SPowerSupply();

        // The first byte is a length that counts one extra byte. For example, a first byte of 6
        // gives 5, which passes only if the struct is 5 bytes.
        var sizeOfStruct = sToDecodeExtraInfo.dataFromLog[0] - 1;
        //Tamanho do struct utilizado para extrair informacao do sensor deve ser igual ao tamanho do struct no firmware
        var intSizeOfPowerSupplyStruct = Marshal.SizeOf(typeof(DEADecodeRegisters.SPowerSupply));

        var informationToDecode = sToDecodeExtraInfo.dataFromLog.ToArray();

        // The second check keeps the copy from reading past the end of the array when the buffer
        // is shorter than its declared length.
        if (intSizeOfPowerSupplyStruct == sizeOfStruct &&
            informationToDecode.Length >= 2 + intSizeOfPowerSupplyStruct)
        {
            unsafe
            {
                // The payload starts at offset 2. Pinning stops the GC from moving the array
                // during the raw copy.
                fixed (byte* ptrToInformationToDecode = &informationToDecode[2])
                {
                    Buffer.MemoryCopy(
                        ptrToInformationToDecode,
                        &powerSupply.power_supply_3v3_bkp_pg,
                        intSizeOfPowerSupplyStruct,
                        intSizeOfPowerSupplyStruct);
                }
            }
            
            AppendExtraInfo(powerSupply, out JObject powerSupplyObject);
            // JObject.Add throws if this property name is already on the header object.
            defaultHeaderLogObject.Add(RootPropertyName, powerSupplyObject);
        }
        else
        {
            defaultHeaderLogObject.Add(RootPropertyName, JValue.CreateNull());
            QuantityErrors++;
        }

        // Returns the running total for this instance, not just this call's errors.
        return QuantityErrors;
    }

    private void AppendExtraInfo(
        DEADecodeRegisters.SPowerSupply sPowerSupply,
        out JObject powerSupplyObject)
    {
        powerSupplyObject = new JObject();

        powerSupplyObject.Add("power_supply_3v3_bkp_pg", sPowerSupply.power_supply_3v3_bkp_pg);
        powerSupplyObject.Add("power_supply_3v3_pg", sPowerSupply.power_supply_3v3_pg);
        powerSupplyObject.Add("power_supply_4v5_pg", sPowerSupply.power_supply_4v5_pg);
        powerSupplyObject.Add("power_supply_5v_pg", sPowerSupply.power_supply_5v_pg);
        powerSupplyObject.Add("power_supply_12v_pg", sPowerSupply.power_supply_12v_pg);
    }
}
