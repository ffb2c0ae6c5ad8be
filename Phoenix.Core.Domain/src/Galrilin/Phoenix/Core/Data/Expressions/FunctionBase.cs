/*
 * Base class for expression functions: a subclass supplies its name, texts and the core
 * Calculate(Operand[]), and may describe its parameters through GetParameterInformation. Callers
 * go through Calculate(parameters, worksheet), which parks the worksheet in a field for the
 * duration of the inner call so the subclass can read it through Worksheet. Parameter metadata is
 * built on first use and cached, and ContainsOptionalParameters is derived from it.
 */
using System;
using System.Text;
using Galrilin.Phoenix.Core.Types;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
	public abstract class FunctionBase : IFunction
	{

		#region Fields

		bool optionalParametersChecked;
		bool containsOptionalParameters;
		ParameterInformation[] parameters;
		IWorksheet worksheet;

		#endregion

		public abstract string FunctionName { get; }

		public abstract ResourceString Description { get; }

		public abstract ResourceString ExampleText { get; }

		public abstract string Stub { get; }

		public abstract object Calculate(Operand[] parameters);

		public virtual bool IsStringFunction
		{
			get { return false; }
		}


		#region Constructors

		public FunctionBase()
		{
		}

		#endregion

		#region Properties

		public virtual ResourceString DisplayName
		{
			get { return ResourceString.FromLiteral(FunctionName); }
		}

		public ParameterInformation[] Parameters
		{
			get
			{
				// Built once on first access; a subclass that returns null would have
				// GetParameterInformation called again on every read.
				if (parameters == null)
				{
					parameters = GetParameterInformation();
				}
				return parameters;
			}
		}

		#endregion

		#region Methods

		public object Calculate(Operand[] parameters, IWorksheet worksheet)
		{
			object result = null;
			// The finally block clears the field even when the subclass throws, so Worksheet is
			// null outside this call.
			this.worksheet = worksheet;
			try
			{
				result = Calculate(parameters);
			}
			finally
			{
				this.worksheet = null;
			}
			return result;
		}

		#endregion


		#region Helper Methods (on subclass representative)

		#region Properties

		public bool ContainsOptionalParameters
		{
			get
			{
				if (!optionalParametersChecked)
				{
					ParameterInformation[] list = Parameters;
					// True only when the last parameter is marked Unlimited; an empty parameter
					// list gives false.
					if (list.Length > 0 && list[list.Length - 1].Unlimited)
					{
						containsOptionalParameters = true;
					}
					else
					{
						containsOptionalParameters = false;
					}
				}
				return containsOptionalParameters;
			}
		}

		#endregion

		#region Methods

		protected virtual ParameterInformation[] GetParameterInformation()
		{
			return new ParameterInformation[0];
		}

		#endregion

		#endregion


		#region Helper Methods (Internal; for representative only)

		protected IWorksheet Worksheet
		{
			get { return worksheet; }
		}

		/// <summary>
		/// Prefixes each regular-expression metacharacter in the set below with a backslash, so
		/// "a.b*" becomes "a\.b\*"; null or empty input is returned as is.
		/// </summary>
		public virtual string CorrectSpecSymbols(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;

			var sigSymbols = new HashSet<char>(new List<char>
				{
					'.',
					'[',
					'{',
					'(',
					')',
					'\\',
					'^',
					'$',
					'|',
					'?',
					'*',
					'+',
					'}'
				});

			var resultBuilder = new StringBuilder(value.Length);
			foreach (char symbol in value)
			{
				if (sigSymbols.Contains(symbol))
					resultBuilder.Append('\\');
				resultBuilder.Append(symbol);
			}
			return resultBuilder.ToString();
		}

		#endregion

	}

}
