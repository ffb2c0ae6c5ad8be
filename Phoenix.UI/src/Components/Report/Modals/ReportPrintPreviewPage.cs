/*
 * Renders every page of the PDF at PdfPath at 96 DPI, turns each into a PNG-backed WinForms Image
 * and stacks them in the scrolling FLPPages panel, all from the constructor. The Designer's
 * Dispose frees those page images.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PDFtoImage;
using SkiaSharp;

namespace Phoenix.UI.Components.Report.Modals
{
    /// <summary>
    /// Print preview of a report PDF: its pages, one under the other, drawn by pdfium (PDFtoImage).
    /// Closing it also closes the fade form that shows it.
    /// </summary>
    public partial class ReportPrintPreviewPage : Form
    {
        private const int PAGE_DPI = 96;
        private readonly string PdfPath;

        public ReportPrintPreviewPage(string pdfPath)
        {
            InitializeComponent();
            PdfPath = pdfPath;
            LblTitle.Text = $"Visualizar impressão - {Path.GetFileName(pdfPath)}";
            BorderlessForm.SetDrag(LblTitle);
            // Must follow InitializeComponent, which creates FLPPages; a missing or unreadable
            // file throws out of the constructor.
            ShowPdfPages();
        }

        #region Methods

        private void ShowPdfPages()
        {
            foreach (SKBitmap pdfPage in Conversion.ToImages(File.ReadAllBytes(PdfPath), options: new RenderOptions(Dpi: PAGE_DPI)))
            {
                // The SKBitmap and its PNG bytes are freed once copied, but the MemoryStream stays
                // open because Image.FromStream needs its stream for the image's lifetime.
                using (pdfPage)
                using (SKData pagePng = pdfPage.Encode(SKEncodedImageFormat.Png, 100))
                {
                    FLPPages.Controls.Add(new PictureBox
                    {
                        Image = Image.FromStream(new MemoryStream(pagePng.ToArray())),
                        SizeMode = PictureBoxSizeMode.AutoSize,
                        BorderStyle = BorderStyle.FixedSingle,
                        Margin = new Padding(0, 0, 0, 16),
                    });
                }
            }
        }

        #endregion

        #region Events

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // With no Owner, only this form closes.
            Owner?.Close();
            Close();
        }

        #endregion
    }
}
