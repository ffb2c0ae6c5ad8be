/*
 * Collects everything needed to write one DEA PDF report: output path, image directory and
 * extension, the form report, the printable events and a logo image. The constructor rejects a
 * null output path or a null event list with an AppException. Disposing the parameters disposes
 * the form report, the logo and every event in the list, so these objects belong to this instance
 * once passed in.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports.EventsModel;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Core.Domain.Validation;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Reports {
    public sealed class DEAPdfParameters : IDisposable {
        private bool disposedValue;

        public string                                FilePdfPath    { get; private set; }
        public string                                DirectoryImages { get; private set; }
        public EImageExtensions                       ImageExtension { get; private set; }
        public DEAPdfFormReport                      PdfFormReport  { get; private set; }
        public List<DEAEventsReportPrintableModel>   Events         { get; private set; }
        public Image                                 ImageLogo      { get; private set; }

        /// <summary>
        /// PdfFormReport is assigned before the checks, but the constructor still throws when
        /// filePdfPath or events is null; only null is rejected, so an empty path or an empty event
        /// list passes.
        /// </summary>
        public DEAPdfParameters(string filePdfPath, string directoryImages, EImageExtensions imageExtension, DEAPdfFormReport pdfFormReport, List<DEAEventsReportPrintableModel> events, Image imageLogo) {
            PdfFormReport  = pdfFormReport;
            FilePdfPath    = filePdfPath    ?? throw new AppException("O caminho informado para salvar o relatório está vazio ou nulo");
            DirectoryImages = directoryImages;
            ImageExtension = imageExtension;
            Events         = events         ?? throw new AppException("OS eventos processados para serem anexados ao documento são inválidos");
            ImageLogo      = imageLogo;
        }

        /// <summary>
        /// The flag is set before any cleanup, so a repeated call does nothing. The logo is an
        /// Image holding unmanaged drawing resources, and disposing it here means a shared logo
        /// cannot be used after these parameters are disposed.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!disposedValue) {
                disposedValue = true;
                PdfFormReport?.Dispose();
                ImageLogo?.Dispose();

                ImageLogo = null;

                FilePdfPath = null;
                DirectoryImages = null;
                PdfFormReport = null;

                // Each event is disposed before the list is cleared and dropped, so the event
                // objects are no longer usable afterwards.
                Events?.ForEach(e => { e?.Dispose();});
                Events?.ForEach(e => { e = null;});
                Events.Clear();
                Events = null;
            }
        }

        ~DEAPdfParameters() => Dispose(false);

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
