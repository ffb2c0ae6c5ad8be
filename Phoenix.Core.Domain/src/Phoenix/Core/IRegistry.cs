/*
 * Generic named registry. Concrete types register per name, either plainly or as singletons, with
 * or without an extra interface. Aliases register by interface, and Resolve returns the base
 * interface stored under a name. Every concrete type must be a class that implements
 * TBaseInterface.
 */
namespace Phoenix.Core;

public interface IRegistry<TName, TBaseInterface>
{
	void Register<TConcrete>(TName name) where TConcrete : class, TBaseInterface;

	void RegisterSingleton<TConcrete>(TName name) where TConcrete : class, TBaseInterface;

	void Register<TInterface, TConcrete>(TName name) where TInterface : class where TConcrete : class, TInterface, TBaseInterface;

	void RegisterSingleton<TInterface, TConcrete>(TName name) where TInterface : class where TConcrete : class, TInterface, TBaseInterface;

	void RegisterAlias<TInterface>(TName name) where TInterface : class, TBaseInterface;

	TBaseInterface Resolve(TName name);
}
