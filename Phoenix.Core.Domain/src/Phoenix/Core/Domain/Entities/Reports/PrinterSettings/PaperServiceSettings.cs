/*
 * Bundles a paper size, an orientation and the Type of a printer service implementation into one
 * set of print settings that cannot be changed after construction; values are stored without
 * checks, so nulls are accepted.
 */
using System;
namespace Phoenix.Core.Domain.Entities.Reports.PrinterSettings
{
    public sealed class PaperServiceSettings
    {
        public PaperSize SizeType { get; private set; }
        public PaperOrientation OrientationType { get; private set; }
        public Type PrinterServiceInstanceType { get; private set; }

        public PaperServiceSettings(PaperSize sizeType, PaperOrientation orientationType, Type printerServiceInstanceType)
        {
            SizeType = sizeType;
            OrientationType = orientationType;
            PrinterServiceInstanceType = printerServiceInstanceType;
        }
    }
}
