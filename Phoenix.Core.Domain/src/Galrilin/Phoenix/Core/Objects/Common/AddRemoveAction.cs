/*
 * Names three collection changes a caller can report: add, remove or rename.
 */
namespace Galrilin.Phoenix.Core.Objects.Common;

public enum AddRemoveAction
{
	Add,
	Remove,
	Rename
}
