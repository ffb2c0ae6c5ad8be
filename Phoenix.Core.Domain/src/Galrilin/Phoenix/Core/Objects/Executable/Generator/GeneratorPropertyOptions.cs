/*
 * Dictionary of a generator property's options keyed by option id, with a flag that says whether
 * more than one option may be selected. GetSelectedOptions collects the selected options and sorts
 * them.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable.Generator
{
	public class GeneratorPropertyOptions : Dictionary<Guid, GeneratorPropertyOption>
	{
		private bool allowMultipleSelections;

        public GeneratorPropertyOptions() : base()
        { }

        /// <summary>
        /// Returns a sorted list (based on OrderId) of selected ones
        /// </summary>
        /// <returns></returns>
        public List<GeneratorPropertyOption> GetSelectedOptions()
        {
            var result = new List<GeneratorPropertyOption>();
            foreach (GeneratorPropertyOption option in this.Values)
            {
                if (option.Selected)
                {
                    result.Add(option);
                    // In single-selection mode the scan stops at the first selected option in
                    // dictionary enumeration order, so at most one option is returned even if
                    // several are marked.
                    if (!allowMultipleSelections)
                    {
                        break;
                    }
                }
            }
            // Uses GeneratorPropertyOption.CompareTo: by OrderId, then by name.
            result.Sort();
            return result;
        }

        public bool AllowMultipleSelections
		{
			get { return allowMultipleSelections; }
			set
			{
				if (value != allowMultipleSelections)
				{
					allowMultipleSelections = value;
				}
			}
		}

	}
}
