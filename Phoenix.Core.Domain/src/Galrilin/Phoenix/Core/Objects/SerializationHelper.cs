/*
 * Custom serialization support for object types. GetObjectData writes each serializable field that
 * the object agrees to include, once per field name. DeserializeObject rebuilds such an object by
 * running a constructor on the existing instance and then assigning fields by name. A value whose
 * type does not fit its field is converted with a TypeConverter or a static Parse(string). Fields
 * with no matching entry are written back into the SerializationInfo with their values after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects
{
    internal static class SerializationHelper
    {
        /// <summary>
        /// Without an id member name, a (Guid) constructor receives a newly generated Guid.
        /// </summary>
        internal static void DeserializeObject(object objectToDeserialize, SerializationInfo info, StreamingContext context)
        {
            DeserializeObject(objectToDeserialize, info, context, null);
        }

        /// <summary>
        /// The constructor is invoked on the already allocated instance, so constructor logic runs
        /// before the stored values overwrite fields. Any SkipConstructorOnDeserialization
        /// attribute with Skip set, including an inherited one, disables this step. A (Guid)
        /// constructor is preferred, fed from the idMemberName entry, which must exist in info;
        /// otherwise a parameterless one is used, and if neither exists no constructor runs.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
                                                Justification = "This is the way Microsoft and others write this code.  Similar pattern in BinaryFormatter classes.")]
        internal static void DeserializeObject(object objectToDeserialize, SerializationInfo info, StreamingContext context, string idMemberName)
        {
            Type objType = objectToDeserialize.GetType();

            MemberInfo[] serializedMemberInfos = null;

            try
            {
                // GetSerializableMembers throws SerializationException for a type not marked
                // serializable. That is reported as an ApplicationException with a localized
                // message.
                serializedMemberInfos = FormatterServices.GetSerializableMembers(objType);
            }
            catch (SerializationException)
            {
                throw new ApplicationException(ResourceStringHelper.GetObjectsResourceString("class.not.serializable"));
            }

            bool runConstructors = true;
            SkipConstructorOnDeserializationAttribute[] skipConstructorAttributes = objType.GetCustomAttributes(typeof(SkipConstructorOnDeserializationAttribute), true) as SkipConstructorOnDeserializationAttribute[];
            if (skipConstructorAttributes != null && skipConstructorAttributes.Length > 0)
            {
                foreach (SkipConstructorOnDeserializationAttribute attr in skipConstructorAttributes)
                {
                    if (attr.Skip)
                    {
                        runConstructors = false;
                    }
                }
            }

            if (runConstructors)  // only if attribute has not been specified to change the behavior
            {
                ConstructorInfo constructorInfo = objType.GetConstructor(new[] { typeof(Guid) });
                if (constructorInfo != null)
                {
                    if (idMemberName != null)
                    {
                        Guid objId = (Guid)info.GetValue(idMemberName, typeof(Guid));
                        constructorInfo.Invoke(objectToDeserialize, new object[] { objId });
                    }
                    else
                    {
                        constructorInfo.Invoke(objectToDeserialize, new object[] { Guid.NewGuid() });
                    }
                }
                else
                {
                    constructorInfo = objType.GetConstructor(Type.EmptyTypes);
                    if (constructorInfo != null)
                    {
                        constructorInfo.Invoke(objectToDeserialize, new object[] { });
                    }
                }
            }


            List<MemberInfo> statefulSetTargetMemberNames = new List<MemberInfo>();


            for (int j = 0; j < serializedMemberInfos.Length; j++)
            {
                // Each member rescans all entries from the start, so the cost grows with members
                // times entries.
                SerializationInfoEnumerator entryEnumerator = info.GetEnumerator();
                bool valueAdded = false;

                while (entryEnumerator.MoveNext())
                {
                    if (entryEnumerator.Name == serializedMemberInfos[j].Name)
                    {
                        FieldInfo fieldInfo = (FieldInfo)serializedMemberInfos[j];

                        // Just set the values if they are of a matching type
                        if (entryEnumerator.Value == null || fieldInfo.FieldType.IsAssignableFrom(entryEnumerator.Value.GetType()))
                        {
                            // A null value, or one whose type is assignable to the field, is set
                            // directly.
                            fieldInfo.SetValue(objectToDeserialize, entryEnumerator.Value);

                            // Mark this one as done
                            valueAdded = true;
                            break;
                        }

                        // The value is non-null here because null was handled above. If conversion
                        // throws, the field keeps its constructed value.
                        TypeConverter converter = TypeDescriptor.GetConverter(entryEnumerator.Value);
                        if (converter != null && converter.CanConvertTo(fieldInfo.FieldType))
                        {
                            try
                            {
                                object convertedValue = converter.ConvertTo(entryEnumerator.Value, fieldInfo.FieldType);
                                fieldInfo.SetValue(objectToDeserialize, convertedValue);
                            }
                            catch (Exception)
                            {
                                valueAdded = true;
                            }
                        }
                        else if (entryEnumerator.Value is string)
                        {
                            // For example, the string "42" for an int field goes through
                            // int.Parse. A missing Parse method or a failing one leaves the field
                            // unchanged.
                            try
                            {
                                MethodInfo staticParse = fieldInfo.FieldType.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public, null,
                                                                                        new Type[] { entryEnumerator.Value.GetType() }, null);
                                if (staticParse != null)
                                {
                                    object convertedValue = staticParse.Invoke(null, new object[] { entryEnumerator.Value });
                                    fieldInfo.SetValue(objectToDeserialize, convertedValue);
                                }
                            }
                            catch (Exception)
                            {
                                valueAdded = true;
                            }
                        }

                        // Mark this one as done
                        valueAdded = true;
                        break;
                    }
                }

                // If default values aren't used, then record this member, and ensure we insert a default value
                if (!valueAdded)
                {
                    statefulSetTargetMemberNames.Add(serializedMemberInfos[j]);
                }
            }

            // Adds each unmatched field's current value to info under the field's name, so info
            // ends up with an entry for every serializable field.
            for (int i = 0; i < statefulSetTargetMemberNames.Count; i++)
            {
                FieldInfo fieldInfo = (FieldInfo)statefulSetTargetMemberNames[i];
                info.AddValue(fieldInfo.Name, fieldInfo.GetValue(objectToDeserialize));
            }
        }

        /// <summary>
        /// CanIncludeInSerializationStream lets the object exclude fields for a given context. The
        /// name dictionary keeps only the first field of any shared name, such as the same private
        /// name declared in a base class and a derived class, because AddValue throws on duplicate
        /// names.
        /// </summary>
        internal static void GetObjectData(ISerializableObject objectToSerialize, SerializationInfo info, StreamingContext context)
        {
            MemberInfo[] mi = null;

            try
            {
                mi = FormatterServices.GetSerializableMembers(objectToSerialize.GetType());
            }
            catch (SerializationException)
            {
                throw new ApplicationException(ResourceStringHelper.GetObjectsResourceString("class.not.serializable"));
            }

            Dictionary<string, object> itemsAdded = new Dictionary<string, object>();
            for (int j = 0; j < mi.Length; j++)
            {
                FieldInfo fi = (FieldInfo)mi[j];
                if (objectToSerialize.CanIncludeInSerializationStream(fi, context))
                {
                    if (!itemsAdded.ContainsKey(fi.Name))
                    {
                        info.AddValue(fi.Name, fi.GetValue(objectToSerialize));
                        itemsAdded.Add(fi.Name, null);
                    }
                }
            }
        }
    }
}
