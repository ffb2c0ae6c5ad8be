/*
 * Draws the fixed parts of each page for the A4 report builder. When a page starts, it paints the
 * coloured header band with the two header texts, the logo when one is set, and a thin line under
 * the band. When a page ends, it reserves a right-aligned footer template near the page bottom.
 * When the document closes, it writes "Página n de N" into each stored template, because the total
 * page count is only known then. Sizes, colours and font names come from the builder it is given,
 * and the drawing surface is the writer's direct content captured on open.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Portrait.PageEventHelper
{
    public sealed class DEAPageEventA4PortraitHelper : PdfPageEventHelper, IDisposable
    {
        private Font FooterFont;
        private BaseFont BaseFooterFont;

        /// <summary>
        /// One footer template per page, kept in page order. The nth template receives page number
        /// n when the document closes.
        /// </summary>
        private List<PdfTemplate> ListTemplates;
        /// <summary>
        /// The writer's direct content, set in OnOpenDocument. All header and footer drawing goes
        /// through it.
        /// </summary>
        private PdfContentByte Canvas;
        private readonly DEAReportBuilderA4PortraitService A4PaperTypeService;
        private System.Drawing.Image LogoImage;

        private bool disposedValue;

        public DEAPageEventA4PortraitHelper(DEAReportBuilderA4PortraitService deaReportBuilderService)
        {
            A4PaperTypeService = deaReportBuilderService;

            // The footer font is 14pt, CP1252 and embedded. Its base font is used both to measure
            // the footer text and to write it, so the widths match.
            FooterFont = FontFactory.GetFont(A4PaperTypeService.FONT_SEGOE_UI, BaseFont.CP1252, true, 14, Font.NORMAL, new BaseColor(82, 82, 93));
            BaseFooterFont = FooterFont.GetCalculatedBaseFont(true);
        }

        ~DEAPageEventA4PortraitHelper()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                disposedValue = true;

                Canvas = null;
                FooterFont = null;
                BaseFooterFont = null;

                // Each template is Reset before the list is dropped.
                if (ListTemplates != null)
                {
                    ListTemplates.ForEach(t => {
                        t.Reset();
                        t = null;
                    });

                    ListTemplates.Clear();
                    ListTemplates = null;
                }
            }
        }

        public void SetLogoImage(System.Drawing.Image logoImage)
        {
            LogoImage = logoImage;
        }

        /// <summary>
        /// ListTemplates is created only when it is null, so templates already in the list are
        /// kept.
        /// </summary>
        public override void OnOpenDocument(PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnOpenDocument(writer, document);

            Canvas = writer.DirectContent;
            if (ListTemplates == null)
                ListTemplates = new List<PdfTemplate>();
        }

        public override void OnStartPage(PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnStartPage(writer, document);

            // The header is drawn as each page starts, so every page, the first included, gets the
            // same band.
            DrawHeader(ref document);
        }

        public override void OnEndPage(PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnEndPage(writer, document);

            // The width is measured on the widest expected text, "Página 99999 de 99999", so any
            // real page count fits the template later.
            string textFooter = GetTextFooterToShow(99999, 99999);
            float lenght = BaseFooterFont.GetWidthPoint(textFooter, FooterFont.Size);

            PdfTemplate template = Canvas.CreateTemplate(lenght, FooterFont.Size);
            template.SetLeading(1.5f);
            // The template's right edge sits on the right margin, 16pt above the page bottom. With
            // A4 and a 24pt margin, x = 595 − 24 − width.
            Canvas.AddTemplate(template, document.GetRight(lenght), 16f);
            ListTemplates.Add(template);
        }

        private string GetTextFooterToShow(int currentPage, int totalPages) => $"Página {currentPage} de {totalPages}";

        public override void OnCloseDocument(PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnCloseDocument(writer, document);

            int currentPage = 1;
            // One template per page; at close writer.PageNumber already counts the page after the last.
            int lastPage = ListTemplates.Count;

            // currentPage increases inside the lambda, so the templates receive 1, 2, 3… in the
            // order they were added.
            ListTemplates.ForEach(t =>
            {
                var textFooter = GetTextFooterToShow(currentPage++, lastPage);
                var lenght = BaseFooterFont.GetWidthPoint(textFooter, FooterFont.Size);

                // The baseline is raised by half the extra leading: 14 × (1.5 − 1) / 2 = 3.5pt.
                var adjust = FooterFont.Size * (t.Leading - 1) / 2;
                // The real text is shorter than the reserved width, so starting at Width − length
                // right-aligns it inside the template.
                var offsetX = t.Width - lenght;

                // Escreve o template e o número total de páginas.
                t.BeginText();
                t.SetFontAndSize(BaseFooterFont, FooterFont.Size);
                t.SetTextMatrix(offsetX, adjust);
                t.ShowText(textFooter);
                t.EndText();

                textFooter = null;
            });
        }        

        /// <summary>
        /// The drawing order sets the layering: the band is drawn first, then the texts and the
        /// logo on top of it, and finally the line below it.
        /// </summary>
        private void DrawHeader(ref iTextSharp.text.Document document)
        {
            DrawRectangleHeader(ref document);
            DrawTitle(ref document);
            DrawDescription(ref document);
            DrawLogo(ref document);
            DrawBottomLine(ref document);
        }

        /// <summary>
        /// Fills the band inside the 2pt border. On A4 it starts at x = 2 and y = 842 − 96 = 746,
        /// and is 591pt wide and 94pt tall.
        /// </summary>
        private void DrawRectangleHeader(ref iTextSharp.text.Document document)
        {
            Canvas.SaveState();
            Canvas.SetLineWidth(0);
            Canvas.SetColorFill(A4PaperTypeService.HeaderBackgroundColor);

            Canvas.Rectangle(
                A4PaperTypeService.DOCUMENT_BORDER_SIZE, 
                document.PageSize.Height - (A4PaperTypeService.RECTANGLE_HEADER_HEIGHT + A4PaperTypeService.DOCUMENT_BORDER_SIZE), 
                document.PageSize.Width - 2 * A4PaperTypeService.DOCUMENT_BORDER_SIZE, 
                A4PaperTypeService.RECTANGLE_HEADER_HEIGHT);

            Canvas.Fill();
            Canvas.RestoreState();
        }

        private void DrawTitle(ref iTextSharp.text.Document document)
        {
            Font titleFont = FontFactory.GetFont(A4PaperTypeService.FONT_SEGOE_UI_SEMIBOLD, 24, Font.BOLD, new BaseColor(65, 65, 75));
            Phrase title = new Phrase("Phoenix", titleFont);

            // The text starts at the left margin, with its baseline 24 + 24 = 48pt below the top
            // of the page (y = 794 on A4).
            ColumnText.ShowTextAligned(
                Canvas, 
                Element.ALIGN_LEFT, 
                title, 
                document.GetLeft(0), 
                document.PageSize.Height - (titleFont.Size + 24), 
                0);
        }

        /// <summary>
        /// Escreve a descrição do equipamento.
        /// </summary>
        private void DrawDescription(ref iTextSharp.text.Document document)
        {
            Font titleFont = FontFactory.GetFont(A4PaperTypeService.FONT_SEGOE_UI, 16, Font.NORMAL, new BaseColor(82, 82, 93));
            Phrase title = new Phrase("Desfibrilador (DEA)", titleFont);

            // The baseline is 16 + 53 = 69pt below the page top (y = 773 on A4), 21pt under the
            // title's baseline.
            ColumnText.ShowTextAligned(
                Canvas,
                Element.ALIGN_LEFT,
                title,
                document.GetLeft(0),
                document.PageSize.Height - (titleFont.Size + 53),
                0);
        }

        /// <summary>
        /// Desenha a logo da empresa no canto superior direito.
        /// </summary>
        private void DrawLogo(ref iTextSharp.text.Document document)
        {
            // The header is drawn without a logo when none was set. Otherwise the image is encoded
            // as PNG again for every page.
            if (LogoImage != null)
            {
                using var logoPng = new System.IO.MemoryStream();
                LogoImage.Save(logoPng, ImageFormat.Png);
                var logo = iTextSharp.text.Image.GetInstance(logoPng.ToArray());
                
                float sizeDesired = 76;

                float relacaoAspecto = logo.Width / logo.Height;

                float parteSuperior = (A4PaperTypeService.RECTANGLE_HEADER_HEIGHT - sizeDesired) / 2;

                // The box matches the logo's own ratio, so it comes out 76pt tall. A 200×100 logo,
                // for example, becomes 152×76.
                logo.ScaleToFit(relacaoAspecto * sizeDesired, sizeDesired);

                // The right edge is on the right margin. GetTop(−116 + 9 + 76) places the bottom
                // at 842 − 85 = 757, so the logo spans 757–833 on A4, inside the band's 746–840.
                logo.SetAbsolutePosition(document.GetRight(logo.ScaledWidth), document.GetTop(-document.TopMargin + parteSuperior + sizeDesired));
                Canvas.AddImage(logo);
            }
        }

        private void DrawBottomLine(ref iTextSharp.text.Document document)
        {
            Canvas.SaveState();
            
            Canvas.SetColorStroke(A4PaperTypeService.DocumentBorderColor);
            Canvas.SetColorFill(A4PaperTypeService.DocumentBorderColor);
            Canvas.SetLineWidth(0);

            // A 4pt strip in the border colour directly under the band: y = 842 − 100 = 742 up to
            // 746 on A4.
            Canvas.Rectangle(
                A4PaperTypeService.DOCUMENT_BORDER_SIZE,
                document.PageSize.Height - (A4PaperTypeService.DOCUMENT_BORDER_SIZE + A4PaperTypeService.RECTANGLE_HEADER_HEIGHT + 4),
                document.PageSize.Width - 2 * A4PaperTypeService.DOCUMENT_BORDER_SIZE,
                4);

            Canvas.FillStroke();
            Canvas.RestoreState();
        }
    }
}
