/*
 * One selectable option of a generator property, identified by a Guid and displayed by a
 * resource-string name, with a selected flag and an order number. The shorter constructors chain
 * to the four-argument one, defaulting to unselected and order 0. CompareTo orders options by
 * OrderId and then by name, which is what lets a list of options be sorted.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable.Generator
{
    [Serializable]
    public class GeneratorPropertyOption : SerializableObject, IComparable
    {
        private bool selected;
        private Guid id;
        private int orderId;

        public GeneratorPropertyOption(Guid id, ResourceString optionName)
            : this(id, optionName, false, 0)
        {
        }

        public GeneratorPropertyOption(Guid id, ResourceString optionName, bool selected)
            : this(id, optionName, selected, 0)
        {
        }
        /// <summary>
        /// Initialised to ResourceString.Empty, but each public constructor replaces it with the
        /// name passed in.
        /// </summary>
        private ResourceString optionName = ResourceString.Empty;

        public GeneratorPropertyOption(Guid id, ResourceString optionName, bool selected, int orderId)
        {
            this.id = id;
            this.optionName = optionName;
            this.selected = selected;
            this.orderId = orderId;
        }
        /// <summary>
        /// constructor used for serialization
        /// </summary>
        protected GeneratorPropertyOption(SerializationInfo info, StreamingContext context)
        {
        }

        public ResourceString OptionName
        {
            get { return optionName; }
            set
            {
                if (value != optionName)
                {
                    optionName = value;
                }
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (value != selected)
                {
                    selected = value;
                }
            }
        }

        public Guid Id
        {
            get { return id; }
            set
            {
                if (value != id)
                {
                    id = value;
                }
            }
        }

        public int OrderId
        {
            get { return orderId; }
            set
            {
                if (value != orderId)
                {
                    orderId = value;
                }
            }
        }

        public int CompareTo(object obj)
        {
            int result;
            // Any other object, including null, returns -1, so this option sorts before it.
            GeneratorPropertyOption op = obj as GeneratorPropertyOption;
            if (op != null)
            {
                // Example: options with OrderId 1 and 2 are ordered by OrderId alone, and the name
                // is never compared.
                result = this.OrderId.CompareTo(op.OrderId);
                if (result == 0)
                {
                    // On an OrderId tie the names decide; for example, two options that both have
                    // OrderId 0 are ordered by their ResourceString comparison.
                    result = this.OptionName.CompareTo(op.OptionName);
                }
            }
            else
            {
                result = -1;
            }
            return result;
        }
    }





}
