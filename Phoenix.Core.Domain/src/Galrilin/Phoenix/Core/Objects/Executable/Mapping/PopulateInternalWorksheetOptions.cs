/*
 * Immutable bundle of arguments for filling an internal worksheet from a datasource mapping: the
 * target worksheet, the mapping and its dependent mapping, rebuild and user-initiated flags, an
 * owner form and an optional error callback. Every property is get-only and set in the main
 * constructor.
 */
using System;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Data;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class PopulateInternalWorksheetOptions
    {
        #region Default Constructors (2) 

        public PopulateInternalWorksheetOptions(IWorksheet worksheet, IDatasourceMapping mapping, IDatasourceMapping dependentMapping, 
            bool isBeingRebuilt, bool userInitiated, Form ownerForm, Action errorAction = null)
        {
            Worksheet = worksheet;
            Mapping = mapping;
            DependentMapping = dependentMapping;
            IsBeingRebuilt = isBeingRebuilt;
            UserInitiated = userInitiated;
            OwnerForm = ownerForm;
            ErrorAction = errorAction;
        }

        /// <summary>
        /// Short form for non-interactive use: user-initiated is false, and the owner form and the
        /// error action are both null.
        /// </summary>
        public PopulateInternalWorksheetOptions(IWorksheet worksheet, IDatasourceMapping mapping, IDatasourceMapping dependentMapping, 
            bool isBeingRebuilt) : this(worksheet, mapping, dependentMapping, isBeingRebuilt, false, null)
        {
        }

        #endregion Default Constructors 

        #region Properties (6) 

        public IWorksheet Worksheet { get; }

        public IDatasourceMapping Mapping { get; }

        public IDatasourceMapping DependentMapping { get; }

        public bool IsBeingRebuilt { get; }

        public bool UserInitiated { get; }

        /// <summary>
        /// Null when built through the short constructor.
        /// </summary>
        public Form OwnerForm { get; }

        /// <summary>
        /// May be null, as it is from the short constructor, so invoking it without a check throws.
        /// </summary>
        public Action ErrorAction { get; }

        #endregion Properties 
    }
}
