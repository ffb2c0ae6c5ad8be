using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Phoenix.Core
{
    /// <summary>
    /// Reads enum values from their names like StringEnumConverter, but gives the default value
    /// it was made with for a name the enum does not have.
    /// </summary>
    public class StringEnumOrDefaultJsonConverter : StringEnumConverter
    {
        private readonly object defaultValue;

        public StringEnumOrDefaultJsonConverter(object defaultValue)
        {
            this.defaultValue = defaultValue;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (JsonSerializationException)
            {
                return defaultValue;
            }
        }
    }
}
