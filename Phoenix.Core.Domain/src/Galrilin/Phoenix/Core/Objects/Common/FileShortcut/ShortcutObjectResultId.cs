/*
 * Identifies a shortcut result by its own id and its executable's id; ShortcutObjectParameter
 * stores it and resolves it here, getting null when the result found does not implement
 * IShortcutObjectResult.
 */
using System;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut
{
	[Serializable]
	public class ShortcutObjectResultId : ResultIdBase, IShortcutObjectResultId
	{
		public ShortcutObjectResultId(Guid id, Guid executableId) :
			base(id, executableId)
		{
		}

		#region Constructors - Serialization

		protected ShortcutObjectResultId(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
			{
			}

		#endregion

		public IShortcutObjectResult GetShortcutObjectResult()
		{
			return this.GetResult() as IShortcutObjectResult;
		}
	}
}
