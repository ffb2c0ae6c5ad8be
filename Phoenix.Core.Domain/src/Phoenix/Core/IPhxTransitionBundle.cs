/*
 * Container of transition settings that exposes attributes, duration and type, and can merge
 * another bundle into itself.
 */
using System;

namespace Phoenix.Core
{
    //Simple wrapper for string,string dictionaries
	public interface IPhxTransitionBundle : IPhxSimpleObjectContainer<string, string>
	{
		PhxTransitionAttributes Attributes { get; }
		TimeSpan Duration { get; }
		PhxTransitionType Type { get; }

		void Merge(IPhxTransitionBundle bundle);
	}
}
