/*
 * A DEALog subtype that only sets its name text, tag text and pallet color in its constructor.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEACPR2MinutesStarted : DEALog
    {
        public DEACPR2MinutesStarted() 
        {
            this.TranslationName = "RCP 2 minutos";
            this.TranslationTagName = "Iniciada";
            // Green pallet, unlike the red or gray set by the sibling log classes.
            this.EPalletColors = EnumPalletColors.GREEN_PALLET;
        
        }
    }
}
