/*
 * Describes one expression parameter: its name and description as resource strings, its parameter
 * type, the operand types it accepts and whether it is unlimited. The constructor sets every
 * value. Name, Description, ParameterType and Unlimited can be reassigned later, while DataTypes
 * stays fixed.
 */
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
    public class ParameterInformation
    {
        private ParameterType parameterType;
        private ResourceString name;
        private ResourceString description;
        /// <summary>
        /// Set only by the constructor; no setter exposes it.
        /// </summary>
        private OperandType dataTypes;
        private bool unlimited;
        #region Constructors / Destructor

        /// <summary>
        /// The argument order differs from the field order: unlimited comes before dataTypes, so
        /// callers passing positional arguments must follow this signature.
        /// </summary>
        public ParameterInformation(ResourceString name, ResourceString description, ParameterType parameterType, bool unlimited, OperandType dataTypes)
        {
            this.name = name;
            this.description = description;
            this.parameterType = parameterType;
            this.dataTypes = dataTypes;
            this.unlimited = unlimited;
        }
        #endregion

        #region Instance Properties

        public ParameterType ParameterType
        {
            get
            {
                return parameterType;
            }
            set
            {
                // The comparison only skips assigning an equal value; no notification or other
                // effect follows, so this and the similar setters below behave like plain
                // assignments.
                if (parameterType != value)
                {
                    parameterType = value;
                }
            }
        }

        public ResourceString Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                }
            }
        }

        public ResourceString Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description != value)
                {
                    description = value;
                }
            }
        }

        public OperandType DataTypes
        {
            get
            {
                return dataTypes;
            }
        }

        public bool Unlimited
        {
            get
            {
                return unlimited;
            }
            set
            {
                if (unlimited != value)
                {
                    unlimited = value;
                }
            }
        }

        #endregion
    }
}
