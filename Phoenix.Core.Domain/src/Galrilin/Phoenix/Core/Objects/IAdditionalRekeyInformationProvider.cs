using Galrilin.Phoenix.Core.Collections;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// The IAdditionalRekeyInformationProvider is used by object which need to
    /// convey information about additional ids to ignore during.
    /// </summary>
    public interface IAdditionalRekeyInformationProvider
    {
        /// <summary>
        /// Used during the rekey process to get the collection of object ids to ignore in addition to ignoring children/sources/dependents
        /// </summary>
        /// <returns></returns>
        GenericCollection<System.Guid> GetKeysToIgnore();
    }
}
