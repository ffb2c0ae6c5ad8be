/*
 * Holds a core token, a ConfigR token and a ValidAt time in Unix milliseconds, built either
 * through the checking constructor or from JSON. The constructor and the ConfigR and ValidAt
 * setters reject empty tokens and out-of-range times through AppException. SetCoreToken and
 * ConvertFromJson assign values without these checks.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phoenix.Core.Domain.Validation;

namespace Phoenix.Core.Domain.Entities.API
{
  public sealed class ConfigRCoreCredentials
  {
    public string CoreToken { get; private set; }
    public long ValidAt { get; private set; }
    public string ConfigRToken { get; private set; }

    /// <summary>
    /// Leaves both tokens null and ValidAt zero, to be filled by ConvertFromJson or the setters.
    /// </summary>
    public ConfigRCoreCredentials() { }

    public ConfigRCoreCredentials(string coreToken, string configRToken, long validAt)
    {
      // All three values are checked before any property is assigned.
      CoreTokenValidation(coreToken);
      ValidAtValidation(validAt);
      ConfigRTokenValidation(configRToken);

      CoreToken = coreToken;
      ValidAt = validAt;
      ConfigRToken = configRToken;
    }

    public void ConvertFromJson(string json)
    {
      // The cast throws InvalidCastException when the JSON root is not an object, for example an
      // array.
      JObject @object = (JObject)JsonConvert.DeserializeObject(json);

      ValidAt = @object.GetValue("ValidAt").Value<long>();
      CoreToken = @object.GetValue("CoreToken").Value<string>();
      ConfigRToken = @object.GetValue("ConfigRToken").Value<string>();
    }

    public void SetCoreToken(string coreToken) { CoreToken = coreToken; }

    public void SetConfigRToken(string configRToken)
    {
      ConfigRTokenValidation(configRToken);
      ConfigRToken = configRToken;
    }

    public void SetValidAt(long validAt)
    {
      ValidAtValidation(validAt);
      ValidAt = validAt;
    }

    private void ConfigRTokenValidation(string configRToken)
    {
      AppException.When(string.IsNullOrEmpty(configRToken), "ConfigR token is null or empty");
    }

    private void CoreTokenValidation(string coreToken)
    {
      AppException.When(string.IsNullOrEmpty(coreToken), "Core token is null or empty");
    }

    private void ValidAtValidation(long validAt)
    {
      try
      {
        // Only the range matters here: FromUnixTimeMilliseconds throws for values DateTimeOffset
        // cannot hold, so 0 or -1 pass while long.MaxValue is rethrown as AppException.
        DateTimeOffset dateTimeOffset = System.DateTimeOffset.FromUnixTimeMilliseconds(validAt);
      }
      catch (ArgumentOutOfRangeException)
      {
        throw new AppException("Valid At of configure Token not valid");
      }
    }
  }
}
