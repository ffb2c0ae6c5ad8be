/*
 * Returns the access passwords for the DEA and support areas as strings, one getter for each.
 */
namespace Phoenix.Application.Interfaces.Services.AppStorageService
{
    public interface IAppStorageService
    {
        
        /********************
         * Phoenix - DEA
         ********************/
        string GetDEAPasswordAccess();

        /********************
        * Phoenix - Support
        ********************/
        string GetSupportPasswordAccess();
        
        
        
    }
}
