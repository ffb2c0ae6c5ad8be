/*
 * Provides helpers for scripts edited in an external development environment, plus a parser that
 * pulls identifier names out of a formula string. The script helpers build padded '#' banner lines
 * that mark an internal setup section. A script file is copied line by line into a temporary file,
 * dropping everything from the begin banner through the end banner. Validation helpers check that
 * paths are non-null and exist, and show a message through the presentation service on each
 * failure. VariableParser removes quoted literals, splits the formula on operator strings, and
 * classifies each piece as a number or an identifier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Utils
{
	public abstract class ThirdPartyScriptUtils
	{
		/// <summary>
		/// Prefixes '#' and right-pads with '#' to 80 characters without truncating longer text;
		/// "End: WNL Imports and Setup" (26 chars) becomes '#', the text, then 53 '#'.
		/// </summary>
		private static string padWNLComment(string s)
		{
			string text = s;
			text = "#" + text;
			text = text.PadRight(80, '#');
			return text;
		}

		public static string GetWNLInternalSectionBegin()
		{
			return GetWNLInternalSectionBegin(string.Empty, string.Empty);
		}

		public static string GetWNLInternalSectionEnd()
		{
			return GetWNLInternalSectionEnd(string.Empty, string.Empty);
		}

		/// <summary>
		/// The wrapping comments let the banner sit inside another language's comment syntax;
		/// CleanScript only recognizes a line that equals this whole string exactly.
		/// </summary>
		public static string GetWNLInternalSectionBegin(string beginComment, string endComment)
		{
			return string.Format("{0}{1}{2}", (object)beginComment, (object)padWNLComment("Begin: WNL Imports and Setup.  Do not modify this section."), (object)endComment);
		}

		public static string GetWNLInternalSectionEnd(string beginComment, string endComment)
		{
			return string.Format("{0}{1}{2}", (object)beginComment, (object)padWNLComment("End: WNL Imports and Setup"), (object)endComment);
		}

		public static string CleanScript(string script)
		{
			return CleanScript(script, string.Empty, string.Empty);
		}

		/// <summary>
		/// Strip out the internal section because it can cause rendering issues in external apps.
		/// If a Begin Internal Section tag is found, but no End Internal Section, then the script is flagged as possibly corrupt
		/// and the original script is returned.
		/// </summary>
		public static string CleanScript(string script, string beginComment, string endComment)

		{
			if (script == null)
			{
				return null;
			}
			// Returns a path, not script text, so the temp file takes the same extension as the
			// source path.
			string text = IOUtils.CreateTempFile(Path.GetExtension(script));
			string wNLInternalSectionBegin = GetWNLInternalSectionBegin(beginComment, endComment);
			string wNLInternalSectionEnd = GetWNLInternalSectionEnd(beginComment, endComment);
			FileStream fileStream = null;
			StreamReader streamReader = null;
			FileStream fileStream2 = null;
			StreamWriter streamWriter = null;
			try
			{
				fileStream = File.OpenRead(script);
				streamReader = new StreamReader(fileStream, Encoding.UTF8);
				fileStream2 = File.OpenWrite(text);
				streamWriter = new StreamWriter(fileStream2, Encoding.UTF8);
				string text2 = null;
				bool flag = false; // found begin
				bool flag2 = false; // found end
				bool flag3 = false; // previous line was the end tag


				while ((text2 = streamReader.ReadLine()) != null)
				{
					if (text2.Equals(wNLInternalSectionBegin))
					{
						flag = true;
					}
					// Only a single empty line directly after the end banner is dropped; flag3 is
					// cleared on every line, so later blank lines are kept.
					bool flag4 = flag3 && text2.Equals(string.Empty);
					flag3 = false;

					// A line is copied only before any begin banner or once an end banner has been
					// seen; flag2 is set after this check, so the begin banner, the section body
					// and the end banner itself are all left out.
					if (!flag || (flag && flag2))
					{
						if (!flag4)
						{
							streamWriter.WriteLine(text2);
						}
					}
					if (text2.Equals(wNLInternalSectionEnd))
					{
						flag2 = true;
						flag3 = true;
					}
				}
				streamWriter.Flush();
				// With a begin banner but no end banner, the caller gets the original script path
				// back instead of the temp file.
				if (flag && !flag2)
				{
					LoggingServiceProxy.Warning("Begin internal section found but no End internal section.");
					text = script;
				}
			}
			finally
			{
				// Runs even when reading or writing throws; the exception still propagates after
				// the handles are closed.
				if (streamReader != null)
				{
					streamReader.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
				if (streamWriter != null)
				{
					streamWriter.Close();
				}
				if (fileStream2 != null)
				{
					fileStream2.Close();
				}
			}
			return text;
		}

		/// <summary>
		/// Only the directory's nullness is checked; existence is tested on the file path alone,
		/// and each failure shows a modal OK message and returns false.
		/// </summary>
		public static bool ValidateScriptLocation(string directory, string file)
		{
			bool result = false;
			if (directory != null)
			{
				if (File.Exists(file))
				{
					result = true;
				}
				else
				{
					ServiceManager.PresentationService.DisplayMessage(ResourceStringHelper.GetUtilsResourceString("dev.environment.script.notfound.message", file), ResourceStringHelper.GetUtilsResourceString("devenv.caption"), MessageBoxButtons.OK);
					result = false;
				}
			}
			else
			{
				ServiceManager.PresentationService.DisplayMessage(ResourceStringHelper.GetUtilsResourceString("dev.environment.folder.not.specified.message"), ResourceStringHelper.GetUtilsResourceString("devenv.caption"), MessageBoxButtons.OK);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// On each failure the same resource string is both displayed and recorded on
		/// executionResult, so executionResult must not be null when the command is missing or not
		/// found.
		/// </summary>
		public static bool ValidateDevEnvCommand(string command, ExecutionResult executionResult)
		{
			if (command == null)
			{
				ResourceString resourceString = ResourceStringHelper.GetUtilsResourceString("dev.environment.not.specified.message");
				ServiceManager.PresentationService.DisplayMessage(resourceString, ResourceStringHelper.GetUtilsResourceString("devenv.caption"), MessageBoxButtons.OK);
				executionResult.Fail(resourceString);
				return false;
			}
			if (!File.Exists(command))
			{
				ResourceString resourceString2 = ResourceStringHelper.GetUtilsResourceString("dev.environment.not.found.message");
				ServiceManager.PresentationService.DisplayMessage(resourceString2, ResourceStringHelper.GetUtilsResourceString("devenv.caption"), MessageBoxButtons.OK);
				executionResult.Fail(resourceString2);
				return false;
			}
			return true;
		}

		public static ResourceString GetScriptLoadFailedMessage(string script)
		{
			return ResourceStringHelper.GetUtilsResourceString("dev.environment.script.load.error.message", script);
		}
	}

	/// <summary>
	/// VariableParser
	/// </summary>
	public static class VariableParser
	{
		#region Member Variables

		/// <summary>
		/// Matches only unsigned digit strings, so "3.5" is not treated as a constant.
		/// </summary>
		static readonly string NUMERIC = @"^(\d+)$";

		/// <summary>
		/// Group 1 holds the identifier without its surrounding whitespace, which is what
		/// GetMatchValue returns.
		/// </summary>
		static readonly string ALPHANUM0 = @"^\s*([a-zA-Z]\w*)\s*$";

		/// <summary>
		/// A doubled quote counts as an escaped quote, so "a""b" is one literal.
		/// </summary>
		static readonly string DOUBLE_QUOTES_STRING = "\"([^\"]|(\"\"))*\"";

		static readonly string SINGLE_QUOTES_STRING = @"'([^']|(''))*'";

		/// <summary>
		/// Balancing groups push on '(' and pop on ')'; the final conditional fails the match if
		/// any '(' is left unpopped, so only balanced text matches.
		/// </summary>
		static readonly string FUNCTIONPATTERN = @"^[^\(\)]*(((?'Open'\()[^\(\)]*)+((?'Close-Open'\))[^\(\)]*)+)*(?(Open)(?!))$";

		static readonly string LEFTPAREN = "(";

		static readonly string RIGHTPAREN = ")";
		#endregion

		#region Operators

		/// <summary>
		/// Adjacent operators yield empty or blank pieces, which ParseString skips.
		/// </summary>
		static readonly string[] splitters =
		{
			"/", "+", "-", "*", "^", "=", "!=", ",", "<", ">", "<=", ">=", "&", "|"
		};

		#endregion

		#region Character Methods

		/// <summary>
		/// checkNumeric
		/// </summary>
		private static bool CheckNumeric(string arg, List<double> constants)
		{
			var returnVal = false;
			var myRegExp = new Regex(NUMERIC);
			Match aMatch = myRegExp.Match(arg);
			double dTest;

			// The parsed value is added to constants, and true tells ParseString not to treat the
			// piece as an identifier.
			if (aMatch.Success && double.TryParse(aMatch.Value.ToString(), out dTest))
			{
				constants.Add(dTest);
				returnVal = true;
			}
			return returnVal;
		}

		/// <summary>
		/// checkAlphaNumeric
		/// </summary>
		private static void CheckAlphaNumeric(string arg, List<string> variables)
		{
			// A match taking over 5 ms throws RegexMatchTimeoutException, which is not caught
			// here.
			var myRegExp = new Regex(ALPHANUM0, RegexOptions.None, TimeSpan.FromMilliseconds(5d));
			Match aMatch = myRegExp.Match(arg);
			if (aMatch.Success)
			{
				// Duplicates are found ignoring case under the current culture, so the first
				// spelling seen is the one kept.
				if (variables.Find(var => var.Equals(GetMatchValue(aMatch),
					StringComparison.CurrentCultureIgnoreCase)) == null)
				{
					variables.Add(GetMatchValue(aMatch));
				}
			}
		}

		/// <summary>
		/// ParseString
		/// </summary>
		public static List<string> ParseString(string formula)
		{
			// formula must not be null, because Length is read before any check.
			var variables = new List<string>();
			var constants = new List<double>();
			string item = string.Empty;

			if (formula.Length > 0)
			{
				// Remove all double quotes string.
				formula = Regex.Replace(formula, DOUBLE_QUOTES_STRING, "0");

				// Remove all single quotes string.
				formula = Regex.Replace(formula, SINGLE_QUOTES_STRING, "0");

				string[] paramList = formula.Split(splitters, StringSplitOptions.None);

				variables.Clear();
				constants.Clear();

				foreach (var parameter in paramList)
				{
					if (parameter.Trim().Length > 0)
					{
						item = parameter;

						// deal with missing or extra parentheses
						int nOpen = Enumerable.Count(item, f => f == '(');
						int nClose = Enumerable.Count(item, c => c == ')');
						// Padding with missing parentheses gives equal counts, so a piece cut off
						// by a split such as "Max(a" can still match FUNCTIONPATTERN.
						if (nOpen > nClose)
						{
							for (int i = nClose; i < nOpen; i++)
							{
								item = item + " " + RIGHTPAREN;
							}
						}
						else if (nOpen < nClose)
						{
							for (int i = nOpen; i < nClose; i++)
							{
								item = LEFTPAREN + " " + item;
							}
						}
						// Check parameter that is a function or not.
						var aMatch = Regex.Match(item, FUNCTIONPATTERN);
						// For " 2" only group 0 succeeds, so the item becomes "2" and is recorded
						// as a constant; text with parentheses in the wrong order, such as ")a(",
						// does not match and falls back to the unpadded parameter.
						if (aMatch != null && aMatch.Length > 0 &&
							!string.IsNullOrEmpty(GetMatchValue(aMatch)))
						{
							item = GetMatchValue(aMatch).Trim();
						}
						else
						{
							item = parameter;
						}

						if (item.Contains("()"))
						{
							// Drops zero-argument calls such as "Now()"; a piece made only of such
							// calls is skipped entirely.
							string fixedItem = Regex.Replace(item, @"\s*[\w]+\(\)", "").Trim();
							if (fixedItem == string.Empty)
							{
								continue;
							}
							item = fixedItem;
						}

						// All parentheses are removed before classification, so only bare names or
						// digits can match.
						item = item.Replace(LEFTPAREN, string.Empty).Replace(RIGHTPAREN, string.Empty);

						// check if parameter is numeric.
						var isNumeric = CheckNumeric(item, constants);
						if (item.Length > 0 && !isNumeric)
						{
							// check if parameter is an identifier.
							CheckAlphaNumeric(item, variables);
						}
					}
				}
			}

			return variables;
		}
		#endregion

		/// <summary>
		/// Walks the successful groups in group order and keeps the last one; when only group 0
		/// succeeds, the whole match is returned.
		/// </summary>
		private static string GetMatchValue(Match match)
		{
			var strReturn = string.Empty;
			var groupNames = match.Groups;
			var query = from keyValue in groupNames.Cast<Group>() where keyValue.Success select keyValue;

			foreach (Group item in query)
			{
				// Captures[0] is the first capture of a repeated group, whereas Group.Value would
				// be its last.
				strReturn = item.Captures[0].Value.ToString();
			}
			return strReturn;
		}
	}
}
