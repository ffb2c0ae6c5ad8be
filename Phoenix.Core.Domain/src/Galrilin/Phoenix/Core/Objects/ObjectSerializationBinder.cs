using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Redirects stored assembly and type names to current types. Registered mappings and types
    /// resolved by plain lookup share one static cache across every instance. Each instance
    /// separately records which registered conversions it applied.
    /// </summary>
    public class ObjectSerializationBinder : SerializationBinder
    {
        /// <summary>
        /// Key that maps the assembly name and type name to a mapped type that
        /// we'll be deserializing to rather than the actual assembly stored in the binary.
        /// </summary>
        private static Dictionary<BindingEntryKey, BindingEntry> bindingEntries;

        /// <summary>
        /// Keeps track of the actual types that were converted.
        /// </summary>
        private Dictionary<Type,Object> convertedTypes;

        /// <summary>
        /// Lock object to make sure the instances are in sync
        /// </summary>
        private static object lockObject;

        /// <summary>
        /// Static constructor sets up the shared binding entries.
        /// </summary>
        static ObjectSerializationBinder()
        {
            // lockObject guards bindingEntries, which is shared by every binder instance and by
            // the static IncludeType and ExcludeType.
            lockObject = new Object();
            bindingEntries = new Dictionary<BindingEntryKey, BindingEntry>();
        }

        /// <summary>
        /// Constructor for deserializing to handle the versioning changes on object hierarchies
        /// </summary>
        public ObjectSerializationBinder() : base()
        {
            // Kept per instance so WasConverted reports only conversions made by this binder.
            this.convertedTypes = new Dictionary<Type, object>();
        }

        /// <summary>
        /// Allows for the inclusion of a custom type mapping to use when deserializing the specified
        /// assembly information into a different type when going from one assembly to another.
        /// </summary>
        /// <param name="oldAssemblyName">Assembly name as stored in the binary</param>
        /// <param name="oldTypeName">Type name as stored in the binary</param>
        /// <param name="newType">Type name and assembly to map the old type to</param>
        public static void IncludeType(string oldAssemblyName, string oldTypeName, Type newType)
        {
            BindingEntryKey key = new BindingEntryKey(oldAssemblyName, oldTypeName);
            lock (lockObject)
            {
                // A registered mapping replaces any existing entry for the key, including one
                // cached earlier by plain lookup, and is flagged as a registered conversion.
                BindingEntry bindingEntry = new BindingEntry(newType, true);
                if (bindingEntries.ContainsKey(key))
                {
                    bindingEntries[key] = bindingEntry;
                }
                else
                {
                    bindingEntries.Add(key, bindingEntry);
                }                
            }
        }

        /// <summary>
        /// Allow for the removal of a custom type mapping for a particular assembly name and type.
        /// </summary>
        /// <param name="oldAssemblyName">Assembly name to be removed</param>
        /// <param name="oldTypeName">Type name to be removed</param>
        public static void ExcludeType(string oldAssemblyName, string oldTypeName)
        {
            BindingEntryKey key = new BindingEntryKey(oldAssemblyName, oldTypeName);
            lock (lockObject)
            {
                // Removing an absent key does nothing. After removal, the next BindToType for that
                // name falls back to loading the stored type and caches it as a non-conversion.
                if (bindingEntries.ContainsKey(key))
                {
                    bindingEntries.Remove(key);
                }
            }
        }

        /// <summary>
        /// Goes through the list of converted types and determines if the type was converted
        /// to a different type.
        /// </summary>
        /// <param name="type">Type to test if it was converted in this instance.</param>
        public bool WasConverted(Type type)
        {
            // True only for target types of registered conversions bound through this instance.
            // Types resolved by ordinary lookup are never recorded.
            return convertedTypes.ContainsKey(type);
        }

        /// <summary>
        /// Determines if the object being deserialized should be remapped to a different type.
        /// This is used for renaming assemblies or namespaces and need to update the deserialization
        /// process.
        /// </summary>
        /// <param name="assemblyName">Assembly name</param>
        /// <param name="typeName">Type name</param>
        /// <returns>Type to bind to.</returns>
        public override Type BindToType(string assemblyName, string typeName)
        {
            BindingEntry bindingEntry = null;
            BindingEntryKey key = new BindingEntryKey(assemblyName, typeName);

            bool found;
            // Only the read is locked. Resolving an unknown type runs outside the lock, and
            // bindType takes the lock again to store its result.
            lock (lockObject)
            {
                found = bindingEntries.TryGetValue(key, out bindingEntry);
            }

            if (!found)
            {
                // If no remapping was done and we don't have an entry
                // then let's see if we can load the type, setting it safely if we can
                bindingEntry = this.bindType(typeName, assemblyName, key, true);
            }

            // Keep track of the actual types we've converted so later on we can perform additional deserialization processing steps.
            if (bindingEntry != null && bindingEntry.IsRegisteredConversion && !convertedTypes.ContainsKey(bindingEntry.Type))
            {
                // The dictionary is used as a set, so its values are always null.
                convertedTypes.Add(bindingEntry.Type, null);
            }

            // A null result leaves type resolution to the formatter's default binding.
            return (bindingEntry != null) ? bindingEntry.Type : null;
        }

        private BindingEntry bindType(string typeName, string assemblyName, BindingEntryKey entryKey, bool ignoreVersion)
        {
            BindingEntry bindingEntry = null;

            if (ignoreVersion)
            {
                assemblyName = assemblyName.Split(',')[0];
            }

            try
            {
                // Type.GetType with a single argument returns null when the type is not found. An
                // unresolved name is therefore cached as an entry whose Type is null, and later
                // lookups of the same key return null without retrying.
                bindingEntry =
                         new BindingEntry(Type.GetType(string.Format("{0}, {1}",
                         typeName, assemblyName)), false);
                lock (lockObject)
                {
                    // If another thread stored an entry for this key first, that entry wins. A
                    // registered conversion added in the meantime is not overwritten by this plain
                    // lookup.
                    if (!bindingEntries.ContainsKey(entryKey))
                    {
                        bindingEntries.Add(entryKey, bindingEntry);
                    }
                    else
                    {
                        bindingEntry = bindingEntries[entryKey];
                    }
                }
            }
            catch
            {
                // With ignoreVersion false, a failure retries once using the simple assembly name.
                // With true, a failure yields null.
                if (!ignoreVersion)
                {
                    bindingEntry = bindType(typeName, assemblyName, entryKey, true);
                }
                else
                {
                    bindingEntry = null;
                }
            }

            return bindingEntry;
        }
    }

    /// <summary>
    /// Class that we'll use in the hash table to bind the assembly name and
    /// friendly name to the one that we will be deserializing
    /// </summary>
    internal class BindingEntry
    {
        /// <summary>
        /// Type to map to
        /// </summary>
        private Type type;

        /// <summary>
        /// True if we explicity registered this type for a conversion, false if we initially loaded it and cached it.
        /// </summary>
        private bool isRegisteredConversion;

        /// <summary>
        /// isRegisteredConversion is true only for entries added by IncludeType; entries cached by
        /// bindType pass false.
        /// </summary>
        public BindingEntry(Type type, bool isRegisteredConversion)
        {
            this.type = type;
            this.isRegisteredConversion = isRegisteredConversion;
        }

        /// <summary>
        /// Get/Set type to deserialize
        /// </summary>
        public Type Type
        {
            get { return type; }
            set
            {
                if (value != type)
                {
                    type = value;
                }
            }
        }

        /// <summary>
        /// Get/Set whether we explicitly registered this type
        /// as a serialization conversion, or if we initially
        /// discovered it and cached it.
        /// </summary>
        public bool IsRegisteredConversion
        {
            get { return isRegisteredConversion; }
            set
            {
                if (value != isRegisteredConversion)
                {
                    isRegisteredConversion = value;
                }
            }
        }
    }

    /// <summary>
    /// This class is used as the key that maps an assembly and a type coming in from the binary
    /// to a new type to use for deserialization.
    /// </summary>
    internal class BindingEntryKey
    {
        /// <summary>
        /// Assembly name
        /// </summary>
        private string assemblyName;

        /// <summary>
        /// Type name
        /// </summary>
        private string typeName;

        /// <summary>
        /// Construct the key
        /// </summary>
        /// <param name="assemblyName">assembly</param>
        /// <param name="typeName">type</param>
        public BindingEntryKey(string assemblyName, string typeName)
        {
            this.assemblyName = assemblyName;
            this.typeName = typeName;
        }

        /// <summary>
        /// Compare two entries
        /// </summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns>True if called for the assembly and type matches.</returns>
        public override bool Equals(object obj)
        {
            BindingEntryKey rhs = obj as BindingEntryKey;
            // Both parts are compared ignoring case, using the current culture's comparison rules.
            return rhs != null && string.Compare(this.assemblyName, rhs.assemblyName, true) == 0 &&
                string.Compare(this.typeName, rhs.typeName, true) == 0;
        }

        /// <summary>
        /// Determines the hashcode from the assembly and type within this class
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same current-culture, case-insensitive comparison as Equals, so equal keys
            // hash alike. A null assembly or type name makes this throw, so both parts must be
            // non-null for any dictionary use.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.assemblyName) ^ StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.typeName);
        }
    }
}
