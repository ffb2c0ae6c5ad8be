/*
 * Selection strategies, roll up or not; RollUp is the zero default.
 */
namespace Phoenix.Core;

public enum SelectionStrategy
{
	RollUp,
	NotRollUp
}
