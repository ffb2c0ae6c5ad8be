/*
 * A navigation request: a target path, a stack of links, the path type and named boolean options
 * that each take a fallback value.
 */
using System.Collections.Generic;

namespace Phoenix.Core{
	public interface INavigationRequest
	{
		string Path { get; }

		Stack<NavigationLink> LinkStack { get; }

        NavigationPathType NavigationPathType { get;}

		bool BoolOption (string option, bool defaultValue);
	}
}
