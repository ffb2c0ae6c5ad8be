using System;
using System.Collections;

namespace Galrilin.Phoenix.Core.Data
{
    /// <summary>
    /// Represents an collection of <see cref="IWorksheet"/> objects.
    /// </summary>
    public interface IMultipleWorksheetProvider : ICollection
    {
        /// <summary>
        /// Worksheets are reached by position or by id.
        /// </summary>
        IWorksheet this[int index] { get; }
        bool Contains(IWorksheet worksheet);
        bool Contains(Guid worksheetId);
    }
}
