/*
 * Returns a list of string selections for a setting key.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxPrivacySettingServices
    {
        List<Selection<string>> GetSelectionTree(string key);
    }
}
