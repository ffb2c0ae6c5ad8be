/*
 * Declares a parameter holding a file shortcut, which resolves its mapped shortcut object or
 * mapped shortcut result and exposes a read-only file path.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut;

public interface IShortcutObjectParameter : IParameter
{
	ShortcutObject GetMappedShortcutObject();

	IShortcutObjectResult GetMappedShortcutResult();

	string FilePath
	{
		get;
	}
}
