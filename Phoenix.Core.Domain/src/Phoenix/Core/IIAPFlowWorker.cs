namespace Phoenix.Core {
    /// <summary>
    /// Each With method returns the worker, so the SKU, prompt forcing and package id can be set in
    /// one chained call.
    /// </summary>
    public interface IIAPFlowWorker : IViewFlowWorker {

        /// <summary>
        /// Pushes an in-app purchase request onto the worker
        /// </summary>
        /// <param name="sku">The SKU that should be presented to the user for in-app purchase</param>
        IIAPFlowWorker WithSKU(string sku);

        /// <summary>
        /// Forces the worker to display the prompt, even if it has previously seen the SKU
        /// </summary>
        /// <param name="force">True to always show the prompt, False otherwise</param>
        IIAPFlowWorker ForcePrompt(bool force);

        /// List Builder needs to pass packageId indicating which link package so that the app
        /// can then display the propper link intro and button labels.
        /// Ideally, going forwards, we would build the list here without any other knowledge from the
        /// app regarding the element contents, but this is a special case.
        IIAPFlowWorker WithLinkPackageId(string linkPackageId);
    }
}
