using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
	/// <summary>
	/// Types of values an operand can hold.
	/// </summary>
	public enum OperandType
	{
		/// <summary>
		/// Values are bit flags, so accepted types can be combined, as Integer | Double = 6;
		/// Unknown is 0, with no flag set.
		/// </summary>
		Unknown = 0,
		Boolean = 1,
		Integer = 2,
		Double = 4,
		String = 8,
		DateTime = 16,
		Range = 32,
		/// <summary>
		/// DBNULL has its own bit, so empty values can be accepted or left out like any other type.
		/// </summary>
		DBNULL = 64,
		/// <summary>
		/// All is every flag from Boolean to DBNULL: 1+2+4+8+16+32+64 = 127.
		/// </summary>
		All = 127
	}

	/// <summary>
	/// Kinds of parameters a function accepts.
	/// </summary>
	public enum ParameterType
	{
		/// <summary>
		/// Also bit flags; All = 7 = Value | Cell | Range.
		/// </summary>
		Value = 1,
		Cell = 2,
		Range = 4,
		All = 7
	}

	/// <summary>
	/// Interface that requires a developer to implement a plugin function that can be called in expressions.
	/// </summary>
	public interface IFunction
	{
		/// <summary>
		/// Name displayed when using this function.
		/// </summary>
		ResourceString DisplayName { get; }

		/// <summary>
		/// Parameters associated with this function.
		/// </summary>
		ParameterInformation[] Parameters { get; }

		/// <summary>
		/// The function name as it should be used in expressions.
		/// </summary>
		/// <remarks>This name is case-sensitive.</remarks>
		string FunctionName { get; }

		/// <summary>
		/// Help text describing what the function does.
		/// </summary>
		ResourceString Description { get; }

		/// <summary>
		/// Example of how the function would be used in an expression.
		/// </summary>
		ResourceString ExampleText { get; }

		/// <summary>
		/// Text to appear in a text box when a function is selected and inserted in the expression.
		/// </summary>
		string Stub { get; }

		/// <summary>
		/// Calculates value from the provided parameters in a specific worksheet context.
		/// </summary>
		/// <param name="parameters">Ordered array of parameters used for calculation.</param>
		/// <param name="worksheet">The worksheet to use for context.</param>
		/// <returns>If successful, an object containing the result of the function.  Otherwise, an Exception type is returned 
		/// describing what error occurred when calculating the result.  Functions should return Exceptions instead of throwing
		/// so that they appear correctly in a user interface.</returns>
		object Calculate(Operand[] parameters, IWorksheet worksheet);

		/// <summary>
		/// Calculates value from the provided parameters.
		/// </summary>
		/// <param name="parameters">Ordered array of parameters used for calculation.</param>
		/// <returns>If successful, an object containing the result of the function.  Otherwise, an Exception type is returned that 
		/// describes what error occurred when calculating the result.  Functions should return Exceptions instead of throwing
		/// so that they appear correctly in a user interface.</returns>
		object Calculate(Operand[] parameters);

		/// <summary>
		/// Indicates if any of the parameters is optional.
		/// </summary>
		/// <remarks>
		/// This is used to prevent the worksheet column wildcard resolution
		/// logic from being used because the non-optional parameters
		/// are not needed to work with wildcards.</remarks>
		bool ContainsOptionalParameters { get;}

		bool IsStringFunction { get; }

		string CorrectSpecSymbols(string value);
	}

	/// <summary>
	/// Interface that describes a text function for a Phoenix plugin.
	/// </summary>
	/// <remarks>Text functions can be used in the TextBlock diagram object.</remarks>
	public interface ITextFunction
	{
		/// <summary>
		/// Indicates if the function is currently a text function.
		/// </summary>
		/// <remarks>Text functions can be used in the TextBlock diagram object.</remarks>
		bool IsTextFunction { get; }
	}
}
