/*
 * Registry keyed by flow-type string. Workers are registered per key as an interface with a
 * concrete type, optionally with a constructor delegate or as a singleton. They are then retrieved
 * by key or resolved by interface type.
 */
using System;
using Phoenix.Core;

namespace Phoenix.Core
{
	public interface IFlowFactory
	{
		void RegisterFlowWorker<TInterface, TConcrete>(string flowType)
			where TInterface : class
			where TConcrete : class, TInterface;

		void RegisterFlowWorker<TInterface, TConcrete>(string flowType, Func<TInterface> constructor)
			where TInterface : class
			where TConcrete : class, TInterface;

		void RegisterFlowWorkerSingleton<TInterface, TConcrete>(string flowType)
			where TInterface : class
			where TConcrete : class, TInterface;

		IFlowWorker RetrieveFlowWorker(string flowType);

		TInterface ResolveFlowWorker<TInterface>()
			where TInterface : class, IFlowWorker;
	}
}
