/*
 * Keeps a configure token, a core token and a Unix-millisecond expiry in one shared static
 * Credentials object, and persists that object in the executable's connectionStrings section. Save
 * serializes the object to JSON, passes it through ApiConfig.Encrypt, and writes it under a fixed
 * entry name with RSA section protection. RecoveryFromMemory reads the entry back through
 * ApiConfig.Decrypt and replaces the shared object, which IsConfigRTokenValid then checks against
 * UTC now. The setters change only memory until the next Save.
 */
using Newtonsoft.Json;
using System;
using System.Configuration;

namespace Phoenix.Uploader.Infra.Data.API
{
    internal sealed class ConfigRCoreTokenCache
    {
        private static readonly string KeyConnectionString = "CmosDrakeDatabase";
        /// <summary>
        /// RecoveryFromMemory swaps in a new instance, so a reference captured earlier stops
        /// tracking later reads.
        /// </summary>
        public static ConfigureCoreCredentials Credentials = new ConfigureCoreCredentials();

        public sealed class ConfigureCoreCredentials
        {
            public String ConfigureToken { get; set; }
            public String CoreToken { get; set; }
            /// <summary>
            /// Unix time in milliseconds, which IsConfigRTokenValid treats as the moment the tokens
            /// stop being valid.
            /// </summary>
            public long ValidAt { get; set; }
        }

        public static void Save(string configureToken, string coreToken, long validAt)
        {
            Credentials.ConfigureToken = configureToken;
            Credentials.CoreToken = coreToken;
            Credentials.ValidAt = validAt;

            var json = ApiConfig.Encrypt(JsonConvert.SerializeObject(Credentials));

            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ConfigurationSection csection = config.ConnectionStrings;

            // The section is unprotected so its entry can be replaced, and in either case it is
            // unprotected when the protection step below runs.
            if (csection.SectionInformation.IsProtected)
                csection.SectionInformation.UnprotectSection();

            try
            {
                // Removes only the token entry by name, if present, before it is added again.
                config.ConnectionStrings.ConnectionStrings.Remove(KeyConnectionString);
            }
            catch (Exception) { }

            ConnectionStringSettings cConnection = new ConnectionStringSettings(KeyConnectionString, json);
            config.ConnectionStrings.ConnectionStrings.Add(cConnection);

            if (!csection.SectionInformation.IsProtected)
            {
                csection.SectionInformation.ProtectSection("RSAProtectedConfigurationProvider");
                csection.SectionInformation.ForceSave = true;

                try
                {
                    config.Save(ConfigurationSaveMode.Full, true);
                    // Refreshing drops the cached section so that a later RecoveryFromMemory reads
                    // the new entry. A failed save or refresh is ignored and leaves only the
                    // in-memory Credentials updated.
                    ConfigurationManager.RefreshSection("connectionStrings");
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Returns true with the stored values when the entry exists and decodes. Any exception,
        /// including a null JSON result, gives false with empty strings and zero.
        /// </summary>
        public static bool RecoveryFromMemory(out string configureToken, out string coreToken, out long validAt)
        {
            configureToken = String.Empty;
            coreToken = String.Empty;
            validAt = 0;

            try
            {
                if(ConfigurationManager.ConnectionStrings.Count == 0)
                    return false;

                // The token entry is looked up by name, wherever Save left it.
                if(ConfigurationManager.ConnectionStrings[KeyConnectionString] == null)
                    return false;

                var recovered = JsonConvert.DeserializeObject<ConfigureCoreCredentials>(ApiConfig.Decrypt(ConfigurationManager.ConnectionStrings[KeyConnectionString].ConnectionString));

                configureToken = recovered.ConfigureToken;
                coreToken = recovered.CoreToken;
                validAt = recovered.ValidAt;
                Credentials = recovered;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsConfigRTokenValid()
        {
            try
            {
                string configureToken;
                string coreToken;
                long validAt;

                var foundCredentials = RecoveryFromMemory(out configureToken, out coreToken, out validAt);

                if (!foundCredentials) 
                    return false;
                
                DateTime dateTimeValidAt = GetTokenValidAt();

                // True while now is at or before the expiry. With ValidAt five minutes ahead the
                // difference is -5 minutes, giving true, and one minute past it is +1, giving
                // false.
                return DateTime.UtcNow.Subtract(dateTimeValidAt).TotalMinutes <= 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetConfigRToken()
        {
            return Credentials.ConfigureToken;
        }

        public static void SetConfigRToken(string _token)
        {
            // Null, empty or unchanged tokens are ignored, so a blank value never clears the
            // cached one.
            if (_token == Credentials.ConfigureToken || string.IsNullOrEmpty(_token))
                return;

            Credentials.ConfigureToken = _token;
        }

        public static string GetCoreToken()
        {
            return Credentials.CoreToken;
        }

        public static void SetCoreToken(string _token)
        {
            if (_token == Credentials.CoreToken || string.IsNullOrEmpty(_token))
                return;

            Credentials.CoreToken = _token;
        }

        public static DateTime GetTokenValidAt()
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(Credentials.ValidAt).UtcDateTime;
        }

        public static void SetTokenValidAt(long _validAt)
        {
            // The expiry only moves forward: a smaller value is ignored, and an equal one rewrites
            // the same number.
            if (_validAt < Credentials.ValidAt)
                return;

            Credentials.ValidAt = _validAt;
        }
    }
}
