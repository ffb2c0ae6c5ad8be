/*
 * Draws the fixed parts of the A4 landscape DEA PDF through iTextSharp page events. Each page
 * start paints a coloured header band, the title and subtitle, the logo when one was set, and a
 * thin strip under the band. Sizes, fonts and colours are read from the report builder passed to
 * the constructor. Each page end reserves a right-aligned footer template, and at document close
 * every template is filled with its page number and the total page count. SetLogoImage and
 * attaching the helper to the writer must happen before the document is opened.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using System;
using System.Drawing.Imaging;

namespace Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Landscape.PageEventHelper
{
    /// <summary>
    /// Call and make of iTextSharp.PdfPageEventHelper. It will works in all A4 Landscape DEA PDF Printings.
    /// </summary>
    public sealed class DEAPageEventA4LandscapeHelper : PdfPageEventHelper, IDisposable
    {
        #region [variables && properties]

        /// <summary>
        /// Base font behind FooterFont, needed to measure text width and to write text into the
        /// templates.
        /// </summary>
        private BaseFont BaseFooterFont;

        private Font FooterFont;

        // A template to draw footer later
        private PdfContentByte Canvas;

        /// <summary>
        /// One template per finished page, in page order. The template at index i receives page
        /// number i + 1 at close.
        /// </summary>
        private System.Collections.Generic.List<PdfTemplate> ListTemplates;

        private System.Drawing.Image LogoImage;

        //To detect redundant calls
        private bool disposedValue;

        /// <summary>
        /// The builder that created this helper. Its header height, border size, colours and font
        /// names drive every drawing step.
        /// </summary>
        private readonly DEAReportBuilderA4LandscapeService A4PaperTypeService;

        #endregion

        #region [constructors && destructors]

        /// <summary>
        /// FooterFont is 14-point Segoe UI in Cp1252. It resolves only because the builder
        /// registers the fonts before creating this helper.
        /// </summary>
        public DEAPageEventA4LandscapeHelper(DEAReportBuilderA4LandscapeService deaReportBuilderService)
        {
            //Setting the class link into a instance var: (1)...
            A4PaperTypeService = deaReportBuilderService; //Aceso a todas as propriedades desta classe no objecto (DEAReportBuilderA4LandscapeService).

            #region [settings class]

            //Instancing here: (2)...
            FooterFont = FontFactory
                .GetFont(A4PaperTypeService.FONT_SEGOE_UI, "Cp1252", BaseFont.EMBEDDED, 14, Font.NORMAL, new BaseColor(82, 82, 93));

            //Instancing here: (3)...
            BaseFooterFont = FooterFont.GetCalculatedBaseFont(true);

            #endregion
        }

        ~DEAPageEventA4LandscapeHelper() => Dispose(false);

        #endregion
        ///////////////////////////////////////////////////////////////////////////  

        #region [funcionalities]

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Templates are reset and the list is dropped. When this is called from the builder,
            // the document is already closed, so the templates' text has been written by then.
            if (!disposedValue)
            {
                Canvas = null;
                FooterFont = null;
                BaseFooterFont = null;

                //Clear the Templates 
                ListTemplates?
                    .ForEach(t =>
                    {
                        t.Reset();
                        t = null;
                    });
                ListTemplates?.Clear();
                ListTemplates = null;

                disposedValue = true;
            }
        }

        /// <summary>
        /// Only the reference is stored. DrawLogo re-encodes the image at every page start, so it
        /// has to stay usable until the last page.
        /// </summary>
        public void SetLogoImage(System.Drawing.Image logoImage) => LogoImage = logoImage;

        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            base.OnOpenDocument(writer, document);

            // Canvas is the writer's direct content, used by every header and footer drawing step.
            Canvas = writer.DirectContent;

            //Instancing here: (1)...
            if (ListTemplates == null)
                ListTemplates = new System.Collections.Generic.List<PdfTemplate>();
        }

        public override void OnStartPage(PdfWriter writer, Document document)
        {
            base.OnStartPage(writer, document);
            DrawHeader(ref document);
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            base.OnEndPage(writer, document);
            // The template is sized for the wide text "Página 99999 de 99999" in the footer font,
            // so real page numbers fit. Its right edge is at the right margin and its bottom sits
            // 16 points above the page bottom.
            string totalPagesText = GetTextFooterToShow(99999, 99999);
            float totalPagesTextWidth = BaseFooterFont.GetWidthPoint(totalPagesText, FooterFont.Size);

            PdfTemplate pdfTemplate = Canvas
                .CreateTemplate(totalPagesTextWidth, FooterFont.Size);
            // The leading of 1.5 is read back at close to lift the text by 14 × (1.5 − 1) / 2 =
            // 3.5 points.
            pdfTemplate.SetLeading(1.5f);

            Canvas
                .AddTemplate(pdfTemplate, document.GetRight(totalPagesTextWidth), 16f);

            ListTemplates.Add(pdfTemplate);
        }

        private string GetTextFooterToShow(int currentPage, int totalPages)
        {
            return $"Página {currentPage} de {totalPages}";
        }

        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            base.OnCloseDocument(writer, document);

            int currentPage = 1;

            // The total is the number of templates, one per page (at close writer.PageNumber already
            // counts the page after the last), and is written into every template.
            int lastPage = ListTemplates.Count;

            //Loop to fill in all total pages
            ListTemplates
                .ForEach(t =>
                {
                    // Set the total number or pages in the source
                    string totalPagesText = GetTextFooterToShow(currentPage++, lastPage);
                    float totalPagesTextWidth = BaseFooterFont.GetWidthPoint(totalPagesText, FooterFont.Size);

                    float yOffSet = FooterFont.Size * (t.Leading - 1) / 2;

                    // Subtracting the text width from the template width right-aligns the number
                    // inside the reserved box.
                    float xPosition = t.Width - totalPagesTextWidth;

                    t.BeginText();

                    // Font and size
                    t.SetFontAndSize(BaseFooterFont, FooterFont.Size);

                    //Printing a default footer
                    t.SetTextMatrix(xPosition, yOffSet);
                    t.ShowText(totalPagesText);
                    totalPagesText = null;

                    t.EndText();
                });
        }

        #region [events]

        private void DrawHeader(ref Document document)
        {
            // The band is painted first so that the title, subtitle and logo are drawn on top of
            // it.
            DrawRectangleHeader(ref document);

            DrawTitle(ref document);
            DrawDescription(ref document);

            DrawLogo(ref document);

            DrawBottomLine(ref document);
        }

        #endregion

        #region [privates]

        /// <summary>
        /// Band geometry on an 842 × 595 page: x 2, y 595 − 96 = 499, width 838, height 94. This
        /// keeps it inside the 2-point page border along the top.
        /// </summary>
        private void DrawRectangleHeader(ref Document document)
        {
            Canvas.SaveState();
            Canvas.SetLineWidth(0f);
            Canvas.SetColorFill(A4PaperTypeService.HeaderBackgroundColor);
            Canvas
                .Rectangle(A4PaperTypeService.DOCUMENT_BORDER_SIZE,
                document.PageSize.Height - (A4PaperTypeService.RECTANGLE_HEADER_HEIGHT + A4PaperTypeService.DOCUMENT_BORDER_SIZE),
                document.PageSize.Width - (2 * A4PaperTypeService.DOCUMENT_BORDER_SIZE),
                A4PaperTypeService.RECTANGLE_HEADER_HEIGHT);
            Canvas.Fill();
            Canvas.RestoreState();
        }

        private void DrawTitle(ref Document document)
        {
            const float LEADING = 29.05f;

            Font fontTitle = FontFactory
                .GetFont(A4PaperTypeService.FONT_SEGOE_UI_SEMIBOLD, 24f, Font.BOLD, new BaseColor(65, 65, 75));

            var phrase = new Phrase(LEADING, "Phoenix", fontTitle);
            // Title baseline at 595 − (24 + 24) = 547, at the left margin (x 24).
            ColumnText.ShowTextAligned(Canvas, Element.ALIGN_LEFT, phrase, document.GetLeft(0), (document.PageSize.Height - (fontTitle.Size + 24)), 0);
        }

        private void DrawDescription(ref Document document)
        {
            Font fontDescription = FontFactory
                .GetFont(A4PaperTypeService.FONT_SEGOE_UI, 16f, Font.NORMAL, new BaseColor(82, 82, 93));

            var phrase = new Phrase("Desfibrilador (DEA)", fontDescription);
            // Subtitle baseline at 595 − (16 + 53) = 526, below the title.
            ColumnText.ShowTextAligned(Canvas, Element.ALIGN_LEFT, phrase, document.GetLeft(0), (document.PageSize.Height - (fontDescription.Size + 53)), 0);
        }

        private void DrawLogo(ref Document document)
        {
            const float SCALED_LOGOIMAGE_HEIGHT = 76f;

            if (LogoImage != null)
            {
                using var logoPng = new System.IO.MemoryStream();
                // The System.Drawing image is saved as PNG into memory so iTextSharp can read it
                // from bytes. This happens on every page.
                LogoImage.Save(logoPng, ImageFormat.Png);
                Image logoScaled = Image.GetInstance(logoPng.ToArray());
                float logoAspectRatio = logoScaled.Width / logoScaled.Height;
                // positionY = (94 − 76) / 2 = 9. The logo is scaled to 76 points high, keeping its
                // shape, and placed against the right margin. GetTop(−116 + 9 + 76) cancels the
                // top margin and gives 595 − 85 = 510, so the logo spans y 510–586 inside the
                // band's 499–593.
                float positionY = (A4PaperTypeService.RECTANGLE_HEADER_HEIGHT - SCALED_LOGOIMAGE_HEIGHT) / 2;
                logoScaled.ScaleToFit(logoAspectRatio * SCALED_LOGOIMAGE_HEIGHT, SCALED_LOGOIMAGE_HEIGHT);
                logoScaled.SetAbsolutePosition(document.GetRight(logoScaled.ScaledWidth), document.GetTop(-document.TopMargin + positionY + SCALED_LOGOIMAGE_HEIGHT));

                Canvas.AddImage(logoScaled);
            }
        }

        private void DrawBottomLine(ref Document document)
        {
            Canvas.SaveState();
            Canvas.SetColorStroke(A4PaperTypeService.DocumentBorderColor);
            Canvas.SetColorFill(A4PaperTypeService.DocumentBorderColor);
            Canvas.SetLineWidth(0f);
            // A 4-point strip from y 495 to 499, directly under the band, in the border colour.
            Canvas
                .Rectangle(A4PaperTypeService.DOCUMENT_BORDER_SIZE,
                document.PageSize.Height - (A4PaperTypeService.DOCUMENT_BORDER_SIZE + A4PaperTypeService.RECTANGLE_HEADER_HEIGHT + 4),
                document.PageSize.Width - (2 * A4PaperTypeService.DOCUMENT_BORDER_SIZE),
                4);
            Canvas.FillStroke();
            Canvas.RestoreState();
        }

        #endregion

        #endregion
    }
}
