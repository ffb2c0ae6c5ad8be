/*
 * A named transition with attributes, duration, type, bundle and intent; it stores keyed state
 * objects, accepts listeners and has create, seal, start and end hooks that match
 * IPhxTransitionListener's callbacks.
 */
using System;

namespace Phoenix.Core
{
	public interface IPhxTransition : IPhxTransitionable
	{
		string Name { get; }
		PhxTransitionAttributes Attributes { get; }
		TimeSpan Duration { get; }
		PhxTransitionType Type { get; }

		IPhxTransitionBundle Bundle { get; }
		IPhxTransitionIntent Intent { get; }

		void AddListener(IPhxTransitionListener listener);

		void SetState (string key, object o);

		object GetState(string key);

		void OnCreate();
		void OnSeal();
		void OnStart();
		void OnEnd();
	}
}
