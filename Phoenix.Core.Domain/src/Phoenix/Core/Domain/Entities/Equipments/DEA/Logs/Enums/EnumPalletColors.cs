/*
 * Palette choices numbered from 0 by position, so reordering changes their values.
 */
namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums
{
    public enum EnumPalletColors : int
    {
        GREEN_PALLET = 0,
        RED_PALLET,
        BLUE_PALLET,
        GRAY_PALLET,
        BLACK_PALLET
    }
}
