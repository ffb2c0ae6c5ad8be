/*
 * Keeps a set of column-name to value pairs, with names matched case-insensitively under the
 * current culture. The indexer reads and writes entries. ColumnNames and ToString both use
 * getColumnNames for a sorted name list, and ToString formats one localized line per column in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Data.Mapping
{
    [Serializable]
    public class ProfileIdentifier : SerializableObject
    {

        Dictionary<string, object> data;

        public ProfileIdentifier()
        {
            // Case-insensitive keys mean "Site" and "SITE" address the same entry, so setting one
            // replaces the other's value.
            data = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
        }

        protected ProfileIdentifier(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public object this[string columnName]
        {
            get
            {
                object result = null;
                // A missing name yields null, so a stored null cannot be told apart from an absent
                // column.
                if (data.ContainsKey(columnName))
                {
                    result = data[columnName];
                }
                return result;
            }
            set
            {
                if (data.ContainsKey(columnName))
                {
                    data[columnName] = value;
                }
                else
                {
                    data.Add(columnName, value);
                }
            }
        }

        public string[] ColumnNames
        {
            get { return getColumnNames(); }
        }

        public void RemoveIdentifierPortion(string columnName)
        {
            // Removing a name that is not present does nothing.
            if (data.ContainsKey(columnName))
            {
                data.Remove(columnName);
            }
        }

        public override string ToString()
        {
            string[] columnNames = getColumnNames();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < columnNames.Length; i++)
            {
                sb.Append((string)ResourceStringHelper.GetMappingsResourceString("profile.id.to.string.value", columnNames[i], data[columnNames[i]]));
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        private string[] getColumnNames()
        {
            string[] columnNames = new string[data.Count];
            data.Keys.CopyTo(columnNames, 0);
            // Sorting makes ColumnNames and the ToString output independent of dictionary order.
            Array.Sort(columnNames);
            return columnNames;
        }

    }
}
