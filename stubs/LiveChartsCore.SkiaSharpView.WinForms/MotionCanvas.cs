// Stand-in for the WinForms view of LiveCharts (see CartesianChart.cs): the control that shows the
// served engine's CoreMotionCanvas. While the canvas has frames left to draw (animations), it
// repaints at LiveCharts.MaxFps while shown; each paint renders one frame with SkiaSharp into a bitmap.
using LiveChartsCore.Motion;
using LiveChartsCore.SkiaSharpView.Drawing;
using SkiaSharp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LiveChartsCore.SkiaSharpView.WinForms
{
    public class MotionCanvas : Control
    {
        private bool isDrawingLoopRunning;

        public MotionCanvas()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            CanvasCore.Invalidated += OnCanvasCoreInvalidated;
        }

        public CoreMotionCanvas CanvasCore { get; } = new CoreMotionCanvas();

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Width <= 0 || Height <= 0) return;
            var background = Parent?.BackColor ?? BackColor;
            var info = new SKImageInfo(Width, Height, SKColorType.Bgra8888, SKAlphaType.Premul);
            using (var bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
            {
                var data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                try
                {
                    using (var surface = SKSurface.Create(info, data.Scan0, data.Stride))
                    {
                        CanvasCore.DrawFrame(new SkiaSharpDrawingContext(CanvasCore, info, surface, surface.Canvas,
                            new SKColor(background.R, background.G, background.B, background.A), true));
                        surface.Canvas.Flush();
                    }
                }
                finally { bitmap.UnlockBits(data); }
                e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
            }
        }

        private void OnCanvasCoreInvalidated(CoreMotionCanvas canvas) => RunDrawingLoop();

        private async void RunDrawingLoop()
        {
            if (isDrawingLoopRunning) return;
            isDrawingLoopRunning = true;
            try
            {
                var frameTime = TimeSpan.FromSeconds(1 / LiveCharts.MaxFps);
                while (!CanvasCore.IsValid && !IsDisposed && IsHandleCreated && Visible)
                {
                    BeginInvoke(new Action(Invalidate));
                    await Task.Delay(frameTime);
                }
            }
            finally { isDrawingLoopRunning = false; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            RunDrawingLoop();
        }

        protected override void Dispose(bool disposing)
        {
            CanvasCore.Invalidated -= OnCanvasCoreInvalidated;
            if (disposing) CanvasCore.Dispose();
            base.Dispose(disposing);
        }
    }
}
