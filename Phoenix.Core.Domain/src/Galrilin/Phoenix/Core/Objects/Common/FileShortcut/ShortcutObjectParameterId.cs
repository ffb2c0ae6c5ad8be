/*
 * Identifies a shortcut parameter by its own id and its executable's id, and resolves back to the
 * parameter, giving null when the resolved parameter does not implement IShortcutObjectParameter.
 */
using System;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut
{
	[Serializable]
	public class ShortcutObjectParameterId : ParameterIdBase, IShortcutObjectParameterId
	{
		#region Constructors

		public ShortcutObjectParameterId(Guid id, Guid executableId) :
			base(id, executableId)
		{
		}

		#endregion

		#region Constructors - Serialization

		protected ShortcutObjectParameterId(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
			{
			}

		#endregion

		#region Public Methods

		public IShortcutObjectParameter GetShortcutObjectParameter()
		{
			return this.GetParameter() as IShortcutObjectParameter;
		}

		#endregion
	}
}
