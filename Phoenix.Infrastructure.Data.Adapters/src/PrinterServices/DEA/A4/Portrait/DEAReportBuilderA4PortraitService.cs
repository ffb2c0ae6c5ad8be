/*
 * Writes an A4 portrait PDF report to the path in the parameters. The first page holds a form with
 * the service and patient fields, and the second an events table. Curve images follow from a
 * folder only if that folder exists and holds files with the chosen extension. Fonts are
 * registered and built once in the constructor. A shared page-event helper draws the header and
 * footer of every page, using the font names, sizes and colours exposed here. Each page body is
 * built from borderless PdfPTable blocks: a table is added to the document, then its rows are
 * cleared so the object can be reused.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;

using Phoenix.Application.Interfaces.Services.PrinterServices.DEA;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Portrait.PageEventHelper;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Portrait
{
    /// <summary>
    /// Implements the report builder contract for A4 portrait. Its public font names, sizes and
    /// colours are read by the page-event helper as it draws each page.
    /// </summary>
    public sealed class DEAReportBuilderA4PortraitService : IDEAReportBuilderService, IDisposable
    {
        /// <summary>
        /// The setters are private so that Dispose can null these names. The helper reads
        /// FONT_SEGOE_UI once in its constructor and FONT_SEGOE_UI_SEMIBOLD on every page it draws.
        /// </summary>
        public String FONT_SEGOE_UI { get; private set; } = "Segoe UI";
        public String FONT_SEGOE_UI_SEMIBOLD { get; private set; } = "Segoe UI SemiBold";

        /// <summary>
        /// Page border width in points. It is used both for the page rectangle and as the inset of
        /// the header band drawn by the helper, so the band sits inside the border.
        /// </summary>
        public float DOCUMENT_BORDER_SIZE { get; } = 2f;
        /// <summary>
        /// Height of the header band in points. It is part of the top margin in BuildPdfAsync (94 +
        /// 2 + 20 = 116), so body content starts below the band.
        /// </summary>
        public float RECTANGLE_HEADER_HEIGHT { get; } = 94;

        public BaseColor HeaderBackgroundColor = new BaseColor(255, 214, 0);
        public BaseColor DocumentBorderColor = new BaseColor(233, 234, 237);
        public BaseColor DocumentBackgroundColor = new BaseColor(255, 255, 255);

        /// <summary>
        /// A 2pt rule at 100% width in the header colour, with zero offset. The same instance is
        /// added under every section title, and title spacing adds twice its width.
        /// </summary>
        private LineSeparator LineSeparatorTitle = new LineSeparator(2f, 100, new BaseColor(255, 214, 0), Element.ALIGN_CENTER, 0f);

        private Font FontTitle;
        private Font FontTableBody;
        private Font FontTableTitle;
        private bool disposedValue;

        /// <summary>
        /// Created once in the constructor with a reference back to this service. It is attached as
        /// the writer's page event for a build and disposed at the end of BuildPdfAsync.
        /// </summary>
        private DEAPageEventA4PortraitHelper PageEventHelper;

        /// <summary>
        /// Construction fails when RegisterWindowsFonts registers no font, because every Font below
        /// is looked up by a registered family name.
        /// </summary>
        public DEAReportBuilderA4PortraitService()
        {
            if (RegisterWindowsFonts() == false)
                throw new Exception("The windows type fonts was not registered.");

            // The helper is created before the fonts below, and its constructor builds its own
            // footer font from FONT_SEGOE_UI, so that property must already hold a value.
            PageEventHelper = new DEAPageEventA4PortraitHelper(this);

            // Title and table-heading fonts use CP1252 encoding, while the body font uses
            // IDENTITY_H so cell text is not limited to the CP1252 character set. All three are
            // embedded.
            FontTitle = FontFactory.GetFont(FONT_SEGOE_UI_SEMIBOLD, BaseFont.CP1252, true, 18, Font.BOLD, new BaseColor(65, 65, 75));
            FontTableTitle = FontFactory.GetFont(FONT_SEGOE_UI_SEMIBOLD, BaseFont.CP1252, true, 12, Font.BOLD, new BaseColor(82, 82, 93));
            FontTableBody = FontFactory.GetFont(FONT_SEGOE_UI, BaseFont.IDENTITY_H, true, 12, Font.NORMAL, new BaseColor(120, 120, 133));
        }

        ~DEAReportBuilderA4PortraitService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both the finalizer and Dispose run the same body. disposedValue is set first so any
        /// later call does nothing, then the helper is disposed and the references are cleared.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                disposedValue = true;

                PageEventHelper?.Dispose();

                FONT_SEGOE_UI = null;
                FONT_SEGOE_UI_SEMIBOLD = null;

                FontTitle = null;
                FontTableBody = null;
                FontTableTitle = null;

                LineSeparatorTitle = null;

                DocumentBorderColor = null;
                HeaderBackgroundColor = null;
                DocumentBackgroundColor = null;
            }
        }

        /// <summary>
        /// Creates the target folder if needed and builds a white A4 page with a 2pt border. The
        /// document has 24pt side margins, a 116pt top margin and a 48pt bottom margin. The pages
        /// are filled in order and the document is closed in finally, so early returns still
        /// produce a complete file.
        /// </summary>
        public async Task BuildPdfAsync(DEAPdfParameters dEAPdfParameters)
        {
            string dir = System.IO.Path.GetDirectoryName(dEAPdfParameters.FilePdfPath);

            // Cria o diretório para posterior escrita.
            if (System.IO.Directory.Exists(dir) == false)
                System.IO.Directory.CreateDirectory(dir);

            // The catch below rethrows the exception unchanged with `throw;`, so the original
            // stack trace is kept.
            try
            {
                Rectangle rectangle = new Rectangle(PageSize.A4)
                {
                    UseVariableBorders = false,
                    Border = Rectangle.RECTANGLE,
                    BorderWidth = DOCUMENT_BORDER_SIZE,
                    BorderWidthLeft = DOCUMENT_BORDER_SIZE,
                    BorderWidthRight = DOCUMENT_BORDER_SIZE,
                    BorderColor = DocumentBorderColor,
                    BackgroundColor = DocumentBackgroundColor
                };

                using (var fileStream = new System.IO.FileStream(dEAPdfParameters.FilePdfPath, System.IO.FileMode.Create))
                using (var document = new iTextSharp.text.Document(rectangle, 24, 24, RECTANGLE_HEADER_HEIGHT + DOCUMENT_BORDER_SIZE + 20, 48))
                using (var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fileStream))
                {
                    // The returns inside this block, taken when there is no image folder or no
                    // images, still run finally, which closes the document and writes the page
                    // footers.
                    try
                    {
                        // The logo and the page event must be set before document.Open, so that
                        // OnOpenDocument captures the canvas and the header is drawn on the first
                        // page.
                        PageEventHelper.SetLogoImage(dEAPdfParameters.ImageLogo);
                        writer.PageEvent = PageEventHelper;                        

                        document.Open();

                        // Primeira página do documento com os campos do formulário.
                        BuildFormPage(document, dEAPdfParameters);

                        // Página 02.
                        document.NewPage();
                        // The events page is built on a task-pool thread and awaited before
                        // anything else touches the document, so the document is never used by two
                        // threads at once.
                        await Task.Factory.StartNew(() => {
                            BuildEventsPage(document, dEAPdfParameters);
                        });

                        // A missing image folder is not an error. The PDF then ends after the
                        // events page.
                        string dirImages = dEAPdfParameters.DirectoryImages;

                        if (System.IO.Directory.Exists(dirImages) == false)
                            return;

                        // Extensão conforme cliente escolheu.
                        string[] extensions = new[]
                        {
                            Enum.GetName(typeof(EImageExtensions), dEAPdfParameters.ImageExtension)
                        };

                        // Turns the enum name into a search pattern. A member named PNG, for
                        // example, becomes "*.png".
                        extensions = extensions
                            .Select(s => "*." + s.ToLower())
                            .ToArray();

                        // Only files directly in the folder are taken, in the order of their names
                        // (grafico_0001, grafico_0002, ...), which not every file system returns.
                        List<string> images = System.IO.Directory.GetFiles(dirImages, extensions[0], System.IO.SearchOption.TopDirectoryOnly).OrderBy(f => f, StringComparer.Ordinal).ToList();

                        // An empty folder also ends the report at page two, so no blank curves
                        // page is started.
                        if (images.Count == 0)
                            return;

                        // Página 03.                        
                        document.NewPage();

                        // Each image is written to the document as it is loaded, inside
                        // BuildCurvesPage.
                        await BuildCurvesPage(document, images);

                        // Runs a full collection, waits for finalizers to finish, then collects
                        // again, so objects released by finalizers are also reclaimed after the
                        // image loads.
                        await Task.Delay(10);
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                    finally
                    {
                        // Order matters here. document.Close fires the helper's OnCloseDocument,
                        // which writes the "page X of Y" text into the footer templates. So the
                        // page event can only be detached and the helper disposed after Close.
                        writer.Flush();
                        fileStream.Flush();
                        document.Close();
                        writer.Close();
                        fileStream.Close();
                        writer.PageEvent = null;
                        PageEventHelper?.Dispose();
                        writer.Dispose();
                        document.Dispose();
                        fileStream.Dispose();
                        rectangle = null;
                    }
                }
            }
            catch (Exception)
            {
                // After the using blocks have released the file, the same double collection runs
                // again after a short delay.
                throw;
            }            

            await Task.Delay(100);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Registers every font found in the fonts folder of the appSettings key "FontsDirectory"
        /// (the Windows fonts folder when it is not set). Returns true when at least one font was
        /// registered.
        /// </summary>
        private bool RegisterWindowsFonts()
            => FontFactory.RegisterDirectory(System.Configuration.ConfigurationManager.AppSettings["FontsDirectory"] ?? @"C:\WINDOWS\Fonts") > 0;

        /// <summary>
        /// Constrói as informações do formulário no primeiro folha.
        /// </summary>
        private void BuildFormPage(Document document, DEAPdfParameters deaPdfParameters)
        {            
            // Every field below is read with ?. chains, so a missing form, equipment or patient
            // reaches AddLineToCell as a null value instead of throwing here.
            DEAPdfFormReport form = deaPdfParameters.PdfFormReport;

            // Título
            Paragraph titleParagraph = new Paragraph(21.78f, $"Atendimento - Nº:", FontTitle)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 0,
                SpacingAfter = 8 + LineSeparatorTitle.LineWidth * 2
            };

            // The title's SpacingAfter is 8 + 2 × 2 = 12pt, which leaves room for the 2pt
            // separator added next.
            document.Add(titleParagraph);

            // Separator
            document.Add(LineSeparatorTitle);

            // Informações do atendimento.
            var tableAtendimento = new PdfPTable(2)
            {
                SpacingAfter = 0,
                SpacingBefore = 0
            };

            // DefaultCell settings apply only to cells added without their own PdfPCell.
            // AddLineToCell reads the leading set here and applies it to the cells it builds.
            tableAtendimento.DefaultCell.Border = 0;
            tableAtendimento.WidthPercentage = 100;

            tableAtendimento.DefaultCell.SetLeading(16.94f, 0);
            // Relative column widths of 35:65 for label and value. The rows use the full page
            // width between the margins.
            tableAtendimento.SetWidths(new float[2]
            {
                35f, 65f
            });

            // The first two rows always have empty values.
            AddLineToCell("Nome do arquivo:", "",                   tableAtendimento, false);
            AddLineToCell("Intervalo de atendimento:", "",          tableAtendimento, false);
            AddLineToCell("Id do dispositivo:", form?.Equipment?.ID,          tableAtendimento, false);
            AddLineToCell("Data da ocorrência:", form?.Equipment?.DateEvent,  tableAtendimento, false);
            AddLineToCell("Hora de início:", form?.Equipment?.TimeEvent,      tableAtendimento, false);
            AddLineToCell("Nome do operador:", form?.Equipment?.OperatorName, tableAtendimento, false);
            // Passing true for the last row gives it 12pt bottom padding and a 1pt rule in the
            // border colour, closing off the block.
            AddLineToCell("Local do atendimento:", form?.TreatmentAddress,    tableAtendimento, true);

            document.Add(tableAtendimento);
            // The rows are cleared after the add, and the variable then points to a new table.
            tableAtendimento.Rows.Clear();

            // Configura as colunas para o campo de comentários abaixo.
            tableAtendimento = new PdfPTable(1) { WidthPercentage = 100 };
            tableAtendimento.DefaultCell.SetLeading(16.94f, 0);
            // The comment block is a single-column table, so the label and the fixed-height value
            // box stack vertically.
            AddCommit("Comentários:", form?.Equipment?.Commit, tableAtendimento, titleAlignmentHorizontal: Element.ALIGN_LEFT, valueAlignmentHorizontal: Element.ALIGN_LEFT);            

            document.Add(tableAtendimento);

            // Título para informações do paciente.
            Paragraph titlePaciente = new Paragraph("Informações do paciente", FontTitle)
            {
                Leading = 21.78f,
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 24,
                SpacingAfter = 8 + LineSeparatorTitle.LineWidth * 2
            };

            document.Add(titlePaciente);
            
            // Separator
            document.Add(LineSeparatorTitle);

            // Informações do paciente.
            tableAtendimento.Rows.Clear();


            // The patient block uses the same 35:65 layout and leading as the service block above
            // it.
            tableAtendimento = new PdfPTable(2) { WidthPercentage = 100 };
            tableAtendimento.DefaultCell.SetLeading(16.94f, 0);
            tableAtendimento.SetWidths(new float[2]
            {
                35f, 65f
            });

            AddLineToCell("Nome completo:", form?.Patient?.FullName,          tableAtendimento, false);
            AddLineToCell("Data de nascimento:", form?.Patient?.Birthday,     tableAtendimento, false);
            AddLineToCell("Idade:", form?.Patient?.Age,                       tableAtendimento, false);
            AddLineToCell("Sexo:", form?.Patient?.Sex,                        tableAtendimento, false);
            AddLineToCell("Altura:", form?.Patient?.Height,                   tableAtendimento, false);
            // The last patient row, like Local do atendimento above, draws the closing bottom
            // rule.
            AddLineToCell("Peso:", form?.Patient?.Weight,                     tableAtendimento, true);

            document.Add(tableAtendimento);
            tableAtendimento.Rows.Clear();


            // Configura as colunas para o campo de comentários abaixo.
            tableAtendimento = new PdfPTable(1) { WidthPercentage = 100 };
            tableAtendimento.DefaultCell.SetLeading(16.94f, 0);
            // The patient comment box is always left empty here, so it prints as a blank area.
            AddCommit("Comentários:", "", tableAtendimento);

            document.Add(tableAtendimento);
            tableAtendimento.Rows.Clear();
        }

        /// <summary>
        /// Builds a section heading as a two-cell borderless row: the title on the left in
        /// FontTitle, and an empty right cell in a 14pt font built on each call. Its 12pt
        /// SpacingAfter matches the room left above the separator that callers add next.
        /// </summary>
        private void AddHeaderTitleToPage(Document document, string textTitle)
        {
            PdfPTable tableHeader = new PdfPTable(2)
            {
                WidthPercentage = 100,
            };

            tableHeader.DefaultCell.Border = 0;
            tableHeader.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableHeader.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            tableHeader.SpacingAfter = 8 + LineSeparatorTitle.LineWidth * 2;
            tableHeader.DefaultCell.SetLeading(21.78f, 0);

            Font fontTitle = FontFactory.GetFont(FONT_SEGOE_UI, BaseFont.IDENTITY_H, true, 14, Font.NORMAL, new BaseColor(120, 120, 133));

            var cellTitle = new PdfPCell(new Phrase(21.78f, textTitle ?? "", FontTitle))
            {
                Padding = 0,
                Border = 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT,
            };

            PdfPCell cellValue = new PdfPCell(new Phrase(21.78f, "", fontTitle))
            {
                Padding = 0,
                Border = 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_RIGHT,
            };

            tableHeader.AddCell(cellTitle);
            tableHeader.AddCell(cellValue);

            document.Add(tableHeader);
        }

        /// <summary>
        /// Adds the Eventos heading, then a three-column bordered table. Its heading row has a
        /// fixed height and a grey fill, and one body row is added per event.
        /// </summary>
        private void BuildEventsPage(Document document, DEAPdfParameters dEAPdfParameters)
        {
            AddHeaderTitleToPage(document, "Eventos");
            document.Add(LineSeparatorTitle);

            var table = new PdfPTable(3);

            table.DefaultCell.BorderWidth = 1;
            table.DefaultCell.Border = Rectangle.RECTANGLE;
            table.DefaultCell.BorderColor = DocumentBorderColor;
            
            table.WidthPercentage = 100;
            table.DefaultCell.SetLeading(15.6f, 0);

            // Equal relative widths: 100 / 3 ≈ 33.33 each.
            float widthCell = 100f / table.NumberOfColumns;
            table.SetWidths(new float[3]
            {
                widthCell, widthCell, widthCell
            });

            table.SpacingBefore = 32;
            // ALIGN_TOP is passed as the table's horizontal alignment.
            table.HorizontalAlignment = Element.ALIGN_TOP;

            table.DefaultCell.FixedHeight = 36;
            // Padding centres 15.6pt lines in a 36pt row: (36 − 15.6) / 2 = 10.2 on each side. The
            // next line lowers the top padding by (15.6 − 12) × 2 = 7.2, leaving 3.0.
            table.DefaultCell.Padding = (table.DefaultCell.FixedHeight - 15.6f) / 2;
            table.DefaultCell.PaddingTop += -(15.6f - FontTableTitle.Size) * 2;
            table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.DefaultCell.BackgroundColor = new BaseColor(245, 245, 245);

            // Cabeçalho da tabela
            table.HeaderRows = 1;
            table.AddCell(new Phrase("Período", FontTableTitle));
            table.AddCell(new Phrase("Evento", FontTableTitle));
            table.AddCell(new Phrase("Descrição", FontTableTitle));

            // Clearing the fixed height and fill after the heading cells lets body rows grow with
            // their text and have no background.
            table.DefaultCell.FixedHeight = 0;
            table.DefaultCell.BackgroundColor = null;

            // Each async lambda adds its three cells before its first await, so every row is in
            // the table before document.Add runs. The Task.Delay calls are not awaited by the
            // caller.
            dEAPdfParameters.Events.ForEach(async e => {
                table.AddCell(new Phrase(e.DateEvent, FontTableBody));
                table.AddCell(new Phrase(e.Name ?? "", FontTableBody));
                // The third column shows Status when Description is null or empty.
                table.AddCell(new Phrase(string.IsNullOrEmpty(e.Description) ? e.Status : e.Description, FontTableBody));

                await Task.Delay(5);
            });

            document.Add(table);

            // Limpa as linhas da tabela para a próxima.
            table.Rows.Clear();
        }

        /// <summary>
        /// Adds the Curvas heading, then writes each image as its own single-row table at full text
        /// width. Only the first table gets the 32pt gap below the heading.
        /// </summary>
        private async Task BuildCurvesPage(Document document, List<string> pathImages)
        {
            AddHeaderTitleToPage(document, "Curvas");
            document.Add(LineSeparatorTitle);

            var table = new PdfPTable(1)
            {
                SpacingBefore = 32,
                SpacingAfter = 0
            };

            table.DefaultCell.BorderWidth = 0;
            
            table.WidthPercentage = 100;        

            // The available width is the page width minus both margins. On A4 that is 595 − 48 =
            // 547pt.
            float widthImageDesired = document.PageSize.Width - (document.LeftMargin + document.RightMargin);

            for (int i = 0; i < pathImages.Count; i++)
            {
                // From the second image on, SpacingBefore is 0, so the curves stack without a gap.
                if (i == 1)
                    table.SpacingBefore = 0;

                // The file is read on a task-pool thread. The await finishes before i changes, so
                // the lambda sees the current index.
                Image image = await Task.Factory.StartNew(() =>
                {
                    return Image.GetInstance(pathImages[i]);
                });
                                
                // The box keeps the image's own height-to-width ratio, so ScaleToFit is limited by
                // width. For example, a 1000×500 image gives a factor of 0.5 and is scaled to
                // 547×273.5.
                float resizeFactor = image.Height / image.Width;

                image.ScaleToFit(widthImageDesired, resizeFactor * widthImageDesired);

                image.Alignment = Image.TEXTWRAP;
                
                table.AddCell(image);                

                // Adding the table and then clearing its rows writes only the current image, so
                // the same table object serves every image.
                document.Add(table);
                table.Rows.Clear();
                
                await Task.Delay(10);
            }

            // Clearing the list empties the caller's list object too, since both refer to the same
            // List instance.
            pathImages.ForEach(m => m = null);
            pathImages.Clear();
            pathImages = null;
        }        

        /// <summary>
        /// Label font for form rows: regular weight, 14pt, grey. It is fetched again on every call.
        /// </summary>
        private Font GetFontToTitleType() => FontFactory.GetFont(FONT_SEGOE_UI, 14, Font.NORMAL, new BaseColor(120, 120, 133));

        /// <summary>
        /// Value font for form rows: the semibold family, 14pt, with Font.NORMAL style.
        /// </summary>
        private Font GetFontToValueType() => FontFactory.GetFont(FONT_SEGOE_UI_SEMIBOLD, 14, Font.NORMAL, new BaseColor(82, 82, 93));

        /// <summary>
        /// Adds one label/value pair as two borderless cells, each with 8pt top padding and the
        /// table's default leading. The value is right-aligned by default. Because each call adds
        /// two cells, it fills exactly one row of a two-column table.
        /// </summary>
        private void AddLineToCell(string textTitle, string textValue, PdfPTable table, bool borderBottom = false, int titleAlignmentHorizontal = PdfPCell.ALIGN_LEFT, int valueAlignmentHorizontal = PdfPCell.ALIGN_RIGHT)
        {
            Font fontTitle = GetFontToTitleType();            
            Font fontValue = GetFontToValueType();

            var cellTitle = new PdfPCell(new Phrase(textTitle, fontTitle));
            var cellValue = new PdfPCell(new Phrase(textValue, fontValue));

            float fixedLeading = table.DefaultCell.Leading;

            SetCellProperties(cellTitle, titleAlignmentHorizontal, fixedLeading, 8f);
            SetCellProperties(cellValue, valueAlignmentHorizontal, fixedLeading, 8f);

            if (borderBottom == true)
            {
                var bordercolor = DocumentBorderColor;

                cellTitle.PaddingBottom = 12;
                cellValue.PaddingBottom = 12;

                cellTitle.BorderWidthBottom = 1;
                cellValue.BorderWidthBottom = 1;

                cellTitle.BorderColorBottom = bordercolor;
                cellValue.BorderColorBottom = bordercolor;
            }
            
            table.AddCell(cellTitle);
            table.AddCell(cellValue);
        }

        /// <summary>
        /// Adds a label cell and a value box, both left-aligned by default. The box has 6pt top
        /// padding and a fixed height of three lines plus that padding: 16.94 × 3 + 6 = 56.82pt
        /// with the leading set by callers.
        /// </summary>
        private void AddCommit(string textTitle, string textValue, PdfPTable table, int titleAlignmentHorizontal = PdfPCell.ALIGN_LEFT, int valueAlignmentHorizontal = PdfPCell.ALIGN_LEFT)
        {
            Font fontTitle = GetFontToTitleType();
            Font fontValue = GetFontToValueType();

            var cellTitle = new PdfPCell(new Phrase(textTitle, fontTitle));
            var cellValue = new PdfPCell(new Phrase(textValue, fontValue));

            float fixedLeading = table.DefaultCell.Leading;

            SetCellProperties(cellTitle, titleAlignmentHorizontal, fixedLeading, 8f);
            SetCellProperties(cellValue, valueAlignmentHorizontal, fixedLeading, 6f);
            // The leading is read from the table's DefaultCell, so the caller must call SetLeading
            // before calling this method.
            cellValue.FixedHeight = table.DefaultCell.Leading * 3 + 6;

            table.AddCell(cellTitle);
            table.AddCell(cellValue);
        }

        /// <summary>
        /// Clears every border and all padding, then sets only the top padding. It fixes the
        /// leading with no multiplier and centres the cell content vertically.
        /// </summary>
        private void SetCellProperties(PdfPCell cell, int horizontalAligment, float fixedLeading, float paddingTop = 8)
        {
            cell.BorderWidth = 0;
            cell.Border = 0;
            cell.Padding = 0;
            cell.PaddingTop = paddingTop;
            cell.SetLeading(fixedLeading, 0);
            cell.HorizontalAlignment = horizontalAligment;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
        }
    }
}
