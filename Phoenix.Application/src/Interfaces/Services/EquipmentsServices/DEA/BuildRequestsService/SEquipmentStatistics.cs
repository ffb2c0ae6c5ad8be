/*
 * Carries device usage counters. TotalShocks is a ushort capped at 65535, while the other counters
 * are uint.
 */
namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{

    public struct SEquipmentStatistics
    {
        public ushort TotalShocks { get; set; }
        public uint TotalCharges { get; set; }
        public uint TotalEnergyDelivered { get; set; }
        public uint TotalEnergyInternallyDischarged  { get; set; }
        public uint TotalUsageTime { get; set; }
    }
    

}
