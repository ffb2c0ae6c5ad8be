/*
 * Flow receipt that carries a typed response, set directly or through WithResponse.
 */
namespace Phoenix.Core
{
    public interface IFlowResponse<TResponseType> : IFlowReceipt
    {
        TResponseType Response { get; set; }

        IFlowResponse<TResponseType> WithResponse(TResponseType response);
    }
}
