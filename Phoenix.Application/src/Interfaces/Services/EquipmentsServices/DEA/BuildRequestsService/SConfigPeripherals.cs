/*
 * Records which of five peripherals are installed, with one flag for each.
 */
namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{

    public struct SConfigPeripherals
    {
        public bool EDHInstaled { get; set; }
        public bool EDLInstaled { get; set; }
        public bool SPO2Instaled { get; set; }
        public bool ECGInstaled { get; set; }
        public bool FBRInstaled { get; set; }

        /// <summary>
        /// Sets all five flags; default(SConfigPeripherals) leaves every flag false instead.
        /// </summary>
        public SConfigPeripherals(bool eDHInstaled, bool eDLInstaled, bool sPO2Instaled, bool eCGInstaled,
            bool fBRInstaled)
        {
            EDHInstaled = eDHInstaled;
            EDLInstaled = eDLInstaled;
            SPO2Instaled = sPO2Instaled;
            ECGInstaled = eCGInstaled;
            FBRInstaled = fBRInstaled;
        }
    }

}
