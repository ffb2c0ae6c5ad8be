/*
 * Equipment record mapped from JSON, joining product details with a list of parameter settings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Phoenix.Core.Domain.Entities.API.Equipment
{
  public sealed class Equipment
  {
    public string Id { get; set; }
    public string Title { get; set; }
    public string EquipmentModel { get; set; }

    [JsonProperty("product")]
    public Product ProductInfo { get; set; }

    [JsonProperty("equipmentParameterSettings")]
    public List<EquipmentParameterSettings> ParameterSettingsEquipment { get; set; } = new List<EquipmentParameterSettings>();
  }
}
