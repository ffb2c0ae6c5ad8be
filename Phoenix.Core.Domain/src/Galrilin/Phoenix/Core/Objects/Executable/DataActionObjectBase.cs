using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Data.Exceptions;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Data.QueryFilters;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.ExtendedProperties;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Validation;
using Galrilin.Phoenix.Core.Workflow;
using Galrilin.Phoenix.Core.StatisticsAndDesign;
using Galrilin.Phoenix.Core.StatisticsAndDesign.DataModel;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Base class for building an object that performs a data action task.
	/// </summary>
    [Serializable()]
    public abstract class DataActionObjectBase : OperationalObjectBase, IDataActionObject
    {
	    /// <summary>
	    /// Parameterless constructor for creating a new instance.
	    /// </summary>
	    public DataActionObjectBase()
        {
        }

	    /// <summary>
	    /// Creates the object with a known id.
	    /// </summary>
	    public DataActionObjectBase(Guid id) : base(id)
	    {
	    }

	    /// <summary>
	    /// Constructor used during deserialization.
	    /// </summary>
	    /// <param name="info">The serialization information.</param>
	    /// <param name="context">The streaming context.</param>
	    protected DataActionObjectBase(SerializationInfo info, StreamingContext context) : base(info, context)
	    {
	    }
	}
}
