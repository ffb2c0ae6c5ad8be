/*
 * Gives CriteriaOperator enum values readable text and a thin wrapper that converts implicitly to
 * and from the enum. ToDescriptionString finds the enum field of the same name by reflection and
 * returns its Description attribute text, or the plain name when there is none. The wrapper's
 * ToString uses that text, and its equality and hash use only the wrapped value.
 */
using System;
using System.Linq;
using Galrilin.Phoenix.Core.Objects;
using System.Xml.Serialization;
using Galrilin.Phoenix.Core.Types;
using System.ComponentModel;
using System.Reflection;

namespace Galrilin.Phoenix.Core.Data
{
	internal static class CriteriaOperatorHelper
	{
		public static string ToDescriptionString(this CriteriaOperator op)
		{
			var type = op.GetType();
			// Enum.GetName returns null for a value with no named member; then no field matches
			// and null is returned.
			var enumName = Enum.GetName(type, op);
			var member = type.GetMembers().FirstOrDefault(m => m.Name == enumName && m.MemberType == MemberTypes.Field);
			var descriptionAttribute = member?.GetCustomAttributes(true).OfType<DescriptionAttribute>().FirstOrDefault();
			return descriptionAttribute?.Description ?? enumName;
		}
	}
	
	public class CriteriaOperatorWrapper
	{
		protected readonly CriteriaOperator Operator;

		public CriteriaOperatorWrapper(CriteriaOperator op) => Operator = op;

		public override bool Equals(object obj)
		{
			return obj is CriteriaOperatorWrapper wrapper &&
				   Operator == wrapper.Operator;
		}

		public override int GetHashCode()
		{
			return -402932671 + Operator.GetHashCode();
		}

		public override string ToString() => Operator.ToDescriptionString();

		public static implicit operator CriteriaOperator(CriteriaOperatorWrapper w) => w.Operator;
		public static implicit operator CriteriaOperatorWrapper(CriteriaOperator op) => new CriteriaOperatorWrapper(op);
	}
}
