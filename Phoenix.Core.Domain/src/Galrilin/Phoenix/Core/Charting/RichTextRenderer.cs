/*
 * A RichTextBox that measures and draws its RTF on a supplied Graphics by sending a formatting
 * message to its own window. ResizeToHeight grows the control in 10-pixel steps until the text
 * fits or stops progressing, and PaintToAnotherCanvas draws a character range into a given
 * rectangle; both go through callFormatRange, which builds the native rectangles and range
 * structure.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Win32;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// This class is designed to render itself into a graphical context.  Sometimes it'll appear off screen,
    /// but that's ok.
    /// </summary>
    public class RichTextRenderer : RichTextBox
    {
        private const double inchMultiplier = 14.4;

        /// <summary>
        /// Constructor
        /// </summary>
        public RichTextRenderer()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Determines the needed height of the RTF control to display the rtf source.
        /// </summary>
        /// <returns>returns height in pixels</returns>
        public int ResizeToHeight()
        {
            // Measures the whole text with a Graphics created for the control's own window handle
            // and disposed afterwards.
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                return ResizeToHeight(Height, 0, TextLength, g);
            }
        }


        /// <summary>
        /// oldHeight holds the character position the message returns, and height the previous one.
        /// Each pass uses flag 0 and grows the control by 10 while that position isn't TextLength;
        /// the loop ends once it reaches TextLength or repeats. E.g. lastHeight 50, TextLength 200
        /// and returns 120, 180, 200 leave Height at 70.
        /// </summary>
        public int ResizeToHeight(int lastHeight, int fromChar, int toChar, Graphics graphics)
        {
            int oldHeight = 0;
            int height = -1;
            Height = lastHeight;
            // trickery to loop
            int totalLength = TextLength;
            while (height != oldHeight && oldHeight < totalLength)
            {
                height = oldHeight;
                oldHeight = callFormatRange(0, fromChar, toChar, graphics);
                if (oldHeight != totalLength)
                {
                    Height += 10;

                    // 10 was determined by trial and error using printing as the guide
                    //  10 looked very reliable in terms of WYSIWYG printing.
                }
            }
            return Height;
        }

        /// <summary>
        /// Uses flag 1 with the caller's rectangle instead of ClientRectangle and returns the
        /// message result.
        /// </summary>
        public int PaintToAnotherCanvas(int fromChar, int toChar, Graphics graphics, RectangleF absPosition)
        {
            return callFormatRange(1, fromChar, toChar, graphics, absPosition);
        }

        private int callFormatRange(int flag, int fromChar, int toChar, Graphics graphics)
        {
            return callFormatRange(flag, fromChar, toChar, graphics, ClientRectangle);
        }

        private int callFormatRange(int flag, int fromChar, int toChar, Graphics graphics, RectangleF rectangle)
        {
            // Coordinates are multiplied by inchMultiplier and truncated, e.g. a Bottom of 100
            // becomes 1440; both rectangles get the same values.
            Win32Rectangle sizeRectangle = new Win32Rectangle
                                               {
                                                   Top = (int) (rectangle.Top*inchMultiplier),
                                                   Bottom = (int) (rectangle.Bottom*inchMultiplier),
                                                   Left = (int) (rectangle.Left*inchMultiplier),
                                                   Right = (int) (rectangle.Right*inchMultiplier)
                                               };

            Win32Rectangle pageRectangle = new Win32Rectangle
                                               {
                                                   Top = (int) (rectangle.Top*inchMultiplier),
                                                   Bottom = (int) (rectangle.Bottom*inchMultiplier),
                                                   Left = (int) (rectangle.Left*inchMultiplier),
                                                   Right = (int) (rectangle.Right*inchMultiplier)
                                               };

            // The device context must go back through ReleaseHdc before the Graphics is used
            // again, which happens after both messages.
            IntPtr hdc = graphics.GetHdc();


            Win32FormatRange range = new Win32FormatRange
                                         {
                                             CharacterRange =
                                                 {
                                                     Maximum = toChar,
                                                     Minimum = fromChar
                                                 },
                                             HDC = hdc,
                                             Target = hdc,
                                             Rect = sizeRectangle,
                                             PageRect = pageRectangle
                                         };

            // The structure is copied into unmanaged memory because the message takes a pointer;
            // the buffer is freed once both messages return.
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(range));
            Marshal.StructureToPtr(range, lParam, false);

            IntPtr wParam = new IntPtr(flag);
            int lineFormattedTo = Win32Api.SendMessage(Handle, 1081, wParam, lParam);
            Win32Api.SendMessage(Handle, 1081, wParam, IntPtr.Zero);
            Marshal.FreeHGlobal(lParam);

            graphics.ReleaseHdc(hdc);

            return lineFormattedTo;
        }
    }
}
