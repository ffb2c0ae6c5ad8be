/*
 * Declares a named property bag that is read and written by string property name. Values come back
 * as object, as a generic T, or through typed getters for bool, int, long, double and string, and
 * each of these has an overload that takes a fallback default. Matching Set overloads store
 * values, including an object overload. Reset, Merge with a ConfigurationMergeType, Properties and
 * Contains act on the set as a whole.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Configuration
{
    public interface IConfiguration
    {
        string Name { get; set; }
        void Reset();
        void Merge(IConfiguration configuration, ConfigurationMergeType mergeType);
        List<string> Properties();
        bool Contains(string propertyName);
        object Get(string propertyName);
        T Get<T>(string propertyName);
        object Get(string propertyName, object defaultValue);
        bool GetAsBool(string propertyName);
        bool GetAsBool(string propertyName, bool defaultValue);
        int GetAsInt(string propertyName);
        int GetAsInt(string propertyName, int defaultValue);
        long GetAsLong(string propertyName);
        long GetAsLong(string propertyName, long defaultValue);
        double GetAsDouble(string propertyName);
        double GetAsDouble(string propertyName, double defaultValue);
        string GetAsString(string propertyName);
        string GetAsString(string propertyName, string defaultValue);
        void Set(string propertyName, object value);
        void Set(string propertyName, bool value);
        void Set(string propertyName, int value);
        void Set(string propertyName, long value);
        void Set(string propertyName, double value);
        void Set(string propertyName, string value);
    }
}
