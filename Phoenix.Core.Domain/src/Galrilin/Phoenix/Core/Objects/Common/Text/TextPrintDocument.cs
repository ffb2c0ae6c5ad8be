using System;
using System.Drawing;
using System.Text;
using System.Drawing.Printing;

namespace Galrilin.Phoenix.Core.Objects.Common.Text
{
	/// <summary>
	/// Prints Text in pages. Lines break at Environment.NewLine or at the last space or tab before
	/// the margin, and each page gets a centred page number at the bottom.
	/// </summary>
	internal class TextPrintDocument : PrintDocument
	{
		private static readonly Font DefaultFont = new Font("Courier New", 8);
		private Font _font;
		private int _offset;
		private int _pageNumber;
		/// <summary>
		/// Both markers are negative so they can never be mistaken for a character code, which runs
		/// from 0 to 65535.
		/// </summary>
		private const int Eos = -1;
		private const int NewLine = -2;

		public TextPrintDocument()
		{
			
		}

		private string _text = string.Empty;

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public Font Font
		{
			get { return _font ?? DefaultFont; }
			set { _font = value; }
		}

		/// <summary>
		/// Resetting here lets the same instance print again, for example after a preview, starting
		/// from the first character and page 1.
		/// </summary>
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			// Start at the _beginning
			_offset = 0;
			// Start with first page
			_pageNumber = 1;

			base.OnBeginPrint(e);
		}

		/// <summary>
		/// Only the full Environment.NewLine sequence counts. On Windows a lone '\n' is printed as
		/// an ordinary character.
		/// </summary>
		private bool NextCharIsNewLine()
		{
			// Test for new line...
			var newLine = Environment.NewLine;
			var n = newLine.Length;
			// Do we have n characters left?
			if (_text.Length - _offset < n) return (false);
			// Do those next n characters match the new line characters?
			var i = 0;
			while (i < n)
			{
				if (_text[_offset + i] != newLine[i]) return (false);
				++i;
			}
			// Yes, next character(s) are the new line character(s) we're looking for
			return (true);
		}

		private int NextChar()
		{			
			// Check for end of string
			if (_text == null || _offset >= _text.Length) return (Eos);

			// Check for new line
			if (NextCharIsNewLine())
			{
				_offset += Environment.NewLine.Length;
				return (NewLine);
			}

			// Nope, regular character, so just return it
			return (_text[_offset++]);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);

			// Document units are 1/300 inch and MarginBounds is in 1/100 inch, so the factor of 3
			// converts them: a 650 margin width becomes 1950 units.
			var pageWidth = e.MarginBounds.Width*3f;
			var pageHeight = e.MarginBounds.Height*3f;
			var lineWidth = 0f;
			var pageY = 0f;

			var xpos = e.MarginBounds.Left*3f;
			var ypos = e.MarginBounds.Top*3f;
			var rectX = xpos;
			var rectY = ypos;

			// Create the string to print on a line, and the string format needed to
			// correctly measure and format single lines of text.
			var sb = new StringBuilder(256);
			var sf = new StringFormat(StringFormat.GenericTypographic) {FormatFlags = StringFormatFlags.DisplayFormatControl};
			// A tab stop of 300 units is one inch.
			sf.SetTabStops(0f, new []{300f});

			RectangleF rc;
			var g = e.Graphics;
			g.PageUnit = GraphicsUnit.Document;

			// Calculate the height of a single line
			SizeF ss = g.MeasureString("X", Font, 1, sf);
			float lineHeight = ss.Height;

			// Room is needed for one text line plus three lines kept for the footer. Otherwise
			// nothing prints and printing ends.
			if (lineHeight + (lineHeight*3f) > pageHeight)
			{
				g.Dispose();
				e.HasMorePages = false;
				return;
			}
			pageHeight -= lineHeight*3f;

			var lastSpaceIndex = -1;
			var nextChar = -1;

			while (true)
			{
				nextChar = NextChar();

				// Check to see if we can break the line here
				if (nextChar != NewLine && nextChar != Eos)
				{
					var c = Convert.ToChar(nextChar);
					sb.Append(c);

					// Whitespace is never measured, so a line never overflows on a space. It only
					// records the latest break point.
					if (c == ' ' || c == '\t')
					{
						lastSpaceIndex = sb.Length - 1;
						continue;
					}
				}

				// Get the width of the line if we have any characters to measure
				if (sb.Length > 0)
				{
					ss = g.MeasureString(sb.ToString(), Font, Int32.MaxValue, StringFormat.GenericTypographic);
					lineWidth = ss.Width;
				}

				// We have to wrap this line if:
				// (1) We've hit the end of the string
				// (2) The line width is wider than the page width
				// (3) The line includes a new line character
				if (nextChar == Eos || lineWidth > pageWidth || nextChar == NewLine)
				{
					// Did we exceed our width here?  If so, then back off
					// to the last white space so that we can print the
					// rest of the text on the next line
					if (lineWidth > pageWidth)
					{
						// Did we find a place to break this line?
						if (lastSpaceIndex != -1)
						{
							// Back offset up to new up to new _offset.
							// Add one to skip the white space at the end.
							_offset -= sb.Length - lastSpaceIndex - 1;
							sb.Length = lastSpaceIndex + 1;
						}
						else
						{
							// We weren't able to break the line.  This really
							// only happens when we have a line with no whitespace
							// in it.
							--sb.Length;
							// With no whitespace, only the overflowing character goes back, so a
							// long word splits mid-word.
							--_offset;
						}
					}

					// Print the current line
					if (sb.Length > 0)
					{
						rc = new RectangleF(rectX, rectY, pageWidth, lineHeight);
						sf.Alignment = StringAlignment.Near;
						g.DrawString(sb.ToString(), Font, Brushes.Black, rc, sf);
					}

					// Move ypos to the next line
					rectY += lineHeight;
					pageY += lineHeight;

					// Reset the stringbuilder and line width
					sb.Length = 0;
					lineWidth = 0;
					lastSpaceIndex = -1;
				}

				// Did we reach the bottom of the page?
				if (pageY > ( pageHeight - lineHeight ) || nextChar == Eos)break;
			}

			//Draw footer
			xpos = e.MarginBounds.Left*3f;
			// The footer sits two line heights below the text area, inside the three lines
			// reserved above.
			rectY = ypos + pageHeight + (lineHeight*2);
			rectX = xpos;
			rc = new RectangleF(rectX, rectY, pageWidth, lineHeight);
			sf.Alignment = StringAlignment.Center;
			g.DrawString(_pageNumber.ToString(), Font, Brushes.Black, rc, sf);
			g.Dispose();

			// Increment the page number
			++_pageNumber;

			// Are we done with the text yet (i.e., we hit the Eos)?
			e.HasMorePages = (nextChar != Eos);
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
		}
	}
}
