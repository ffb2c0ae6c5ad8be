/*
 * One configured parameter of a piece of equipment: its title, types, unit, current integer value
 * and allowed integer options.
 */
using System.Collections.Generic;

namespace Phoenix.Core.Domain.Entities.API.Equipment
{
  public sealed class EquipmentParameterSettings
  {
    public string EquipmentSerial { get; set; }
    public string ParameterTitle { get; set; }
    public string ParameterType { get; set; }
    public string ValueType { get; set; }
    public string UnitOfMeasurement { get; set; }
    public int ConfiguredValue { get; set; }
    /// <summary>
    /// Empty rather than null when no options are supplied.
    /// </summary>
    public List<int> Options { get; set; } = new List<int>();
  }
}
