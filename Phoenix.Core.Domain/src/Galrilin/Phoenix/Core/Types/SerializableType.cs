/*
 * Keeps a type as its name so it can be serialized, and resolves the Type object lazily from that
 * name and caches it. The Type and the loaded flag are NonSerialized, so only typeFullName is
 * meant to travel, and the Type getter rebuilds the type on first read. Setting Type or
 * TypeFullName keeps the name and the cache in step.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Types
{
    [Serializable]
    public class SerializableType : SerializableObject
    {
        /// <summary>
        /// An empty string means no type; the Type getter then returns null without trying to load
        /// anything.
        /// </summary>
        private string typeFullName = String.Empty;
        [NonSerialized()]
        private Type type;
        /// <summary>
        /// True once type holds the result for typeFullName, including after Type has been set to
        /// null.
        /// </summary>
        [NonSerialized()]
        private bool typeLoaded;

        /// <summary>
        /// Initializes a new instance of the SerializableType class.
        /// </summary>
        public SerializableType(Type type)
        {
            // A null type leaves the name empty; otherwise the assembly-qualified name is stored
            // and the type counts as loaded.
            if (type != null)
            {
                typeFullName = type.AssemblyQualifiedName;
                typeLoaded = true;
                this.type = type;
            }
        }

        public SerializableType(string typeFullName)
        {
            if (typeFullName != null)
            {
                this.typeFullName = typeFullName;
            }
        }

        /// <summary>
        /// Deserialization Constructor which initializes a new instance of the SerializableType class.
        /// </summary>
        protected SerializableType(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public Type Type
        {
            get
            {
                // Tries only when the type is not yet loaded. A failed lookup leaves typeLoaded
                // false, so each later read tries again.
                if (!typeLoaded && typeFullName != string.Empty)
                {
                    try
                    {
                        // Type.GetType with throwOnError throws for a name it cannot find,
                        // so the fallback below runs for that case as well as for other
                        // exceptions.
                        type = Type.GetType(typeFullName, true);
                    }
                    catch (Exception)
                    {
                        if (typeFullName.Contains(","))
                        {
                            try
                            {
                                // Try without version number or culture identifier
                                string[] parts = typeFullName.Split(',');
                                if (parts.Length > 1)
                                {
                                    type = Type.GetType(String.Format("{0}, {1}", parts[0], parts[1]));
                                }
                                else if (parts.Length > 0)
                                {
                                    type = Type.GetType(parts[0]);
                                }
                            }
                            catch
                            {
                                type = null;
                            }
                        }
                        else
                        {
                            type = null;
                        }
                    }

                    typeLoaded = (type != null);
                }
                return type;
            }
            // Assigning null stores an empty name and marks the type as loaded, so the getter
            // returns null without a lookup.
            set
            {
                type = value;
                typeLoaded = true;
                if (value != null)
                {
                    typeFullName = type.AssemblyQualifiedName;
                }
                else
                {
                    typeFullName = string.Empty;
                }
            }
        }

        public string TypeFullName
        {
            get { return typeFullName; }
            // Only a changed name clears the cached type, which makes the next Type read resolve
            // the new name.
            set
            {
                if (value != typeFullName)
                {
                    type = null;
                    typeLoaded = false;
                    typeFullName = value;
                }
            }
        }

        /// <summary>
        /// Compares against another SerializableType by stored name, or against a Type by its
        /// FullName. Names built from a Type are assembly-qualified, so a Type matches only when
        /// the stored name is exactly its FullName.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otherSerializableType = obj as SerializableType;
            var equals = false;
            if (otherSerializableType != null)
            {
                equals = Object.Equals(otherSerializableType.typeFullName, typeFullName);
            }
            else
            {
                Type otherType = obj as Type;
                if (otherType != null)
                {
                    equals = Object.Equals(otherType.FullName, typeFullName);
                }
            }
            return equals;
        }

        /// <summary>
        /// Uses the stored name, which matches how Equals compares two SerializableType objects.
        /// </summary>
        public override int GetHashCode()
        {
            return typeFullName.GetHashCode();
        }

    }
}
