/*
 * Converts a DestinationPathVariableCollection to and from BinaryFormatter bytes. Serializing
 * writes the whole object graph to an in-memory stream. Deserializing reads it back through a
 * binder that accepts only a fixed list of type names. Any failure during reading is wrapped in
 * InvalidDestinationPathVariableCollection, so callers handle one exception type for unreadable or
 * unexpected data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings
{
    /// <summary>
    /// This class is responsible for deserialization and serialization of <see cref="DestinationPathVariableCollection"/>
    /// </summary>
    public class DestinationPathVariableCollectionSerializer
    {
        public static DestinationPathVariableCollection DeserializeDestinationPathVariableCollection(byte[] bytes)
        {
            Trace.LogEnter("DestinationPathVariableCollectionSerializer", "DeserializeDestinationPathVariableCollection");

            // A null array makes the MemoryStream constructor throw ArgumentNullException here,
            // outside the try, so that error is not wrapped.
            MemoryStream memStream = new MemoryStream(bytes);
            IFormatter binaryFormatter = new BinaryFormatter();
            // The binder sees each type name in the stream and throws for any that is not on its
            // list.
            binaryFormatter.Binder = new AllowedTypesBinder();
            DestinationPathVariableCollection nt = null;
            try
            {
                // The as cast yields null rather than throwing when the root object is another
                // allowed type, such as a string, so callers can receive null.
                nt = binaryFormatter.Deserialize(memStream) as DestinationPathVariableCollection;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                // Binder rejections reach the caller as the inner exception of this one.
                throw new InvalidDestinationPathVariableCollection("Destination path variable collection could not be deserialized. The information can be old or corrupted.", ex);
            }
            finally
            {
                if (memStream != null)
                {
                    memStream.Close();
                }
            }
            return nt;
        }

        public static byte[] SerializeDestinationPathVariableCollection(DestinationPathVariableCollection destinationPathVariableCollection)
        {
            Trace.LogEnter("DestinationPathVariableCollectionSerializer", "SerializeDestinationPathVariableCollection");

            MemoryStream memoryStram = new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            // Writes the whole graph, including the inner SortedDictionary and each
            // DestinationPathVariable.
            formatter.Serialize(memoryStram, destinationPathVariableCollection);
            byte[] bValue = memoryStram.ToArray();
            memoryStram.Close();
            return bValue;
        }

        /// <summary>
        /// Restricts deserialization to the types that make up a destination path variable collection
        /// </summary>
        private sealed class AllowedTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Names are compared with their generic arguments stripped. SortedDictionary`2
            /// therefore covers any instantiation whose arguments also pass the argument check. The
            /// comparer, set and pair entries cover the parts the sorted dictionary writes for
            /// itself.
            /// </summary>
            private static readonly HashSet<string> s_allowedTypeNames = new HashSet<string>
            {
                typeof(DestinationPathVariableCollection).FullName,
                typeof(DestinationPathVariable).FullName,
                typeof(enBasicTypes).FullName,
                "System.String",
                "System.Collections.Generic.SortedDictionary`2",
                "System.Collections.Generic.SortedDictionary`2+KeyValuePairComparer",
                "System.Collections.Generic.TreeSet`1",
                "System.Collections.Generic.SortedSet`1",
                "System.Collections.Generic.GenericComparer`1",
                "System.Collections.Generic.KeyValuePair`2",
            };

            /// <summary>
            /// Throws SerializationException when either the base name or any generic argument name
            /// is not listed. For a non-generic name, genericStart is -1, so the argument loop
            /// never runs.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string baseTypeName = typeName ?? string.Empty;
                // The text from the first '[' onward is cut off here; the generic arguments are
                // checked below.
                int genericStart = baseTypeName.IndexOf('[');
                if (genericStart >= 0)
                {
                    // For example, System.Collections.Generic.KeyValuePair`2[[System.String,
                    // mscorlib],[...]] becomes System.Collections.Generic.KeyValuePair`2.
                    baseTypeName = baseTypeName.Substring(0, genericStart);
                }

                if (!s_allowedTypeNames.Contains(baseTypeName))
                {
                    throw new SerializationException(string.Format("Type '{0}' is not allowed in a destination path variable collection.", typeName));
                }

                // Each type name that follows a '[' is a generic argument and must also be allowed.
                for (int i = genericStart; i >= 0 && i < typeName.Length; i++)
                {
                    if (typeName[i] != '[')
                    {
                        continue;
                    }
                    // A name runs until the next bracket or comma. In [[System.String, mscorlib]],
                    // the outer bracket yields an empty name that is skipped, and the inner one
                    // yields System.String. Assembly names after a comma are never checked as type
                    // names.
                    int nameEnd = typeName.IndexOfAny(new char[] { '[', ']', ',' }, i + 1);
                    if (nameEnd < 0)
                    {
                        nameEnd = typeName.Length;
                    }
                    string argumentName = typeName.Substring(i + 1, nameEnd - i - 1).Trim();
                    if (argumentName.Length > 0 && !s_allowedTypeNames.Contains(argumentName))
                    {
                        throw new SerializationException(string.Format("Type '{0}' is not allowed in a destination path variable collection.", typeName));
                    }
                }

                // Returning null after the checks lets the formatter resolve the type from the
                // assembly name in the stream in its usual way.
                return null;
            }
        }
    }
}
