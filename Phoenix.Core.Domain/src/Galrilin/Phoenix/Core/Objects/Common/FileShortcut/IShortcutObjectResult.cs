/*
 * Declares a result carrying a shortcut object, which returns that object and exposes a read-only
 * file path.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut;

public interface IShortcutObjectResult : IResult
{
	ShortcutObject GetResultShortcutObject();

	string FilePath
	{
		get;
	}
}
