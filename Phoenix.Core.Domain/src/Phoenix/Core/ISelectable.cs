/*
 * Single read-write flag marking whether an item is selected.
 */
namespace Phoenix.Core;

public interface ISelectable
{
	bool Selected
	{
		get;
		set;
	}
}
