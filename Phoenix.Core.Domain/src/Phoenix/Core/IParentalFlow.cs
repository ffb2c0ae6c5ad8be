/*
 * Flow worker told which parental operation to perform.
 */
using Phoenix.Core;

namespace Phoenix.Core  
{
    public interface IParentalFlow : IFlowWorker
    {
        IParentalFlow WithOperation(ParentalOperation operation);
    }
}
