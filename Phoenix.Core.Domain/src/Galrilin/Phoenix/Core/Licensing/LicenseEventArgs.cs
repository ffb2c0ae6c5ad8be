/*
 * Event arguments carrying the license an event concerns; the reference is set once in the
 * constructor and exposed read-only.
 */
using System;

namespace Galrilin.Phoenix.Core.Licensing
{
    public class LicenseEventArgs : EventArgs
    {
        #region Fields

        private ILicense license;

        #endregion

        #region Constructors

        public LicenseEventArgs(ILicense license)
        {
            this.license = license;
        }

        #endregion

        #region Properties

        public ILicense License
        {
            get { return license; }
        }

        #endregion
    }
}
