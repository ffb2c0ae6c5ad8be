/*
 * Holds the settings for reading and writing delimited text files and guesses them from a file's
 * first lines. AsciiFileProperties owns three AsciiFileSectionProperties for body, header and
 * units; header and unit sections return the body's values until one of their setters copies the
 * body values and cuts the link. Most setters raise DataChanged only on a real change, and section
 * setters report through the owner's FireDataChanged. AsciiFileLoadProperties.FromFile opens the
 * file up to four times to pick the delimiter, whether there is a header line, the header's
 * delimiter and its leading '#' marker. After deserialization the sections' owner links are
 * restored, since they are not serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.IO;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Import settings: on top of the shared format it adds the row window, per-column import
	/// information, ignored columns, encoding and type-mismatch handling.
	/// </summary>
	[Serializable]
	public class AsciiFileLoadProperties : AsciiFileProperties
	{
		#region "Constructors"
		public AsciiFileLoadProperties()
		{
		}

		public AsciiFileLoadProperties(char delimiter)
			: base(delimiter)
		{
		}

		public AsciiFileLoadProperties(string fileName, char delimiter)
			: base(fileName, delimiter)
		{
		}

		public AsciiFileLoadProperties(Stream asciiFileStream, char delimiter)
			: base(asciiFileStream, delimiter)
		{
		}

		protected AsciiFileLoadProperties(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Builds settings by sniffing the file: the body delimiter from the first five lines,
		/// then, if the first line looks like a header, that line's own delimiter and its leading
		/// '#' marker. A failed delimiter guess falls back to a space, but the header checks open
		/// the file without catching, so a missing file throws here.
		/// </summary>
		public static AsciiFileLoadProperties FromFile(string fileName)
		{
			char delimiter = determineFileDelimiter(fileName);
			AsciiFileLoadProperties loadProperties = new AsciiFileLoadProperties(fileName, delimiter);

			loadProperties.HasHeaderLine = determineContainsHeader(fileName);

			if (loadProperties.HasHeaderLine)
			{
				// The header section keeps inheriting the body values unless its first line
				// suggests another delimiter; assigning one copies the body settings into the
				// header first.
				char headerDelimiter = determineHeaderDelimiter(fileName);
				if (headerDelimiter != loadProperties.Delimiter)
				{
					loadProperties.HeaderSection.Delimiter = headerDelimiter;
				}

				// A non-empty marker such as "#" also ends the header's inheritance; an empty one
				// matches the default inherited value and changes nothing.
				loadProperties.HeaderSection.LineIdentifier = determineHeaderIdentifier(fileName);
			}

			return loadProperties;
		}

		#endregion

		#region "Properties"

		public bool ValidateColumnNames { get; set; } = true;

		private int[] columnsToIgnore = new int[0];
		/// <summary>
		/// Holds the array the getter last built, so the getter can tell a computed value from one
		/// a caller set. It is not serialized, so after deserialization a stored non-empty array is
		/// treated as caller-set.
		/// </summary>
		[NonSerialized]
		private int[] computedColumnsToIgnore;
		public int[] ColumnsToIgnore
		{
			get
			{
				// An empty or previously computed array is rebuilt from the column import
				// information on every read. A value assigned through the setter
				// is kept only while it is non-empty.
				if ((columnsToIgnore.Length == 0 || columnsToIgnore == computedColumnsToIgnore) && ColumnImportInfo.Count > 0)
				{
					// Example: entries [A ignored, position -1], [B], [C ignored, position 5] give
					// [0, 5].
					columnsToIgnore = getIgnoredColumns();
					computedColumnsToIgnore = columnsToIgnore;
				}

				return columnsToIgnore;
			}
			set
			{
				// Compared by reference, so a new array with the same contents still raises
				// DataChanged. Null is stored as an empty array, which lets the getter compute the
				// list again.
				if (columnsToIgnore != value)
				{
					columnsToIgnore = value ?? new int[0];
					FireDataChanged();
				}
			}
		}

		private int[] getIgnoredColumns()
		{
			return ColumnImportInfo
				.Where(columnImportInformation => columnImportInformation.IgnoreOnImport)
				.Select(getColumnIndex)
				.ToArray();
		}

		/// <summary>
		/// A ColumnPosition of -1 falls back to the entry's place in ColumnImportInfo; List.IndexOf
		/// returns the first equal entry.
		/// </summary>
		private int getColumnIndex(ColumnImportInformation columnImportInformation)
		{
			if (columnImportInformation.ColumnPosition != -1)
			{
				return columnImportInformation.ColumnPosition;
			}
			return ColumnImportInfo.IndexOf(columnImportInformation);
		}

		private bool ignoreHeaderLine = false;
		public bool IgnoreHeaderLine
		{
			get { return this.ignoreHeaderLine; }
			set
			{
				if (ignoreHeaderLine != value)
				{
					this.ignoreHeaderLine = value;
					FireDataChanged();
				}
			}
		}

		private bool ignoreUnitsLine = false;
		public bool IgnoreUnitsLine
		{
			get { return this.ignoreUnitsLine; }
			set
			{
				if (ignoreUnitsLine != value)
				{
					this.ignoreUnitsLine = value;
					FireDataChanged();
				}
			}
		}

		private bool unitsInHeader;
		public bool UnitsInHeader
		{
			get { return this.unitsInHeader; }
			set
			{
				if (unitsInHeader != value)
				{
					this.unitsInHeader = value;
					FireDataChanged();
				}
			}
		}

		private int numberOfRowsToImport = int.MaxValue;
		public int NumberOfRowsToImport
		{
			get { return this.numberOfRowsToImport; }
			set
			{
				if (numberOfRowsToImport != value)
				{
					numberOfRowsToImport = value;
					FireDataChanged();
				}
			}
		}

		private int startRowNumber = 0;
		public int StartRowNumber
		{
			get { return this.startRowNumber; }
			set
			{
				if (startRowNumber != value)
				{
					this.startRowNumber = value;
					FireDataChanged();
				}
			}
		}

		/// <summary>
		/// Exposed as a mutable list through ColumnImportInfo; adding or removing entries raises no
		/// DataChanged.
		/// </summary>
		private readonly List<ColumnImportInformation> columnImportInfo = new List<ColumnImportInformation>();

		private bool truncateEmptyData = true;
		public bool TruncateEmptyData
		{
			get { return this.truncateEmptyData; }
			set
			{
				if (truncateEmptyData != value)
				{
					this.truncateEmptyData = value;
					FireDataChanged();
				}
			}
		}

		private Encoding fileEncoding = null;
		public Encoding FileEncoding
		{
			get { return this.fileEncoding; }
			set
			{
				// The static object.Equals handles null on either side, so switching between no
				// encoding and an encoding is detected.
				if (!Equals(fileEncoding, value))
				{
					this.fileEncoding = value;
					FireDataChanged();
				}
			}
		}

		public IList<ColumnImportInformation> ColumnImportInfo
		{
			get { return columnImportInfo; }
		}

		/// <summary>
		/// Unlike the other settings, changing this raises no DataChanged.
		/// </summary>
		private bool rejectImportOnTypeMismatch;
		public bool RejectImportOnTypeMismatch
		{
			get { return rejectImportOnTypeMismatch;
		}
			set { rejectImportOnTypeMismatch = value; }
		}
		#endregion

		

		#region "Public Functions"
		public static char DetermineDelimiter(string fileName)
		{
			return determineFileDelimiter(fileName);
		}
		#endregion

		#region "Private Functions"
		private static char determineFileDelimiter(string fileName)
		{
			return determineDelimiter(fileName, 0, 5); //the 5 is mostly a guess, but works a lot better than looking at the
																									//the entire file (memory as well as missing potetialy erroneous lines)
		}
		private static char determineHeaderDelimiter(string fileName)
		{
			return determineDelimiter(fileName, 0, 1);
		}

		/// <summary>
		/// Reads up to lineCount - startLineIndex lines from the start of the file and counts
		/// spaces, commas, tabs and semicolons. Ties go to semicolon, then comma, then tab; space
		/// wins only when it outnumbers all three. Example: "a, b, c" has two spaces and two
		/// commas, so ',' is returned. With no lines all counts are zero and ';' is returned, while
		/// any exception yields the initial space.
		/// </summary>
		private static char determineDelimiter(string fileName, int startLineIndex, int lineCount)
		{
			char retVal = ' ';
			try
			{
				StreamReader sr = new StreamReader(fileName);
				try
				{
					List<string> lines = new List<string>();
					for (int lineIndex = startLineIndex; lineIndex < lineCount; lineIndex++)
					{
						string line = sr.ReadLine();
						if (line == null)
						{
							break;
						}
						lines.Add(line);
					}

					int spaceCount = 0;
					int commaCount = 0;
					int tabCount = 0;
					int semicolonCount = 0;

					foreach (var line in lines)
					{
						for (int charIndex = 0; charIndex < line.Length; charIndex++)
						{
							char lineChar = line[charIndex];
							switch (lineChar)
							{
								case ' ':
									spaceCount++;
									break;
								case ',':
									commaCount++;
									break;
								case '\t':
									tabCount++;
									break;
								case ';':
									semicolonCount++;
									break;
							}
						}
					}

					if (semicolonCount >= spaceCount && semicolonCount >= commaCount && semicolonCount >= tabCount)
					{
						retVal = ';';
					}
					else if (commaCount >= spaceCount && commaCount >= semicolonCount && commaCount >= tabCount)
					{
						retVal = ',';
					}
					else if (tabCount >= spaceCount && tabCount >= semicolonCount && tabCount >= commaCount)
					{
						retVal = '\t';
					}
				}
				finally
				{
					sr.Close();
				}
			}
			catch (Exception)
			{ }
			return retVal;
		}

		/// <summary>
		/// Treats the first line as a header when characters other than digits, '.' and '-'
		/// outnumber them. Delimiters count as non-numeric: "1.5;2.0" has six numeric characters
		/// and one other, so it is data, while "1, 2, 3" has three numeric and four others and is
		/// taken as a header. A missing or empty first line gives false.
		/// </summary>
		private static bool determineContainsHeader(string fileName)
		{
			bool retVal = false;
			StreamReader sr = new StreamReader(fileName);
			try
			{
				string line = sr.ReadLine();
				if (line != null)
				{
					int nonNumbers = 0;
					int numbers = 0;
					foreach (char character in line)
					{
						if (char.IsDigit(character) || character == '.' || character == '-')
						{
							numbers = numbers + 1;
						}
						else
						{
							if (!(character == '\r' || character == '\n'))
							{
								nonNumbers = nonNumbers + 1;
							}
						}
					}

					retVal = nonNumbers > 0 && nonNumbers > numbers;
				}
			}
			finally
			{
				sr.Close();
			}
			return retVal;
		}

		/// <summary>
		/// Collects the run of '#' characters at the start of the first line, skipping whitespace
		/// before the first one and stopping at whitespace after it or at any other character.
		/// Examples: "  ## Name" gives "##", "# # x" gives "#", and "Name" gives an empty string.
		/// </summary>
		private static string determineHeaderIdentifier(string fileName)
		{
			string retVal = string.Empty;
			StreamReader sr = new StreamReader(fileName);
			try
			{
				string line = sr.ReadLine();
				if (line != null)
				{
					foreach (char character in line)
					{
						if (character == '#')
						{
							retVal = retVal + character.ToString();
						}
						else if (char.IsWhiteSpace(character))
						{
							if (char.IsWhiteSpace(character) && retVal != string.Empty)
							{
								break;
							}
						}
						else
						{
							break;
						}
					}
				}
			}
			finally
			{
				sr.Close();
			}
			return retVal;
		}

		#endregion
	}

	/// <summary>
	/// Format settings shared by import and export. The body section holds the main delimiter and
	/// layout, and header and unit sections are created inheriting from it.
	/// </summary>
	[Serializable]
	public abstract class AsciiFileProperties : SerializableObject
	{
		#region "Constructors"
		public AsciiFileProperties()
		{
			initialize();
		}

		public AsciiFileProperties(char delimiter)
		{
			initialize(delimiter);
		}

		public AsciiFileProperties(string fileName, char delimiter)
		{
			this.fileName = fileName;
			initialize(delimiter);
		}

		/// <summary>
		/// A FileStream also supplies its path as FileName; other streams leave FileName empty.
		/// </summary>
		public AsciiFileProperties(Stream asciiFileStream, char delimiter)
		{
			this.asciiFileStream = asciiFileStream;
			if (asciiFileStream is FileStream)
			{
				this.fileName = (asciiFileStream as FileStream).Name;
			}
			initialize(delimiter);
		}

		protected AsciiFileProperties(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		private void initialize()
		{
			bodySection = new AsciiFileSectionProperties(this, true);
			headerSection = new AsciiFileSectionProperties(this, false);
			unitSection = new AsciiFileSectionProperties(this, false);
		}

		private void initialize(char delimiter)
		{
			this.initialize();
			this.bodySection.Delimiter = delimiter;
		}
		#endregion

		#region "Properties"
		private AsciiFileSectionProperties headerSection;
		public AsciiFileSectionProperties HeaderSection
		{
			get { return headerSection; }           
		}

		private AsciiFileSectionProperties unitSection;
		public AsciiFileSectionProperties UnitSection
		{
			get { return unitSection; }            
		}

		private AsciiFileSectionProperties bodySection;
		public AsciiFileSectionProperties BodySection
		{
			get { return bodySection; }          
		}

		private string fileName = string.Empty;
		/// <summary>
		/// FileName and AsciiFileStream exclude each other: any file name other than the empty
		/// string drops the stream, and any non-null stream clears the file name. Clearing one
		/// leaves the other as it is.
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }
			set
			{
				if (fileName != value)
				{
					this.fileName = value;
					if (fileName != string.Empty)
					{
						this.asciiFileStream = null;
					}

					FireDataChanged();
				}
			}
		}

		/// <summary>
		/// The stream is not serialized, so a deserialized instance has no stream.
		/// </summary>
		[NonSerialized]
		private Stream asciiFileStream;
		public Stream AsciiFileStream
		{
			get { return this.asciiFileStream; }
			set
			{
				if (asciiFileStream != value)
				{
					this.asciiFileStream = value;
					if (asciiFileStream != null)
					{
						this.fileName = string.Empty;
					}

					FireDataChanged();
				}
			}
		}

		private bool hasHeaderLine = true;
		public bool HasHeaderLine
		{
			get { return this.hasHeaderLine; }
			set
			{
				if (hasHeaderLine != value)
				{
					this.hasHeaderLine = value;
					FireDataChanged();
				}
			}
		}

		private bool hasUnitLine;
		public bool HasUnitLine
		{
			get { return this.hasUnitLine; }
			set
			{
				if (hasUnitLine != value)
				{
					this.hasUnitLine = value;
					FireDataChanged();
				}
			}
		}

		private bool hasUnitsinHeader;
		public bool HasUnitsinHeader
		{
			get { return this.hasUnitsinHeader; }
			set
			{
				if (hasUnitsinHeader != value)
				{
					this.hasUnitsinHeader = value;
					FireDataChanged();
				}
			}
		}

		private bool replaceLineFeedBySpaces = false;
		public bool ReplaceLineFeedBySpaces
		{
			get { return replaceLineFeedBySpaces; }
			set
			{
				if (replaceLineFeedBySpaces != value)
				{
					replaceLineFeedBySpaces = value;
					FireDataChanged();
				}
			}
		}

		private string missingValuePlaceholder = string.Empty;
		public string MissingValuePlaceholder
		{
			get { return this.missingValuePlaceholder; }
			set
			{
				if (missingValuePlaceholder != value)
				{
					missingValuePlaceholder = value;
					FireDataChanged();
				}
			}
		}
		/// <summary>
		/// Subscribers are not serialized and must attach again after deserialization.
		/// </summary>
		[NonSerialized]
		private EventHandler dataChanged;
		public event EventHandler DataChanged
		{
			add
			{
				dataChanged += value;
			}
			remove
			{
				dataChanged -= value;
			}
		}

		public AsciiFileSectionFormat SectionFormat
		{
			get { return bodySection.SectionFormat; }
			set { bodySection.SectionFormat = value; }
		}

		/// <summary>
		/// The body section setter already raises DataChanged through its owner, so a real change
		/// here raises it twice.
		/// </summary>
		public char Delimiter
		{
			get { return bodySection.Delimiter; }
			set
			{
				if (bodySection.Delimiter != value)
				{
					bodySection.Delimiter = value;
					FireDataChanged();
				}
			}
		}

		private bool whitespaceAsDelimiter;
		public bool WhitespaceAsDelimiter
		{
			get { return this.whitespaceAsDelimiter; }
			set
			{
				if (whitespaceAsDelimiter != value)
				{
					this.whitespaceAsDelimiter = value;
					FireDataChanged();
				}
			}
		}

		/// <summary>
		/// The body is set first, so a header still inheriting already sees the new value and stays
		/// inheriting; only a header with its own settings stores it. The unit section is not
		/// touched.
		/// </summary>
		public bool IgnoreLeadingDelimiters
		{
			get { return bodySection.IgnoreLeadingDelimiters; }
			set
			{
				bodySection.IgnoreLeadingDelimiters = value;
				headerSection.IgnoreLeadingDelimiters = value;
			}
		}

		/// <summary>
		/// Same order and effect as IgnoreLeadingDelimiters.
		/// </summary>
		public MultipleDelimiterPolicy MultipleDelimiterPolicy
		{
			get { return bodySection.MultipleDelimiterPolicy; }
			set
			{
				bodySection.MultipleDelimiterPolicy = value;
				headerSection.MultipleDelimiterPolicy = value;
			}
		}

		public string LineIdentifier
		{
			get { return bodySection.LineIdentifier; }
			set { bodySection.LineIdentifier = value; }
		}

		public int FixedWidth
		{
			get { return bodySection.FixedWidth; }
			set { bodySection.FixedWidth = value; }
		}

		#endregion

		/// <summary>
		/// Section owner links are not serialized. They are restored here because inherited
		/// getters, revokeInheritance and change reporting all go through the owner.
		/// </summary>
		public override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);
			if (bodySection != null)
			{
				bodySection.Owner = this;
			}
			if (unitSection != null)
			{
				unitSection.Owner = this;
			}
			if (headerSection != null)
			{
				headerSection.Owner = this;
			}
		}

		List<string> missingValues = new List<string>();
		public List<string> MissingValues
		{
			get { return missingValues; }
		}

		#region "Public Functions"

		internal AsciiFileSectionProperties GetBodySection()
		{
			return this.bodySection;
		}

		#endregion

		#region "Protected Functions"

		/// <summary>
		/// Protected internal so that section objects can report their changes through the owner's
		/// event.
		/// </summary>
		protected internal void FireDataChanged()
		{
			if (dataChanged != null)
			{
				dataChanged(this, EventArgs.Empty);
			}
		}

		#endregion

	}

	/// <summary>
	/// Export settings: which columns to write, whether to use formatted values, an optional row
	/// range, and escaping of delimiters inside quoted data.
	/// </summary>
	public class AsciiFileSaveProperties : AsciiFileProperties
	{
		#region "Constructors"
		public AsciiFileSaveProperties()
		{
		}

		public AsciiFileSaveProperties(char delimiter)
			: base(delimiter)
		{
		}

		public AsciiFileSaveProperties(string fileName, char delimiter)
			: base(fileName, delimiter)
		{
		}

		public AsciiFileSaveProperties(Stream asciiFileStream, char delimiter)
			: base(asciiFileStream, delimiter)
		{
		}
		#endregion

		#region "Properties"

		private int[] columnsToInclude = new int[0];
		/// <summary>
		/// Compared by reference; null is stored as an empty array.
		/// </summary>
		public int[] ColumnsToInclude
		{
			get { return columnsToInclude; }
			set
			{
				if (columnsToInclude != value)
				{
					if (value == null)
					{
						columnsToInclude = new int[0];
					}
					else
					{
						columnsToInclude = value;
					}
					FireDataChanged();
				}
			}
		}

		private bool useFormattedData = false;
		public bool UseFormattedData
		{
			get { return this.useFormattedData; }
			set
			{
				if (useFormattedData != value)
				{
					useFormattedData = value;
					FireDataChanged();
				}
			}
		}

		private int? startRow = null;
		/// <summary>
		/// StartRow, LastRow, EscapeDelimitersInQuotedData and DelimiterEscapeChar are set without
		/// raising DataChanged.
		/// </summary>
		public int? StartRow
		{
			get { return this.startRow; }
			set
			{
				this.startRow = value;
			}
		}
		private int? lastRow = null;
		public int? LastRow
		{
			get { return this.lastRow; }
			set
			{
				this.lastRow = value;
			}
		}

		private bool escapeDelimitersInQuotedData;
		public bool EscapeDelimitersInQuotedData
		{
			get { return this.escapeDelimitersInQuotedData; }
			set
			{
				this.escapeDelimitersInQuotedData = value;
			}
		}

		private char delimiterEscapeChar = '\\';
		public char DelimiterEscapeChar
		{
			get { return this.delimiterEscapeChar; }
			set { this.delimiterEscapeChar = value; }
		}
		#endregion
	}

	/// <summary>
	/// Layout settings for one part of the file. A non-body section reads every value from its
	/// owner's body section while it inherits. The first setter call with a different value copies
	/// all body values into its own fields, ends inheritance and then applies the new value.
	/// </summary>
	[Serializable]
	public class AsciiFileSectionProperties : SerializableObject
	{
		#region "Constructors"
		internal AsciiFileSectionProperties(AsciiFileProperties owner, bool isBodySection)
		{
			this.owner = owner;
			this.isBodySection = isBodySection;
		}

		protected AsciiFileSectionProperties(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion

		#region "Properties"
		/// <summary>
		/// Fixed at construction; the body section never inherits, whatever inheritFromBody holds.
		/// </summary>
		private bool isBodySection;
		private AsciiFileSectionFormat sectionFormat;
		public AsciiFileSectionFormat SectionFormat
		{
			get
			{
				if (this.inheritFromBody && !isBodySection)
				{
					return this.owner.GetBodySection().SectionFormat;
				}

				return this.sectionFormat;
			}
			set
			{
				// Compared against the effective, possibly inherited value, so assigning the value
				// already inherited leaves inheritance in place.
				if (SectionFormat != value)
				{
					revokeInheritance();
					this.sectionFormat = value;
					fireDataChanged();
				}
			}
		}

		private char delimiter = ' ';
		public char Delimiter
		{
			get
			{
				if (this.inheritFromBody && !isBodySection)
				{
					return this.owner.GetBodySection().Delimiter;
				}
				return this.delimiter;
			}
			set
			{
				// Example: a header inheriting ',' from the body that is given ';' first copies
				// the body's format, ',', leading-delimiter flag, policy, identifier and width,
				// then replaces the delimiter with ';'.
				if (Delimiter != value)
				{
					revokeInheritance();
					this.delimiter = value;
					fireDataChanged();
				}
			}
		}

		private bool ignoreLeadingDelimiters = true;
		public bool IgnoreLeadingDelimiters
		{
			get
			{
				if (this.inheritFromBody && !isBodySection)
				{
					return this.owner.GetBodySection().IgnoreLeadingDelimiters;
				}
				return ignoreLeadingDelimiters;
			}
			set
			{
				if (IgnoreLeadingDelimiters != value)
				{
					revokeInheritance();
					this.ignoreLeadingDelimiters = value;
					fireDataChanged();
				}
			}
		}

		private MultipleDelimiterPolicy multipleDelimiterPolicy;
		public MultipleDelimiterPolicy MultipleDelimiterPolicy
		{
			get
			{
				if (this.inheritFromBody && !isBodySection)
				{
					return this.owner.GetBodySection().MultipleDelimiterPolicy;
				}
				return this.multipleDelimiterPolicy;
			}
			set
			{
				if (this.MultipleDelimiterPolicy != value)
				{
					revokeInheritance();
					this.multipleDelimiterPolicy = value;
					fireDataChanged();
				}
			}
		}

		private string lineIdentifier = string.Empty;
		public string LineIdentifier
		{
			get
			{
				if (this.inheritFromBody && !isBodySection)
				{
					return this.owner.GetBodySection().LineIdentifier;
				}
				return this.lineIdentifier;
			}
			set
			{
				if (LineIdentifier != value)
				{
					revokeInheritance();
					this.lineIdentifier = value;
					fireDataChanged();
				}
			}
		}

		private int fixedWidth;
		public int FixedWidth
		{
			get
			{
				if (this.inheritFromBody && !isBodySection)
				{
					return this.owner.GetBodySection().FixedWidth;
				}
				return this.fixedWidth;
			}
			set
			{
				if (FixedWidth != value)
				{
					revokeInheritance();
					this.fixedWidth = value;
					fireDataChanged();
				}
			}
		}

		private bool inheritFromBody = true;
		public bool InheritFromBody
		{
			get
			{
				if (isBodySection)
				{
					return true;
				}
				return this.inheritFromBody;
			}
			// Setting true again makes the section read body values once more, hiding but keeping
			// its own fields. Setting false directly copies nothing, so the section then shows
			// whatever its own fields hold, which are the defaults if it never stored values. On
			// the body section the field changes, but the getter and all inheritance checks ignore
			// it.
			set
			{
				if (this.inheritFromBody != value)
				{
					this.inheritFromBody = value;
					fireDataChanged();
				}
			}
		}

		[NonSerialized]
		private AsciiFileProperties owner;
		internal AsciiFileProperties Owner
		{
			get { return owner; }
			set
			{
				if (value != this.owner)
				{
					this.owner = value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Owner can be null after deserialization until OnDeserialization runs; changes are then
		/// not reported.
		/// </summary>
		private void fireDataChanged()
		{
			if (owner != null)
			{
				owner.FireDataChanged();
			}
		}

		private void revokeInheritance()
		{
			// inheritFromBody is cleared first, but the copies read the body section directly
			// rather than this section's getters, so the order does not affect the copied values.
			if (!isBodySection && this.inheritFromBody)
			{
				this.inheritFromBody = false;
				this.sectionFormat = this.owner.GetBodySection().SectionFormat;
				this.delimiter = this.owner.GetBodySection().Delimiter;
				this.ignoreLeadingDelimiters = this.owner.GetBodySection().IgnoreLeadingDelimiters;
				this.multipleDelimiterPolicy = this.owner.GetBodySection().MultipleDelimiterPolicy;
				this.lineIdentifier = this.owner.GetBodySection().LineIdentifier;
				this.fixedWidth = this.owner.GetBodySection().FixedWidth;
			}
		}
	}
}
