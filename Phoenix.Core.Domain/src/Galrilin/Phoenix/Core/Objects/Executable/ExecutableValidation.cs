using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects.Containers;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Contains all the shorcut rules for files that are result outputs.  Can easily be expanded
	/// to allow other crunchers to add to this.  
	/// </summary>
	[Serializable]
	public class ResultOutputShortcutRules : SerializableObject
	{
		/// <summary>
		/// These three older lists exist only for deserializing older data; they are folded into
		/// resultOutputFileRules and then set to null.
		/// </summary>
		private List<string> shortcutFilePatterns;
		private List<string> importFilePatterns;
		private List<string> binaryFilePatterns;

		private List<ResultOutputFileRule> resultOutputFileRules;
		/// <summary>
		/// Converts KB to bytes; for example, with MaxFileSizeInKB of 10, a file over 10240 bytes
		/// is too big.
		/// </summary>
		public static readonly int FileSizeConversion = 1024;

		[field: NonSerialized] private event EventHandler rulesChanged;

		/// <summary>
		/// long.MaxValue turns the size check off completely.
		/// </summary>
		private long maxFileSizeInKB = long.MaxValue;

		/// <summary>
		/// Constructor
		/// </summary>
		public ResultOutputShortcutRules()
		{
			initializeLists();
		}

		protected ResultOutputShortcutRules(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The rules list has to exist before the older lists are converted into it.
			initializeLists();
			convertDeprecatedListsToNewList();
		}

		private void convertDeprecatedListsToNewList()
		{
			if (this.importFilePatterns != null)
			{
				foreach (string pattern in this.importFilePatterns)
				{
					// A pattern that already has a rule, compared ignoring case, keeps its
					// existing rule, so earlier lists take precedence over later ones.
					if (!this.ContainsFilePattern(pattern))
					{
						this.resultOutputFileRules.Add(new ResultOutputFileRule(pattern, ResultOutputFileFormatType.Import));
					}
				}
				this.importFilePatterns = null;
			}
			if (this.shortcutFilePatterns != null)
			{
				foreach (string pattern in this.shortcutFilePatterns)
				{
					if (!this.ContainsFilePattern(pattern))
					{
						ResultOutputFileRule rule = new ResultOutputFileRule(pattern, ResultOutputFileFormatType.ImportAsShortcut);
						rule.HasHeaderRow = false;
						rule.HasUnitsRow = false;
						this.resultOutputFileRules.Add(rule);
					}
				}
				this.shortcutFilePatterns = null;
			}
			if (this.binaryFilePatterns != null)
			{
				foreach (string pattern in this.binaryFilePatterns)
				{
					if (!this.ContainsFilePattern(pattern))
					{
						ResultOutputFileRule rule = new ResultOutputFileRule(pattern, ResultOutputFileFormatType.ImportAsBinary);
						rule.HasHeaderRow = false;
						rule.HasUnitsRow = false;
						this.resultOutputFileRules.Add(rule);
					}
				}
				this.binaryFilePatterns = null;
			}
		}

		/// <summary>
		/// Determines if this collection of patterns contains a pattern.
		/// </summary>
		/// <param name="filePattern"></param>
		/// <returns></returns>
		public bool ContainsFilePattern(string filePattern)
		{
			return this.getRuleForFilePattern(filePattern) != null;
		}

		/// <summary>
		/// This event is fired whenever the rules are changed.
		/// </summary>
		public event EventHandler RulesChanged
		{
			add
			{
				this.rulesChanged += value;
			}
			remove
			{
				this.rulesChanged -= value;
			}
		}

		/// <summary>
		/// Used to raise the RulesChanged event.
		/// </summary>
		protected void OnRulesChanged()
		{
			EventHandler handler = this.rulesChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// The max file size that is allowed for importing as a shortcut.  All other rules still apply.
		/// </summary>
		public long MaxFileSizeInKB
		{
			get { return this.maxFileSizeInKB; }
			set
			{
				if (this.maxFileSizeInKB != value)
				{
					// Negative values are clamped to 0, which makes every non-empty file too big
					// for a shortcut.
					this.maxFileSizeInKB = Math.Max(value, 0);
					this.OnRulesChanged();
				}
			}
		}

		/// <summary>
		/// Get all the result output file rules.  These rules can be added to, changed, or removed.
		/// </summary>
		/// <returns></returns>
		public ReadOnlyCollection<ResultOutputFileRule> GetResultOutputFileRules()
		{
			return this.resultOutputFileRules.AsReadOnly();
		}

		/// <summary>
		/// Adds the pattern
		/// </summary>
		/// <param name="rule"></param>
		/// <returns>True if the pattern was successfully added or false if the pattern already
		/// existed in the collection.</returns>
		public bool AddResultOutputFileRule(ResultOutputFileRule rule)
		{
			bool result = true;

			// Patterns are unique ignoring case, and a duplicate is rejected instead of being
			// replaced.
			if (!this.ContainsFilePattern(rule.FilePattern))
			{
				this.resultOutputFileRules.Add(rule);
				this.OnRulesChanged();
			}
			else
			{
				result = false;
			}
			return result;
		}

		private ResultOutputFileRule getRuleForFilePattern(string filePattern)
		{
			foreach (ResultOutputFileRule rule in this.resultOutputFileRules)
			{
				if (rule.FilePattern.Equals(filePattern, StringComparison.InvariantCultureIgnoreCase))
				{
					return rule;
				}
			}
			return null;
		}

		/// <summary>
		/// Determines if a file should be imported as a shortcut
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public bool ShouldImportAsShortcut(string filePath)
		{
			// Exclude takes precedence; all of these checks throw FileNotFoundException when the
			// file does not exist.
			return !this.ShouldExclude(filePath) && this.doesRuleApplyToFile(filePath, ResultOutputFileFormatType.ImportAsShortcut);
		}
		
		/// <summary>
		/// Determines if a file shoudl be imported as binary
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public bool ShouldImportAsBinary(string filePath)
		{
			// Shortcut takes precedence over binary, so a file matching both is treated as a
			// shortcut.
			return !this.ShouldExclude(filePath) && !this.ShouldImportAsShortcut(filePath) && this.doesRuleApplyToFile(filePath, ResultOutputFileFormatType.ImportAsBinary);
		}

		/// <summary>
		/// Determines if a file should be excluded during an import.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public bool ShouldExclude(string filePath)
		{
			return this.doesRuleApplyToFile(filePath, ResultOutputFileFormatType.Exclude);
		}

		/// <summary>
		/// Determines if a file has a custom rule when import.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public bool ShouldUseCustomImportSettings(string filePath)
		{
			return this.doesRuleApplyToFile(filePath, ResultOutputFileFormatType.Import);
		}

		/// <summary>
		/// Gets an import rule for a file.  Returns null if no rule matches.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public ResultOutputFileRule GetImportRulesForFile(string filePath)
		{
			// Unlike the Should checks, a missing file returns null here rather than throwing.
			if (!File.Exists(filePath)) return null;

			FileInfo fileInfo = new FileInfo(filePath);

			ResultOutputFileRule rule = null;
			foreach (ResultOutputFileRule fileRule in this.resultOutputFileRules)
			{
				if (fileRule.FileImportFormat == ResultOutputFileFormatType.Import)
				{
					// Matching is done by listing the directory with the pattern, so each rule
					// costs one directory scan.
					FileInfo[] matches = fileInfo.Directory.GetFiles(fileRule.FilePattern);
					if (matches != null)
					{
						foreach (FileInfo match in matches)
						{
							if (match.FullName.Equals(fileInfo.FullName, StringComparison.CurrentCultureIgnoreCase))
							{
								rule = fileRule;
								break;
							}
						}
					}
				}
				if (rule != null)
				{
					break;
				}
			}
			return rule;

		}
		/// <summary>
		/// Gets the file patterns for this specific rule type
		/// </summary>
		/// <param name="resultFormatType"></param>
		/// <returns></returns>
		public ReadOnlyCollection<string> GetFilePatternsForRule(ResultOutputFileFormatType resultFormatType)
		{
			List<string> patterns = new List<string>();
			foreach (ResultOutputFileRule rule in this.resultOutputFileRules)
			{
				if (rule.FileImportFormat == resultFormatType)
				{
					patterns.Add(rule.FilePattern);
				}
			}
			return patterns.AsReadOnly();
		}

		#region Private methods

		/// <summary>
		/// Intializes all the lists that hold the file pattern names for shortcuts, imports and binaries.
		/// </summary>
		private void initializeLists()
		{
			this.resultOutputFileRules = this.resultOutputFileRules ?? new List<ResultOutputFileRule>();
		}

		/// <summary>
		/// Determines if any of the rules apply to this file.
		/// </summary>
		private bool doesRuleApplyToFile(string filePath, ResultOutputFileFormatType fileImportFormat)
		{
			if (!File.Exists(filePath)) throw new FileNotFoundException("Could not find " + filePath);

			bool returnValue = false;
			
			FileInfo fileInfo = new FileInfo(filePath);
			// For a shortcut, a file that is too big returns true before any pattern is checked,
			// so too-large files count as shortcuts whatever their name.
			if (fileImportFormat == ResultOutputFileFormatType.ImportAsShortcut)
			{
				returnValue = this.isFileTooBig(fileInfo);
			}

			if (!returnValue)
			{
				//Now if you are import and we are not considered "too big" check the include - type rules
				// - after exclusion are check
				returnValue = doesFileMatchPatterns(fileInfo, fileImportFormat);
			}

			//What event rule says this shuld be imported?  I guess we should determine if
			//we should import it and then and only then we are going to do a search through patterns to 
			//see if we should do anything other than import.
			if (returnValue && fileImportFormat != ResultOutputFileFormatType.Import)
			{
				returnValue = !doesFileMatchPatterns(fileInfo, ResultOutputFileFormatType.Import);
			}
			return returnValue;
		}

		/// <summary>
		/// Matches a filepath to a specific collection of patterns.
		/// </summary>
		private bool doesFileMatchPatterns(FileInfo file, ResultOutputFileFormatType fileImportFormat)
		{
			bool fileFound = false;

			//if the pattern is FileA, FileB then this string not only contains FileA, FileB
			//it also contains all the files, we should really only be getting the file NAME here
			// have to split it apart then grab what you need from it!
			string totalFilePath = file.Directory.FullName;

			foreach (ResultOutputFileRule rule in this.resultOutputFileRules)
			{
				if (rule.FileImportFormat == fileImportFormat)
				{
					FileInfo[] matches = file.Directory.GetFiles(rule.FilePattern);
					if (matches != null)
					{
						foreach (FileInfo match in matches)
						{
							if (match.FullName.Equals(file.FullName, StringComparison.CurrentCultureIgnoreCase))
							{
								fileFound = true;
								break;
							}
						}
					}
					if (fileFound)
					{
						break;
					}
				}
			}
			return fileFound;
		}

		/// <summary>
		/// Determines if the file is too big
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		private bool isFileTooBig(FileInfo file)
		{
			bool result = false;
			if (this.maxFileSizeInKB != long.MaxValue)
			{
				// The product may overflow for very large limits below long.MaxValue.
				if (file.Length > this.maxFileSizeInKB * ResultOutputShortcutRules.FileSizeConversion)
					result = true;
			}
			return result;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Dropping the subscribers keeps them from holding references to this object after it
			// is disposed.
			this.rulesChanged = null;
			base.Dispose(disposing);
		}

		public void UpdateRule(ResultOutputFileRule rule)
		{
			// Only the first rule whose pattern matches, ignoring case, is replaced; if none
			// matches, nothing happens and no event is raised.
			for (int i = 0; i < this.resultOutputFileRules.Count; i++)
			{
				if (this.resultOutputFileRules[i].FilePattern.Equals(rule.FilePattern, StringComparison.InvariantCultureIgnoreCase))
				{
					this.resultOutputFileRules[i] = rule;
					this.OnRulesChanged();
					return;
				}
			}
		}

		public void RemoveResultOutputRule(string filePattern)
		{
			for (int i = 0; i < this.resultOutputFileRules.Count; i++)
			{
				if (this.resultOutputFileRules[i].FilePattern.Equals(filePattern, StringComparison.InvariantCultureIgnoreCase))
				{
					this.resultOutputFileRules.Remove(this.resultOutputFileRules[i]);
					this.OnRulesChanged();
					return;
				}
			}
		}
	}

	/// <summary>
	/// Extends the ExecutableEventArgs by also supplying a list of ValidationResults
	/// to be populated by the subscribers.
	/// </summary>
	public class ValidateExecutableEventArgs : ExecutableEventArgs
	{
		private List<ValidationResult> validationResults;

		/// <summary>
		/// Constructor for the ValidateExectuableEventArgs
		/// </summary>
		/// <param name="executable">The executable to validate</param>
		/// <param name="results">The current collection of results from validating the
		/// executable (previously added by other subscribers).</param>
		public ValidateExecutableEventArgs(IExecutable executable, List<ValidationResult> results)
			: base(executable)
		{
			// The caller's list is kept rather than copied, so results added through this object
			// show up in that list.
			this.validationResults = results;
		}

		/// <summary>
		/// Adds the given validation results to the current collection of validation results.
		/// </summary>
		/// <param name="result">The validation result</param>
		public void AddValdationResults(ValidationResult result)
		{
			this.validationResults.Add(result);
		}
	}
}
