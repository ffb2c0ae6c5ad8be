/*
 * Holds an HTML item that is either a web address or inline markup, writes inline markup to a
 * temporary .html file when a link address is needed, and reshapes the markup for export to office
 * applications. The Url and Html setters keep only one of the two sources filled, delete any
 * temporary file that no longer matches, raise LinkChanged and set Modified. GetLinkAddress writes
 * the temporary file lazily and reuses it until a setter or Dispose removes it through
 * clearHtmlFile. FormatHtmlForExport parses the markup as XML, runs MergeHeaderCellsWithRowspan,
 * then stamps each table's cells with border class names built by getClassName and leftBorder. It
 * falls back to the unchanged markup when parsing fails or a table lacks rules="groups".
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Printing;

namespace Galrilin.Phoenix.Core.Objects.Common.Html
{
	/// <summary>
	/// This is the object element for HTML objects.
	/// </summary>
	[Serializable]
	[DisplayProperties]
	[AssignableAsSource]
	[DisplayableObject]
	[FriendlyName(typeof(HtmlObject), "Galrilin.Phoenix.Core.Objects.Common.Messages", "htmlobject.friendly.name")]
	public class HtmlObject : ObjectBase, IPrintable
	{
		#region ObjectImageIndex

		/// <summary>
		/// The object image index.
		/// </summary>
		[NonSerialized]
		private static int htmlObjectImageIndex = -1;

#pragma warning disable 1591 // Missing XML comment -- delegates
		/// <summary>
		/// Loaded once from the embedded image and cached in the static field, where -1 means not
		/// loaded yet.
		/// </summary>
		[ObjectImageIndex]
		public static int HtmlObjectImageIndex
		{
			get
			{
				if (htmlObjectImageIndex == -1)
				{
					htmlObjectImageIndex = ResourceUtils.GetImageFromResource(typeof(HtmlObject), "Galrilin.Phoenix.Core.Images.htmlObject.png");
				}
				return htmlObjectImageIndex;
			}
		}
#pragma warning restore 1591 // Missing XML comment -- delegates

		#endregion

		#region ObjectType
		public static string HtmlObjectType
		{
			get { return "HtmlObject"; }
		}
		#endregion

		/// <summary>
		/// Raised by the Url and Html setters whenever either value actually changes, after the
		/// other source has been cleared.
		/// </summary>
		public event EventHandler LinkChanged
		{
			add { this.linkChanged += value; }
			remove { this.linkChanged -= value; }
		}

		/// <summary>
		/// Path of the temporary file that GetLinkAddress writes from html; empty means no file has
		/// been written.
		/// </summary>
		[NonSerialized]
		private string tempHtmlFileName = string.Empty;

		/// <summary>
		/// The setters and constructors keep at most one of url and html non-empty, and
		/// GetLinkAddress prefers url.
		/// </summary>
		private string url = string.Empty;
		private string html = string.Empty;


		public HtmlObject()
		{
		}

		public HtmlObject(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Creates a HtmlObject based on the contents of a String.
		/// </summary>
		/// <param name="html"></param>
		public HtmlObject(String html)
			: this()
		{
			// Sets the field directly, so neither LinkChanged nor Modified is touched.
			this.html = html;
		}

		public HtmlObject(Guid id, string html)
			: this(id)
		{
			this.html = html;
		}


		#region IDisposable
		/// <summary>
		/// Deletes the temporary HTML file on every Dispose call, whatever the disposing flag,
		/// after the base cleanup.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			base.Dispose(disposing);
			clearHtmlFile();
		}
		#endregion

		#region Serialization

		protected HtmlObject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		#endregion

		#region Properties

		public string Url
		{
			get { return this.url; }
			set
			{
				// Null is turned into empty only after this check, so assigning null to an empty
				// Url still counts as a change: the event fires and Modified is set.
				if (value != this.url)
				{
					if (value == null)
					{
						value = string.Empty;
					}

					this.url = value;

					// A non-empty address replaces the inline markup, so html is cleared and the
					// old temp file is deleted; an empty address leaves html alone.
					if (value != string.Empty)
					{
						this.html = string.Empty;
						clearHtmlFile();
					}

					if (this.linkChanged != null)
					{
						this.linkChanged(this, EventArgs.Empty);
					}

					this.Modified = true;
				}
			}
		}

		public string Html
		{
			get { return this.html; }
			set
			{
				if (value != this.html)
				{
					if (value == null)
					{
						value = string.Empty;
					}

					this.html = value;

					// Non-empty markup clears url and deletes the old temp file, so the next
					// GetLinkAddress writes the new markup instead of reusing the file.
					if (value != string.Empty)
					{
						this.url = string.Empty;
						clearHtmlFile();
					}

					if (this.linkChanged != null)
					{
						this.linkChanged(this, EventArgs.Empty);
					}

					this.Modified = true;
				}
			}
		}

		public override int ImageIndex
		{
			get { return HtmlObjectImageIndex; }
		}

		public override string ObjectType
		{
			get { return HtmlObjectType; }
		}

		#endregion

		protected override ResourceString GetInitialObjectName()
		{
			return ResourceStringHelper.GetObjectsCommonResourceString("html.object.initial.name");
		}

		#region SerializableObject
		[NonSerialized]
		private EventHandler linkChanged;

		/// <summary>
		/// Returns url when it is set. Otherwise it writes html to a temporary .html file on the
		/// first call and returns that path on later calls until clearHtmlFile resets it. Returns
		/// an empty string when both are empty.
		/// </summary>
		public string GetLinkAddress()
		{
			string linkAddress = string.Empty;

			if (this.url != string.Empty)
			{
				linkAddress = this.url;
			}
			else
			{
				if (this.html != string.Empty)
				{
					if (this.tempHtmlFileName == string.Empty)
					{
						this.tempHtmlFileName = IOUtils.CreateTempFile(".html");

						StreamWriter writer = new StreamWriter(File.OpenWrite(this.tempHtmlFileName));
						try
						{
							writer.WriteLine(this.html);
						}
						finally
						{
							writer.Flush();
							writer.Close();
						}
					}

					linkAddress = this.tempHtmlFileName;
				}
			}

			return linkAddress;
		}

		private void clearHtmlFile()
		{
			// Only a recorded path that still exists is deleted. The name is reset after the
			// attempt even if deletion threw, so the next GetLinkAddress writes a fresh file.
			if ((this.tempHtmlFileName != string.Empty) && File.Exists(this.tempHtmlFileName))
			{
				try
				{
					IOUtils.TryDeleteFile(this.tempHtmlFileName, 5);
				}
				catch (Exception exc)
				{
					// Delete failures are logged when a logging service is registered and are
					// otherwise ignored; they never propagate.
					if (ServiceManager.IsLoggingServiceAvailable)
					{
						LoggingServiceProxy.Error((string)ResourceStringHelper.GetObjectsCommonResourceString("cant.delete.html.file", tempHtmlFileName), exc);
					}
				}
				this.tempHtmlFileName = string.Empty;
			}
		}

		public string FormatHtmlForExport()
		{
			// Word is the default target; only Excel changes the caption handling below.
			return FormatHtmlForExport(OfficeApp.Word);
		}

		public string FormatHtmlForExport(OfficeApp targetApp)
		{
			XmlDocument xmlDoc = new XmlDocument();

			string cleanHtml = html;

			// The th and caption rewrites run only when the current culture's three-letter
			// language name is ENG. The later steps look only at td elements, so th cells left in
			// place get no class or str attribute.
			if (CultureInfo.CurrentCulture.ThreeLetterISOLanguageName.ToUpper().Equals("ENG"))
			{
				cleanHtml = cleanHtml.Replace("<th ", "<td ");
				cleanHtml = cleanHtml.Replace("<th>", "<td>");
				cleanHtml = cleanHtml.Replace("</th>", "</td>");

				if (targetApp == OfficeApp.Excel)
				{
					// For Excel a caption becomes a one-cell table row, so
					// <caption>Sales</caption> turns into <tr><td>Sales</td></tr>.
					cleanHtml = cleanHtml.Replace("<caption", "<tr><td");
					cleanHtml = cleanHtml.Replace("</caption>", "</td></tr>");
				}
			}

			try
			{
				xmlDoc.LoadXml(cleanHtml);
			}
			catch
			{
				// Markup that is not well-formed XML is returned as the original html, not the
				// rewritten cleanHtml.
				return html;
			}

			MergeHeaderCellsWithRowspan(xmlDoc);

			// Expects an html element; the xmlns:x declaration binds the x prefix to the Excel
			// namespace used by the str attributes below.
			XmlElement htmlElement = (XmlElement)xmlDoc.GetElementsByTagName("html")[0];
			htmlElement.SetAttribute("xmlns:x", "urn:schemas-microsoft-com:office:excel");

			XmlNodeList allHtmlTables = xmlDoc.GetElementsByTagName("table");
			int counter = 0;
			foreach (XmlElement tableElement in allHtmlTables)
			{
				string rules = tableElement.GetAttribute("rules");
				// A single table without rules="groups" makes the whole method return the original
				// html, dropping changes already made to earlier tables. GetAttribute gives an
				// empty string when the attribute is absent.
				if (rules == null || rules != "groups")
				{
					return html;
				}

				XmlNodeList colGroups = tableElement.GetElementsByTagName("colgroup");
				XmlNodeList tableHeaders = tableElement.GetElementsByTagName("thead");
				XmlNodeList bodySections = tableElement.GetElementsByTagName("tbody");
				XmlNodeList tableFooters = tableElement.GetElementsByTagName("tfoot");

				List<int> tableColgroups = new List<int>();
				int sectionsCount = 0;

				// Holds running totals of colgroup spans, which are the column indexes where each
				// new group starts. Spans 2, 3, 1 give [2, 5, 6]. A colgroup with no span
				// attribute counts as 1.
				foreach (XmlElement colgroup in colGroups)
				{
					string spanText = colgroup.GetAttribute("span");
					// int.Parse throws on a non-numeric span, and nothing here catches it.
					sectionsCount += string.IsNullOrEmpty(spanText) ? 1 : int.Parse(spanText);
					tableColgroups.Add(sectionsCount);
				}

				foreach (XmlElement headerElement in tableHeaders)
				{
					XmlNodeList rows = headerElement.GetElementsByTagName("tr");

					for (int i = 0; i < rows.Count; i++)
					{
						XmlNodeList cols = ((XmlElement)rows[i]).GetElementsByTagName("td");

						for (int k = 0; k < cols.Count; k++)
						{
							XmlElement cell = (XmlElement)cols[k];
							// In headers, only cells whose text is numeric get the Excel str
							// attribute holding the text prefixed with an apostrophe; body cells
							// below get it unconditionally.
							if (TypeUtils.IsNumeric(cell.InnerText))
							{
								cell.SetAttribute("str", "urn:schemas-microsoft-com:office:excel", "'" + cell.InnerText);
							}
						}
					}
				}

				// j is the 1-based number of the current tbody, so j == bodySections.Count marks
				// the last one.
				int j = 1;
				foreach (XmlElement element in bodySections)
				{
					bool summaryTable = element.GetAttribute("class").Equals("summary");

					XmlNodeList rows = element.GetElementsByTagName("tr");

					for (int i = 0; i < rows.Count; i++)
					{
						XmlNodeList cols = ((XmlElement)rows[i]).GetElementsByTagName("td");

						// spanAdjustment adds colspan - 1 for each earlier cell in the row,
						// turning cell position k into a column index. With colgroup totals [2,
						// 5], a first cell of colspan 2 makes the next cell (k = 1) column 2,
						// which starts a group and so gets a left border.
						int spanAdjustment = 0;
						for (int k = 0; k < cols.Count; k++)
						{
							XmlElement cell = (XmlElement)cols[k];
							bool summaryCell = cell.GetAttribute("class").Equals("summary");

							bool topBorder = i == 0;
							bool bottomBorder = (i == rows.Count - 1);
							bool leftBorder = this.leftBorder(k + spanAdjustment, tableColgroups);
							// The right border goes only on the last cell of the row, not at group
							// ends.
							bool rightBorder = k == cols.Count - 1;

							string className = this.getClassName(topBorder, bottomBorder, leftBorder, rightBorder);
							// getClassName lets top win over bottom, so only a single-row last
							// section lacks bottom. In a multi-cell row there, the first cell gets
							// topleft, which becomes topleftbottom.
							if (bottomBorder && j == bodySections.Count && !className.Contains("bottom"))
							{
								className += "bottom";
							}

							// A summary class on the tbody or on the cell prefixes the name,
							// giving for example summarybottomright.
							if (summaryTable | summaryCell)
							{
								className = "summary" + className;
							}

							cell.SetAttribute("class", className);
							// SetAttribute replaces the cell's earlier class, so only the summary
							// marker, checked above, carries over.
							cell.SetAttribute("str", "urn:schemas-microsoft-com:office:excel", "'" + cell.InnerText);

							string colspanText = cell.GetAttribute("colspan");
							if (!string.IsNullOrEmpty(colspanText))
							{
								int colSpan = int.Parse(colspanText);
								// A colspan of 1 or none adds nothing; a non-numeric value throws
								// in int.Parse.
								if (colSpan > 1) spanAdjustment += colSpan - 1;
							}
						}
					}
					j++;
				}

				foreach (XmlElement footerElement in tableFooters)
				{
					this.addFooterBorders(footerElement);
				}

				// A br goes before every table after the first so exported tables do not touch.
				// The br is inserted into the table's own parent element.
				if (counter > 0)
				{
					XmlElement breakElement = xmlDoc.CreateElement("br");
					tableElement.ParentNode.InsertBefore(breakElement, tableElement);
				}

				counter++;
			}

			// The result is the XML serialization of the edited document, so an inserted br is
			// written as <br />.
			string formattedHtml = xmlDoc.OuterXml;

			return formattedHtml;
		}

		/// <summary>
		/// Looks at the first colgroup and the first thead in the whole document. It runs only for
		/// documents with a table named StandardPhoenixTable and at least two elements carrying
		/// rowspan. If the first header cell's colspan differs from the colgroup span and the
		/// second header cell is in the same first row, the first cell takes the span and the
		/// second cell is removed. Example: span 3 and a first cell with colspan 2 gives a first
		/// cell with colspan 3 and no second cell.
		/// </summary>
		private static void MergeHeaderCellsWithRowspan(XmlDocument doc)
		{
			// The XmlDocument is read into an XDocument only to run the XPath checks; the edits
			// are made on doc itself.
			XmlNodeReader nodeReader = new XmlNodeReader(doc);
			nodeReader.MoveToContent();
			XDocument xTreeFromReader = XDocument.Load(nodeReader);
			if (!isStandardTable(xTreeFromReader))
			{
				return;
			}
			if (((IEnumerable)xTreeFromReader.XPathEvaluate("//*[@rowspan]")).Cast<XElement>().Count() < 2)
			{
				return;
			}

			XmlElement colgroup = doc.GetElementsByTagName("colgroup")[0] as XmlElement;
			if (colgroup == null)
			{
				return;
			}

			XmlElement thead = doc.GetElementsByTagName("thead")[0] as XmlElement;
			if (thead == null)
			{
				return;
			}

			XmlNodeList tds = thead.GetElementsByTagName("td");
			if (tds.Count < 2)
			{
				return;
			}

			XmlElement firstCell = tds[0] as XmlElement;
			XmlElement secondCell = tds[1] as XmlElement;
			if ((firstCell == null) || (secondCell == null))
			{
				return;
			}

			// GetAttribute returns an empty string for a missing attribute, so a cell without
			// colspan differs from any non-empty span, and two missing values count as equal.
			if (firstCell.GetAttribute("colspan") != colgroup.GetAttribute("span"))
			{
				XmlNode firstRow = thead.GetElementsByTagName("tr")[0];
				if (secondCell.ParentNode == firstRow)
				{
					firstCell.SetAttribute("colspan", colgroup.GetAttribute("span"));
					thead.GetElementsByTagName("tr")[0].RemoveChild(secondCell);
				}
			}
		}

		/// <summary>
		/// Check if we the document have a structure that we expect.
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		private static bool isStandardTable(System.Xml.Linq.XDocument doc)
		{
			string query1 = "//table[@name=\"StandardPhoenixTable\"]";
			return ((IEnumerable)doc.XPathEvaluate(query1)).Cast<XElement>().Any();
		}


		/// <summary>
		/// Walks the td cells. The first cell has no bottom border,
		/// middle cells have neither, and the last has no top border, so the footer reads as one
		/// block. A single cell is left alone.
		/// </summary>
		private void addFooterBorders(XmlElement footerSectionElement)
		{
			XmlNodeList footerSectionCells = footerSectionElement.GetElementsByTagName("td");

			if (footerSectionCells.Count > 1)
			{
				for (int i = 0; i < footerSectionCells.Count - 1; i++)
				{
					XmlElement footerSectionCell = (XmlElement)footerSectionCells[i];
					if (i == 0)
					{
						// SetAttribute overwrites the whole style attribute of each cell.
						footerSectionCell.SetAttribute("style", "border-bottom:none");
					}
					else
					{
						footerSectionCell.SetAttribute("style", "border-bottom:none;border-top:none");
					}
				}

				XmlElement lastCell = (XmlElement)footerSectionCells[footerSectionCells.Count - 1];
				lastCell.SetAttribute("style", "border-top:none");
			}
		}

		/// <summary>
		/// Searches the raw html text between the first "&lt;style " and "&lt;/style&gt;" for "."
		/// plus the class name. It takes the text up to the next "}", finds "property:" in it and
		/// returns the text up to the following ";". Example: ".top { color:red; }" with top and
		/// color gives "red". Returns empty when any step finds nothing.
		/// </summary>
		private string getClassProperty(string className, string property)
		{
			if (string.IsNullOrEmpty(className) || string.IsNullOrEmpty(property))
			{
				return string.Empty;
			}

			string classprop = string.Empty;
			int styleBegIndex = html.IndexOf("<style ");
			int styleEndIndex = html.IndexOf("</style>");
			if (styleBegIndex >= 0 && styleEndIndex > styleBegIndex)
			{
				string stylesection = html.Substring(styleBegIndex, styleEndIndex - styleBegIndex);
				int trgIndex = stylesection.IndexOf("." + className);

				if (trgIndex > 0)
				{
					int newtrgIndex = stylesection.IndexOf("}", trgIndex);
					string trgclass = stylesection.Substring(trgIndex, newtrgIndex - trgIndex);
					int trgProp = trgclass.IndexOf(property + ":");
					if (trgProp > 0)
					{
						int trgPropEnd = trgclass.IndexOf(";", trgProp);
						int trgpropcontent = trgProp + property.Length + 1;
						classprop = trgclass.Substring(trgpropcontent, trgPropEnd - trgpropcontent);
					}
				}
			}

			return classprop;
		}

		/// <summary>
		/// Builds a name from the row position, then the column sides. Top takes precedence over
		/// bottom, and no border at all gives noborder; for example, top, left and right all true
		/// gives topleftright.
		/// </summary>
		private string getClassName(bool top, bool bottom, bool left, bool right)
		{
			if (top)
			{
				if (left && right)
				{
					return "topleftright";
				}
				else if (left)
				{
					return "topleft";
				}
				else if (right)
				{
					return "topright";
				}

				return "top";
			}
			else if (bottom)
			{
				if (left && right)
				{
					return "bottomleftright";
				}
				else if (left)
				{
					return "bottomleft";
				}
				else if (right)
				{
					return "bottomright";
				}

				return "bottom";
			}
			else
			{
				if (left && right)
				{
					return "leftright";
				}
				else if (left)
				{
					return "left";
				}
				else if (right)
				{
					return "right";
				}

				return "noborder";
			}
		}

		/// <summary>
		/// True for column 0 and for each running colgroup total, which are the columns where a
		/// group starts. With totals [2, 5], columns 0, 2 and 5 qualify.
		/// </summary>
		private bool leftBorder(int colIndex, List<int> colgroups)
		{
			if (colIndex == 0)
			{
				return true;
			}

			foreach (int c in colgroups)
			{
				if (c == colIndex)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// True for the column just before each running total, which is the last column of each
		/// group: with totals [2, 5], columns 1 and 4.
		/// </summary>
		private bool rightBorder(int colIndex, List<int> colgroups)
		{
			foreach (int c in colgroups)
			{
				if ((c - 1) == colIndex)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Print the HTML objet
		/// </summary>
		/// <param name="showDialog"></param>
		public PrintResult Print(bool showDialog)
		{
			// Stays null when no printing service is registered.
			PrintResult result = null;

			if (ServiceManager.IsPrintingServiceAvailable)
			{
				result = ServiceManager.PrintingService.PrintObject(this, showDialog);
			}
			return result;
		}

		public PrintResult Print(int pageStart, IPrintSettings settings)
		{
			PrintResult result = null;

			if (ServiceManager.IsPrintingServiceAvailable)
			{
				result = ServiceManager.PrintingService.PrintObject(this, pageStart, settings);
			}
			return result;
		}

		/// <summary>
		/// Preview the HTML Object.
		/// </summary>
		public void PrintPreview()
		{
			// Without a printing service this does nothing.
			if (ServiceManager.IsPrintingServiceAvailable)
			{
				ServiceManager.PrintingService.PrintPreviewObject(this);
			}
		}

		#endregion
	}
}
