/*
 * Holds the ConfigR token, its validity time and the Core token for the API use cases. The setters
 * change the values the service holds, and the use cases call Save after setting values.
 */
using System;
using Phoenix.Core.Domain.Entities.API;

namespace Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService
{
    public interface IApiStorageCredentialsService
    {
        
        // Configr Core App Credentials
        ConfigRCoreCredentials ConfigRCoreAppCredentials { get; }

        
        
        // Save && Recovery
        bool  Save();
        bool Recovery();

        
        // ConfigR Token
        
        string GetConfigRToken();
        void SetConfigRToken(string configRToken);

        bool  IsValidConfigRToken();
        
        
        
        // Valid At ConfigR Token
        
        DateTime GetValidAtFromConfigRToken();
        /// <summary>
        /// Receives the raw validAt number from the token response; GetValidAtFromConfigRToken
        /// hands it back as a DateTime.
        /// </summary>
        void SetValidAtFromConfigRToken(long validAt);
        
        
        
        // Core Token
        
        string GetCoreToken();
        void SetCoreToken(string coreToken);


    }
}
