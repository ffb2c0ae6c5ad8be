/*
 * Declares an identifier that resolves back to its shortcut-object result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut;

public interface IShortcutObjectResultId : IResultId
{
	IShortcutObjectResult GetShortcutObjectResult();
}
