namespace Galrilin.Phoenix.Core.Objects
{
    using Galrilin.Phoenix.Core.Objects.Common.Html;
    using Galrilin.Phoenix.Core.Objects.Common.Imaging;
    using Galrilin.Phoenix.Core.Services;

    /// <summary>
    /// Registers the type changes of the core objects that must be applied when deserializing.
    /// </summary>
    internal class CoreObjectTypeDeserializationChanges
    {
        #region Const Fields

        /// <summary>
        /// Full assembly names as stored in old serialized data. They act as lookup keys, so they
        /// must match the assembly name recorded in that data.
        /// </summary>
        private const string phoenixCoreVersion_1_0_0 = "Galrilin.Phoenix.Core, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fd13311eaf08c62a";
        private const string phoenixCoreVersion_1_4_0 = "Phoenix.Core, Version=1.4.0.0, Culture=neutral, PublicKeyToken=fd13311eaf08c62a";
        #endregion

        #region Fields

        private readonly IObjectBrowserService _service;

        #endregion

        #region Constructors

        /// <summary>
        /// Called by the Object Browser Service
        /// </summary>
        /// <param name="service"></param>
        public CoreObjectTypeDeserializationChanges(IObjectBrowserService service)
        {
            this._service = service;
        }

        /// <summary>
        /// Each call maps a stored assembly name and full type name to a current type. Changing
        /// these strings stops older data from resolving to the new types, while renaming the
        /// current type only needs the typeof argument updated.
        /// </summary>
        public void RegisterTypeDeserializationChanges()
        {
            //In the object browser we've changed the following classes (namespaces/classnames) we need to register type changes.
            _service.RegisterTypeDeserializationChange(phoenixCoreVersion_1_0_0, "Galrilin.Phoenix.Core.Objects.Common.HtmlObject", typeof(HtmlObject));

            //ImageObject's updated to new namespace structure.
            _service.RegisterTypeDeserializationChange(phoenixCoreVersion_1_0_0, "Galrilin.Phoenix.Core.Objects.Common.ImageObject", typeof(ImageObject));

            // This class was moved from Designs.Exec to Core as ObjectState
            _service.RegisterTypeDeserializationChange(phoenixCoreVersion_1_4_0, "Galrilin.Phoenix.Core.Objects.ObjectTask", typeof(ObjectState));

            // This class was moved from Designs.Exec to Core as ObjectStateType
            _service.RegisterTypeDeserializationChange(phoenixCoreVersion_1_4_0, "Galrilin.Phoenix.Core.Objects.ObjectTaskType", typeof(ObjectStateType));
        }

        #endregion
    }
}
