using System;
using System.Collections.Generic;
using System.Linq;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Base class for browser manager services
    /// Performs bookkeeping on behalf of browser managers.
    /// Derived classes should implement PerformNewBrowserRegistration and PerformBrowserUnregistration.
    /// </summary>
    public abstract class BrowserManagerBase : ISystemBrowserManager
    {

        /// <summary>
        /// Holds browsers that have been registered.
        /// </summary>
        private Dictionary<Guid, ISystemBrowser> browsers;

        /// <summary>
        /// Performs new browser registration
        /// </summary>
        /// <param name="browser">The browser</param>
        protected abstract void PerformNewBrowserRegistration(ISystemBrowser browser);

        /// <summary>
        /// Performs browser un registration
        /// </summary>
        /// <param name="browser">The browser</param>
        protected abstract void PerformBrowserUnregistration(ISystemBrowser browser);

        /// <summary>
        /// Initializes a new instance of the BrowserManagerBase class.
        /// </summary>
        public BrowserManagerBase()
        {
            browsers = new Dictionary<Guid, ISystemBrowser>();
        }

        #region ISystemBrowserManager Members

        /// <summary>
        /// Registers a browser with the browser manager.
        /// </summary>
        public void RegisterBrowser(ISystemBrowser browser)
        {
            // Registration is keyed by browser Id. A second browser with an Id that is already
            // registered is ignored, and the derived hook is not called again.
            if (!browsers.ContainsKey(browser.Id))
            {
                browsers[browser.Id] = browser;
                // The hook runs after the dictionary holds the browser, so GetBrowser already
                // finds it inside the hook.
                PerformNewBrowserRegistration(browser);
            }
        }


        /// <summary>
        /// Unregisters any previously registered browsers.
        /// </summary>
        public void UnregisterBrowser(ISystemBrowser browser)
        {
            // Unregistering an unknown Id does nothing. The browser is removed before the derived
            // hook runs.
            if (browsers.ContainsKey(browser.Id))
            {
                browsers.Remove(browser.Id);
                PerformBrowserUnregistration(browser);
            }
        }

        /// <summary>
        /// Retrieves a browser based on the Id passed in.
        /// </summary>
        public ISystemBrowser GetBrowser(Guid id)
        {
            ISystemBrowser result;
            // TryGetValue leaves result null for an unknown Id, so callers get null rather than an
            // exception.
            browsers.TryGetValue(id, out result);
            return result;
        }

        /// <summary>
        /// Returns all registered browsers.
        /// </summary>
        public ISystemBrowser[] GetAllBrowsers()
        {
            // Returns a snapshot array, so later registrations or removals do not change it.
            List<ISystemBrowser> browserList = new List<ISystemBrowser>(browsers.Values);
            return browserList.ToArray();
        }

        #endregion

    }

}
