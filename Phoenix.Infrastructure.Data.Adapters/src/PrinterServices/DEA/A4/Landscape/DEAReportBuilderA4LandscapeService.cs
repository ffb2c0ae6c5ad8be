/*
 * Builds a landscape A4 DEA report as a PDF with iTextSharp. The report has a form page of
 * attendance and patient fields in two absolutely placed columns, then an events table that may
 * run over several pages. When the image folder holds files with the chosen extension, a curves
 * section follows with one full-width image per row. BuildPdfAsync creates the output folder, sets
 * up the bordered page and attaches DEAPageEventA4LandscapeHelper, which draws the header band and
 * the page-number footer on each page. It then calls the form, events and curves builders in that
 * order. The fonts, colours, sizes and title separator set up here are shared by all builders and
 * are read by the helper through its back reference to this service.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Phoenix.Application.Interfaces.Services.PrinterServices.DEA;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports.EventsModel;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Landscape.PageEventHelper;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Landscape
{
    /// <summary>
    /// Build the relatorio.
    /// </summary>
    public sealed class DEAReportBuilderA4LandscapeService : IDEAReportBuilderService, IDisposable
    {
        #region [variables and properties]

        /// <summary>
        /// Font type to use, into the A4 Landscape DEA report.
        /// </summary>
        public string FONT_SEGOE_UI { get; private set; } = "Segoe UI";

        /// <summary>
        /// Font type to use, into the A4 Landscape DEA report.
        /// </summary>
        public string FONT_SEGOE_UI_SEMIBOLD { get; private set; } = "Segoe UI SemiBold";

        /// <summary>
        /// Border width in points. It is also added to the top margin and used by the helper to
        /// inset the header band and the strip below it, so changing it moves the page border, the
        /// band and the body start together.
        /// </summary>
        public float DOCUMENT_BORDER_SIZE { get; } = 2f;

        /// <summary>
        /// Height in points of the header band the helper paints. The document's top margin is this
        /// value plus the border plus 20, which is why body content starts below the band.
        /// </summary>
        public float RECTANGLE_HEADER_HEIGHT { get; } = 94f;

        /// <summary>
        /// 18-point semibold title font in the Cp1252 encoding, used for page and section titles.
        /// </summary>
        private Font FontTitle;

        /// <summary>
        /// 12-point regular font for the events table body cells.
        /// </summary>
        private Font FontTableBody;

        /// <summary>
        /// 12-point semibold font for the events table header cells. Its size also drives the
        /// header row's leading and padding.
        /// </summary>
        private Font FontTableTitle;

        //To detect redundant calls
        private bool disposedValue;

        /// <summary>
        /// Fill colour of the header band, read by the helper at each page start.
        /// </summary>
        public BaseColor HeaderBackgroundColor = new(255, 214, 0);

        /// <summary>
        /// Used for the page border, the strip under the header band, the events table grid and the
        /// bottom rules under form fields.
        /// </summary>
        public BaseColor DocumentBorderColor = new(233, 234, 237);

        /// <summary>
        /// One shared separator instance, 2 points thick, full width and in the header yellow, is
        /// added under every title. Its LineWidth also sets the 8 + 2 × 2 = 12 points of spacing
        /// after titles.
        /// </summary>
        private LineSeparator LineSeparatorTitle = new(2f, 100f, new(255, 214, 0), Element.ALIGN_CENTER, 0f);

        /// <summary>
        /// The initial value is: white.
        /// </summary>
        public BaseColor DocumentBackgroundColor = new(255, 255, 255);

        /// <summary>
        /// Created in the constructor with a back reference to this service, so it can read the
        /// fonts, colours and sizes above whenever it draws a header.
        /// </summary>
        private DEAPageEventA4LandscapeHelper PageEventHelper;

        #endregion

        #region [constructors && destructors]

        /// <summary>
        /// Fonts must be registered first, because the helper created next and the three fonts
        /// below look up the Segoe UI families by name through FontFactory.
        /// </summary>
        public DEAReportBuilderA4LandscapeService()
        {
            // RegisterWindowsFonts returns false when no font at all was registered from the
            // folder, and construction then fails with an exception.
            bool isWindowsFontsRegistered = RegisterWindowsFonts();
            if (!isWindowsFontsRegistered)
                throw new Exception("The windows type fonts was not registered.");

            //Instancing here: (1)...
            PageEventHelper = new(this);

            //Instancing here: (2)...

            FontTitle = FontFactory
                .GetFont(FONT_SEGOE_UI_SEMIBOLD, "Cp1252", BaseFont.EMBEDDED, 18f, Font.BOLD, new(65, 65, 75));
            
            FontTableTitle = FontFactory
                .GetFont(FONT_SEGOE_UI_SEMIBOLD, "Cp1252", BaseFont.EMBEDDED, 12f, Font.BOLD, new(82, 82, 93));

            // The table body font uses the Identity-H encoding, unlike the Cp1252 title fonts, so
            // event text is written with Unicode glyph ids rather than a single-byte code page.
            FontTableBody = FontFactory
                .GetFont(FONT_SEGOE_UI, "Identity-H", BaseFont.EMBEDDED, 12f, Font.NORMAL, new(120, 120, 133));
        }

        /// <summary>
        /// The finalizer runs the same release path as Dispose, which also disposes the page-event
        /// helper.
        /// </summary>
        ~DEAReportBuilderA4LandscapeService() => Dispose(false);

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
            // disposedValue turns repeated calls into no-ops. The disposing flag does not change
            // what is released.
            if (!disposedValue)
            {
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

                disposedValue = true;
            }
        }

        /// <inheritdoc cref="IDEAReportBuilderService.BuildPdfAsync(DEAPdfParameters)"/>
        public async Task BuildPdfAsync(DEAPdfParameters dEAPdfParameters)
        {
            #region [preparation before start the pdf report building]
            // GetDirectoryName gives the folder of FilePdfPath. That folder is created when
            // absent, so the FileStream below can open the file with FileMode.Create, which
            // replaces an existing report of the same name.
            string filePath = Path.GetDirectoryName(dEAPdfParameters.FilePdfPath);
            if (!Directory.Exists(filePath))
                Directory.CreateDirectory(filePath);
            #endregion

            try
            {
                // A4 rotated is 842 × 595 points. This page rectangle carries a 2-point border on
                // all four sides and the background colour, which iTextSharp paints on each new
                // page.
                iTextSharp.text.Rectangle page = new(PageSize.A4.Rotate())
                {
                    UseVariableBorders = false,
                    Border = iTextSharp.text.Rectangle.LEFT_BORDER + iTextSharp.text.Rectangle.BOTTOM_BORDER + iTextSharp.text.Rectangle.RIGHT_BORDER + iTextSharp.text.Rectangle.TOP_BORDER,
                    BorderWidth = DOCUMENT_BORDER_SIZE,
                    BorderWidthLeft = DOCUMENT_BORDER_SIZE,
                    BorderWidthRight = DOCUMENT_BORDER_SIZE,
                    BorderColor = DocumentBorderColor,
                    BackgroundColor = DocumentBackgroundColor
                };

                using (FileStream stream = new(dEAPdfParameters.FilePdfPath, FileMode.Create))
                {
                    // Margins are 24 on the left and right, 94 + 2 + 20 = 116 at the top and 48 at
                    // the bottom. The top margin leaves room for the header band, and the bottom
                    // one for the footer numbers the helper writes at y 16.
                    using var document = new Document(page, 24f, 24f, RECTANGLE_HEADER_HEIGHT + DOCUMENT_BORDER_SIZE + 20, 48f);
                    // GetInstance links the writer to the document, so everything added to the
                    // document is encoded into the stream.
                    using var writer = PdfWriter.GetInstance(document, stream);
                    try
                    {
                        #region [before starting the building pdf report]
                        // The logo and the page event must be set before Open. The helper's open
                        // handler takes the writer's direct content and creates its template list,
                        // and its start-page handler draws the header, logo included, on each new
                        // page.
                        PageEventHelper.SetLogoImage(dEAPdfParameters.ImageLogo);

                        writer.PageEvent = PageEventHelper;

                        #endregion

                        document.Open();

                        #region [pdf report document may be created here...]
                        // The form page writes through the writer's direct content rather than
                        // document.Add. NewPage then moves on to the events page.
                        BuildFormPage(document, writer, dEAPdfParameters);

                        document.NewPage();

                        // BuildEventsPage runs through Task.Factory.StartNew and is awaited before
                        // anything else touches the document.
                        await Task
                            .Factory
                            .StartNew(() =>
                            {
                                BuildEventsPage(document, dEAPdfParameters);
                            });

                        // Without an image folder the method returns here. The finally block below
                        // still flushes and closes the document, so the PDF ends after the events.
                        string imagesDirectoryPath = dEAPdfParameters.DirectoryImages;
                        if (!Directory.Exists(imagesDirectoryPath))
                            return;

                        //Get all image files from the directory.
                        string[] searchPatterns = new[]
                        {
                            Enum.GetName(typeof(EImageExtensions), dEAPdfParameters.ImageExtension),
                        }
                        .Select(s => $"*.{s.ToLower()}")
                        .ToArray();
                        // Only the first pattern is used: "*." plus the lower-cased enum member
                        // name, searched in the top folder only, in the order of the file names
                        // (grafico_0001, grafico_0002, ...), which not every file system returns.
                        List<string> pathImages = Directory.GetFiles(imagesDirectoryPath, searchPatterns[0], SearchOption.TopDirectoryOnly).OrderBy(f => f, StringComparer.Ordinal).ToList();

                        // An empty folder also ends the report after the events. Because NewPage
                        // comes after this check, no blank curves page is left behind.
                        if (pathImages.Count == 0)
                            return;

                        document.NewPage();
                        // BuildCurvesPage empties the list it is given.
                        await BuildCurvesPage(document, pathImages);
                        await Task
                        .Delay(10);
                        #endregion

                        #region [after ending the pdf report building]
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        #endregion
                    }
                    finally
                    {
                        // Closing the document finishes the last page and raises the helper's
                        // close handler, which writes every page-number template. The page event
                        // is detached and the helper is disposed only after that.
                        writer.Flush();
                        stream.Flush();
                        document.Close();
                        writer.Close();
                        stream.Close();
                        writer.PageEvent = null;
                        PageEventHelper?.Dispose();
                        writer.Dispose();
                        document.Dispose();
                        stream.Dispose();
                        page = null;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Reached only when the curves section was built. Both early returns above leave the
            // method before this delay and collection.
            await Task
                .Delay(100);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        #region [privates] 

        #region [initial operations]

        /// <summary>
        /// Set up the System Windows Fonts in iTextSharp to use in the pdf report building.
        /// </summary>
        /// <returns>True: the system windows fonts was register. False: cannot register the system fonts.</returns>
        private bool RegisterWindowsFonts()
        {
            // The font folder comes from the appSettings key "FontsDirectory", the Windows fonts
            // folder when it is not set, so registration depends on fonts being found there.
            string WIN_FONTS_PATH = System.Configuration.ConfigurationManager.AppSettings["FontsDirectory"] ?? @"C:\WINDOWS\Fonts";

            // RegisterDirectory returns how many fonts it registered. The check therefore passes
            // when at least one font was found, not specifically the Segoe UI families.
            var result = FontFactory.RegisterDirectory(WIN_FONTS_PATH);

            return result > 0;
        }

        #endregion

        /// <summary>
        /// This method the first fill.
        /// Header => Title + LineSepator
        /// </summary>
        /// <param name="document"></param>
        /// <param name="textTitle"></param>
        private void AddHeaderTitleToPage(Document document, string textTitle)
        {
            // Full-width, borderless two-column table. The left cell holds the title in FontTitle;
            // the right one holds an empty phrase in the local 14-point font, so only the title
            // shows.
            PdfPTable table = new(2)
            {
                WidthPercentage = 100f
            };
            table.DefaultCell.Border = Rectangle.NO_BORDER;
            table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // Spacing after is 8 + 2 × 2 = 12 points, the same as after the form page titles. This
            // leaves room for the separator the callers add next.
            table.SpacingAfter = 8f + (LineSeparatorTitle.LineWidth * 2);
            table
                .DefaultCell
                .SetLeading(21.78f, 0);

            Font fontTitle = FontFactory
                .GetFont(FONT_SEGOE_UI, "Identity-H", BaseFont.EMBEDDED, 14f, Font.NORMAL, new BaseColor(120, 120, 133));

            var leftCell = new PdfPCell(new Phrase(21.78f, $"{ textTitle }", FontTitle))
            {
                Padding = 0,
                Border = Rectangle.NO_BORDER,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_LEFT
            };
            var rightCell = new PdfPCell(new Phrase(21.78f, "", fontTitle))
            {
                Padding = 0,
                Border = Rectangle.NO_BORDER,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_RIGHT
            };

            table.AddCell(leftCell);
            table.AddCell(rightCell);

            document.Add(table);
        }

        /// <summary>
        /// === Página formulário ===
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="document"></param>
        private void BuildFormPage(Document document, PdfWriter writer, DEAPdfParameters dEAPdfParameters)
        {
            #region [variables&functions]
            // form may be null. Every field read below goes through ?., so a missing part yields a
            // null value for that cell instead of an exception here.
            DEAPdfFormReport form = dEAPdfParameters.PdfFormReport;

            #region [page table column rectangle space]
            // Add the page title, detach the single-line into a paragraph.
            Paragraph paragraph = new(21.78f, "Atendimento - Nº:", FontTitle)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 0,
                SpacingAfter = 8f + (LineSeparatorTitle.LineWidth * 2)
            };

            // ColumnText to build the pdf report content.
            ColumnText columnText = new(writer.DirectContent);

            // 2 colunas iguais, com 50% cada, caso seja preciso alterações, mexer neste código.
            float columnWidth = (document.PageSize.Width - (document.RightMargin + document.LeftMargin) - 24) / 2; //24 é o espaco entre as colunas.
            // With the margins set in BuildPdfAsync, columnWidth = (842 − 48 − 24) / 2 = 385 and
            // rectHeight = 595 − 116 = 479. Column 1 then spans x 24–409 and column 2 spans x
            // 433–818, both from y 0 up to 479.
            float rectHeight = document.GetTop(0);
            Rectangle[] columnRectangles = new Rectangle[]
            {
                new(document.LeftMargin, 0f, columnWidth + document.LeftMargin, rectHeight),
                new(document.LeftMargin + columnWidth + 24, 0, (columnWidth * 2) + document.LeftMargin + 24, rectHeight)
            };
            #endregion

            // Label/value table with two cells per row. Its column widths stay equal for column 1
            // and change to 40/60 only before column 2 is filled.
            PdfPTable table_col1_1 = new(2)
            {
                WidthPercentage = 100f
            };
            table_col1_1.DefaultCell.Border = Rectangle.NO_BORDER;
            table_col1_1
                .DefaultCell
                .SetLeading(16.94f, 0);

            // One-column table. AddRowsToTable adds two cells, so each label sits on its own row
            // above its value.
            PdfPTable table_col1 = new(1)
            {
                WidthPercentage = 100f
            };
            table_col1.DefaultCell.Border = Rectangle.NO_BORDER;
            table_col1
                .DefaultCell
                .SetLeading(16.94f, 0);

            // Elements are only queued in ColumnText and are laid out when Go is called for a
            // column rectangle. The order they are added is the order they are drawn from the top.
            columnText.AddElement(paragraph);
            columnText.AddElement(LineSeparatorTitle);

            // The first two values are empty strings, so those rows show only their labels.
            AddColumnsToTable("Nome do arquivo:", "", table_col1_1);
            AddColumnsToTable("Intervalo de atendimento:", "", table_col1_1);
            AddColumnsToTable("Id do dispositivo:", form?.Equipment?.ID, table_col1_1);
            AddColumnsToTable("Data da ocorrência:", form?.Equipment?.DateEvent, table_col1_1);
            AddColumnsToTable("Hora de início:", form?.Equipment?.TimeEvent, table_col1_1);
            AddColumnsToTable("Nome do operador:", form?.Equipment?.OperatorName, table_col1_1);
            // The location value gets a bottom rule and at least two lines of height. The
            // equipment comments get a fixed five-line box.
            AddRowsToTable("Local do atendimento:", form?.TreatmentAddress, table_col1, false, true);
            AddRowsToTable("Comentários:", form?.Equipment?.Commit, table_col1, true, false);

            columnText.AddElement(table_col1_1);
            columnText.AddElement(table_col1);
            #endregion

            #region [Definir a coluna 1 da tabela e inserir os conteudos necessários]
            // Define o retângulo na página onde o texto será desenhado
            columnText.SetSimpleColumn(columnRectangles[0].Left, columnRectangles[0].Bottom, columnRectangles[0].Right, columnRectangles[0].Top);
            // Go lays out the queued title, separator and both tables inside column 1 and removes
            // what it wrote from the queue. The same ColumnText can then queue the second column's
            // content.
            columnText.Go();

            // Limpar toda a tabela para reescrever na coluna 2
            table_col1_1.Rows.Clear();
            // The pair table is reused for the patient fields after its rows were cleared, now
            // with a 40/60 split between label and value.
            table_col1_1.SetWidths(new float[] { 0.40f, 0.60f });

            // Add the page sub title.
            Paragraph paragraph1 = new(21.78f, "Informações do paciente", FontTitle)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 0,
                SpacingAfter = 8f + (LineSeparatorTitle.LineWidth * 2)
            };
            columnText.AddElement(paragraph1);
            columnText.AddElement(LineSeparatorTitle);

            AddColumnsToTable("Nome completo:", form?.Patient?.FullName, table_col1_1);
            AddColumnsToTable("Data de nascimento:", form?.Patient?.Birthday, table_col1_1);
            AddColumnsToTable("Sexo:", form?.Patient?.Sex, table_col1_1);
            AddColumnsToTable("Altura:", form?.Patient?.Height, table_col1_1);
            // Only the last patient row, the weight, gets the bottom rule under both cells.
            AddColumnsToTable("Peso:", form?.Patient?.Weight, table_col1_1, true);
            table_col1.Rows.Clear(); // Limpar toda a tabela para reescrever na coluna 2
            
            // The patient comments box has an empty value and is drawn as the same fixed five-line
            // area.
            AddRowsToTable("Comentários:", "", table_col1, true, false);

            
            columnText.AddElement(table_col1_1);
            columnText.AddElement(table_col1);

            // Define o retângulo na página onde o texto será desenhado
            columnText.SetSimpleColumn(columnRectangles[1].Left, columnRectangles[1].Bottom, columnRectangles[1].Right, columnRectangles[1].Top);
            // Column 2 uses the same height as column 1, so both columns start at y 479, just
            // below the header band.
            columnText.Go();

            // Limpar o conteúdo das tabelas para poder reescrever conteúdo, sem erros d reset
            table_col1_1.Rows.Clear();
            #endregion
        }

        /// <summary>
        /// === Página eventos ===
        /// </summary>
        /// <param name="document"></param>
        private void BuildEventsPage(Document document, DEAPdfParameters dEAPdfParameters)
        {
            // The title table and the shared separator are added to the document flow here, unlike
            // on the form page, so the events table follows them directly.
            AddHeaderTitleToPage(document, "Eventos");

            document.Add(LineSeparatorTitle);

            // Table with 3 columns, for the header table (events).
            PdfPTable table = new(3);
            table.DefaultCell.BorderWidth = 1f;
            table.DefaultCell.Border = Rectangle.BOX;
            table.DefaultCell.BorderColor = DocumentBorderColor;
            table.WidthPercentage = 100f;
            table.DefaultCell
                .SetLeading((float)(1.3 * FontTableTitle.Size), 0);

            // Header cells are 36 points high. Side and bottom padding is (36 − 15.6) / 2 = 10.2,
            // then the top padding is lowered by (15.6 − 12) × 2 = 7.2 to 3.0. Here 15.6 is also
            // the leading, 1.3 times the 12-point title font.
            const float MODIFY_CELL_HEIGHT = 15.6f;
            const float MODIFY_CELL_HEIGHT_CENTER = 36.0f;

            // Three equal relative widths of 33.3 each. SetWidths takes proportions, so together
            // they split the full table width.
            float width = 100.0f / table.NumberOfColumns;
            table.SetWidths(new[] { width, width, width });
            table.SpacingBefore = 32f;
            table.HorizontalAlignment = Element.ALIGN_TOP;
            table.DefaultCell.FixedHeight = MODIFY_CELL_HEIGHT_CENTER;
            table.DefaultCell.Padding = (table.DefaultCell.FixedHeight - MODIFY_CELL_HEIGHT) / 2;
            table.DefaultCell.PaddingTop += (float)(-(MODIFY_CELL_HEIGHT - FontTableTitle.Size) * 2);
            table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.DefaultCell.BackgroundColor = new BaseColor(245, 245, 245);

            // HeaderRows = 1 makes the first row repeat at the top of every page the table
            // continues on. Each of those pages also gets the header band from the helper.
            table.HeaderRows = 1;
            table
                .AddCell(new Phrase("Período", FontTableTitle));
            table
                .AddCell(new Phrase("Evento", FontTableTitle));
            table
                .AddCell(new Phrase("Descrição", FontTableTitle));

            // Body cells drop the fixed height and the grey background but keep the 10.2 side and
            // bottom and 3.0 top padding, so their rows grow with the text.
            table.DefaultCell.FixedHeight = 0;
            table.DefaultCell.BackgroundColor = null;

            // Each async lambda adds its three cells before reaching its first await. The table is
            // therefore complete when ForEach returns and before document.Add lays it out.
            dEAPdfParameters
                .Events
                .ForEach(async e =>
                {
                    table
                        .AddCell(new Phrase(e.DateEvent, FontTableBody));
                    table
                        .AddCell(new Phrase(e.Name ?? "", FontTableBody));
                    // The third column falls back to Status when Description is null or empty.
                    table
                        .AddCell(new Phrase((string.IsNullOrEmpty(e.Description)) ? e.Status : e.Description, FontTableBody));

                    await Task.Delay(5);
                });

            document
                .Add(table);
            // document.Add has already laid out the table, so clearing its rows here does not
            // change the page.
            table.Rows.Clear();
        }

        /// <summary>
        /// === Página curvas ===
        /// </summary>
        /// <param name="document"></param>
        private async Task BuildCurvesPage(Document document, List<string> pathImages)
        {
            AddHeaderTitleToPage(document, "Curvas");

            document.Add(LineSeparatorTitle);

            PdfPTable table = new(1)
            {
                SpacingBefore = 0,
                SpacingAfter = 0,
            };
            table.DefaultCell.BorderWidth = 0f;
            table.WidthPercentage = 100f;

            // Usable width is 842 − 48 = 794 points. Each image is fitted into 794 wide by ratio ×
            // 794 high, which keeps its shape; a 1000 × 500 image (ratio 0.5) becomes 794 × 397.
            float widthImageDesired = document
                .PageSize
                .Width - (document.LeftMargin + document.RightMargin);

            int count = 1;
            foreach (string pathImage in pathImages)
            {
                // Image.GetInstance reads the file through Task.Factory.StartNew, and the result
                // is awaited before the table is touched.
                Image image = await Task
                    .Factory
                    .StartNew(() => Image.GetInstance(pathImage));
                float aspectRatioImage = image.Height / image.Width;
                image.ScaleToFit(widthImageDesired, aspectRatioImage * widthImageDesired);

                image.Alignment = Image.TEXTWRAP;
                // Only the first image gets 16 points of space above it, because count starts at 1
                // and NumberOfColumns is 1.
                table.SpacingBefore = ((count <= table.NumberOfColumns)) ? 16f : 0f;
                table.SpacingAfter = 0f;
                // Each image goes into a one-cell table that is added on its own and then cleared,
                // so every image is laid out as a separate element below the previous one.
                table.AddCell(image);
                document.Add(table);
                count++;
                table.Rows.Clear();

                await Task
                    .Delay(10);
            }

            //Clear
            pathImages
                .ForEach(s =>
                {
                    s = null;
                });
            // Empties the caller's list, which BuildPdfAsync does not read afterwards.
            pathImages.Clear();
            pathImages = null;
        }

        /// <summary>
        /// Get an iTextSharp.text.Font instanced with titles default type build settings, for the first column.
        /// </summary>
        /// <returns></returns>
        private Font GetFontToTitleType() => FontFactory
            .GetFont(FONT_SEGOE_UI, 14f, Font.NORMAL, new BaseColor(120, 120, 133));

        /// <summary>
        /// Get an iTextSharp.text.Font instanced with values default type build settings, for the second column.
        /// </summary>
        /// <returns></returns>
        private Font GetFontToValueType() => FontFactory
            .GetFont(FONT_SEGOE_UI_SEMIBOLD, 14f, Font.NORMAL, new BaseColor(82, 82, 93));

        /// <summary>
        /// Adds one label/value row to a two-column table. Cell leading is copied from the table's
        /// default cell (16.94 on the form page). The optional rule is applied after
        /// SetCellProperties because that call clears all borders.
        /// </summary>
        private void AddColumnsToTable(string textTitle, string textValue, PdfPTable table, bool borderBottom = false, int titleAlignmentHorizontal = Element.ALIGN_LEFT, int valueAlignmentHorizontal = Element.ALIGN_RIGHT)
        {
            PdfPCell cellDescription = new(new Phrase(textTitle, GetFontToTitleType()));
            PdfPCell cellValue = new(new Phrase(textValue, GetFontToValueType()));

            float leading = table.DefaultCell.Leading;
            
            #region [cells settings]
            SetCellProperties(cellDescription, titleAlignmentHorizontal, leading);
            SetCellProperties(cellValue, valueAlignmentHorizontal, leading);

            // The rule is 1 point thick in DocumentBorderColor under both cells, with 12 points of
            // bottom padding so the text does not touch it.
            if (borderBottom)
            {
                BaseColor color = DocumentBorderColor;
                
                cellDescription.Border = PdfPCell.BOTTOM_BORDER;
                cellValue.Border = PdfPCell.BOTTOM_BORDER;
                
                cellDescription.PaddingBottom = 12;
                cellValue.PaddingBottom = 12f;
                
                cellDescription.BorderWidthBottom = 1;
                cellValue.BorderWidthBottom = 1;

                cellDescription.BorderColorBottom = color;
                cellValue.BorderColorBottom = color;
            }
            #endregion

            table.AddCell(cellDescription);
            table.AddCell(cellValue);
        }

        /// <summary>
        /// Adds label and value as two consecutive cells; in the form page's one-column table they
        /// stack as two rows. Only the value cell gets the optional rule and the fixed or minimum
        /// height.
        /// </summary>
        private void AddRowsToTable(string textTitle, string textValue, PdfPTable table, bool iscommit = false, bool borderBottom = false, int titleAlignmentHorizontal = Element.ALIGN_LEFT, int valueAlignmentHorizontal = Element.ALIGN_LEFT)
        {
            PdfPCell cellDescription = new(new Phrase(textTitle, GetFontToTitleType()));
            PdfPCell cellValue = new(new Phrase(textValue, GetFontToValueType()));

            float leading = table.DefaultCell.Leading;

            #region [cells settings]
            SetCellProperties(cellDescription, titleAlignmentHorizontal, leading);
            if (iscommit)
            {
                SetCellProperties(cellValue, valueAlignmentHorizontal, leading, 6f);
                // The comments box is 16.94 * 5 + 6 = 90.7 points high with 6 of top padding.
                cellValue.FixedHeight = (leading * 5) + 6;
            }
            else
            {
                SetCellProperties(cellValue, valueAlignmentHorizontal, leading);
                // At least 16.94 * 2 = 33.88 high, taller when the value needs it.
                cellValue.MinimumHeight = leading * 2;
            }

            if (borderBottom)
            {
                BaseColor color = DocumentBorderColor;
                cellValue.Border = PdfPCell.BOTTOM_BORDER;
                cellValue.PaddingBottom = 12f;
                cellValue.BorderWidthBottom = 1;
                cellValue.BorderColorBottom = color;
            }
            #endregion

            table.AddCell(cellDescription);
            table.AddCell(cellValue);
        }

        /// <summary>
        /// Clears borders and all padding, then sets only the top padding (8 by default), so bottom
        /// padding stays 0 unless a caller sets it afterwards. SetLeading(fixed, 0) makes line
        /// spacing a fixed number of points, not tied to font size.
        /// </summary>
        private void SetCellProperties(PdfPCell cell, int horizontalAligment, float fixedLeading, float paddingTop = 8f)
        {
            cell.BorderWidth = 0f;
            cell.Border = PdfPCell.NO_BORDER;
            cell.Padding = 0f;
            cell.PaddingTop = paddingTop;
            cell.SetLeading(fixedLeading, 0);
            cell.HorizontalAlignment = horizontalAligment;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
        }

        #endregion

        #endregion
    }
}
