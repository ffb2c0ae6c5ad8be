/*
 * Contract for a service adapter: register a default-to-target type pair or construct and register
 * a concrete type, plus asynchronous Initialize, Start and Stop.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core.Adapters;

public interface IPhxServiceAdapter
{
    void Register<TConcreteDefault, TConcreteTarget>();

    object ConstructAndRegister(Type concreteType);

    Task Initialize();

    Task Start();

    Task Stop();
}
