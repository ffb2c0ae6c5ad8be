/*
 * Pairs a handler function, which takes an operation of the category type and asynchronously
 * returns the result type, with its operation.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core.CheckPoints;

public interface IPhxCheckPointHandler<TCheckPointCategory, TReturnType> : IPhxCheckPointHandler
{
    Func<IPhxOperation<TCheckPointCategory>, Task<TReturnType>> Handler { get; }

    PhxOperation<TCheckPointCategory, object> Operation { get; }
}
