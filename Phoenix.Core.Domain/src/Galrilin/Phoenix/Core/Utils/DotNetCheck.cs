/*
 * Reports which .NET Framework versions are installed on the machine by reading keys under
 * HKEY_LOCAL_MACHINE. The required version is read once from the "RequiredDotNetFrameworkVersion"
 * app setting, or else the 4.7.2 default, and is held in a static field. The required-version
 * check builds a key from that version's first character, prefers the Client subkey over Full, and
 * hands the subkey to isVersion. isVersion compares the Release value when the version is in a
 * known table, and otherwise compares the Version strings. Registry errors are caught, so the
 * checks report false or -1 instead of throwing.
 */
using System;
using System.Configuration;
using Microsoft.Win32;

using static System.FormattableString;

namespace Galrilin.Phoenix.Core.Utils
{
    public static class DotNetCheck
    {
        /// <summary>
        /// Set once at type initialization, so a change to the config value after first use is not
        /// seen.
        /// </summary>
        private static readonly string _requiredDotNetVersion = GetRequiredDotNetVersion();

        private const string Dot20RegKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727";
        private const string Dot40RegKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4";
        /// <summary>
        /// Completed by the first character of the required version, so "4.7.2" opens "...NDP\v4".
        /// </summary>
        private const string _dotNetRegKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v"; 
        private const string _defaultRequiredDotNetFrameworkVersion= "4.7.2";

        public static bool IsDotNet20Installed
        {
            get
            {
                bool isInstalled = false;
                try
                {
                    isInstalled = Registry.LocalMachine.OpenSubKey(Dot20RegKey) != null;
                }
                catch
                {
                    isInstalled = false;
                }
                return isInstalled;
            }
        }

        public static int DotNet20ServicePack
        {
            get
            {
                // Stays -1 if the framework is absent, if there is no SP value, or if the read
                // fails.
                int servicePack = -1;
                if (IsDotNet20Installed)
                {
                    try
                    {
                        var reg = Registry.LocalMachine.OpenSubKey(Dot20RegKey);
                        if (reg != null)
                        {
                            var value = reg.GetValue("SP");
                            if (value != null)
                            {
                                // A value that is not a DWORD makes this unboxing cast throw, and
                                // the catch below turns that into -1.
                                servicePack = (int)value;
                            }
                        }
                    }
                    catch
                    {
                        servicePack = -1;
                    }
                }
                return servicePack;
            }
        }

        public static bool IsDotNet40Installed
        {
            get
            {
                bool isInstalled = false;
                try
                {
                    isInstalled = Registry.LocalMachine.OpenSubKey(Dot40RegKey) != null;
                }
                catch
                {
                    isInstalled = false;
                }
                return isInstalled;
            }
        }

        public static bool IsRequiredDotNetFrameworkVersionInstalled
        {
            get
            {
                bool isInstalled = false;
                // Only the first character is used, so "4.7.2" yields "4". The setting cannot be
                // empty here because an empty value falls back to the default.
                var key = _dotNetRegKey + _requiredDotNetVersion.Substring(0, 1);
                try
                {
                    var keyNet = Registry.LocalMachine.OpenSubKey(key);
                    if (keyNet != null)
                    {
                        //look for 'client' subkey
                        var subKeyClient = keyNet.OpenSubKey("Client");
                        // When Client exists, Full is never consulted, even if Client's version is
                        // too low.
                        if (subKeyClient != null)
                        {
                            isInstalled = isVersion(subKeyClient);
                        }
                        else
                        {
                            //look for 'full' subkey
                            var subKeyFull = keyNet.OpenSubKey("Full");
                            if (subKeyFull != null)
                            {
                                isInstalled = isVersion(subKeyFull);
                            }
                        }
                    }
                }
                catch
                {
                    isInstalled = false;
                }
                return isInstalled;
            }
        }

        public static string RequiredDotNetFrameworkVersion
        {
            get { return _requiredDotNetVersion; }
        }


        private static bool isVersion(RegistryKey subKey)
        {
            var isInstalled = false;
            var value = subKey.GetValue("Version");
            if (value != null)
            {
                // Both strings must parse; an unparsable installed or required version leaves the
                // result false.
                if (Version.TryParse(value.ToString(), out var installed) &&
                    Version.TryParse(_requiredDotNetVersion, out var required))
                {
                    // The registry Version holds a padded build number, so a known required
                    // version is checked against the Release value instead.
                    var requiredRelease = GetMinimumRelease(required);
                    // The Release value must be stored as an int (DWORD) to be used; any other
                    // type falls back to the Version comparison. For example, required 4.7.2 maps
                    // to 461808, so an installed Release of 528040 passes.
                    if (requiredRelease > 0 && subKey.GetValue("Release") is int installedRelease)
                    {
                        isInstalled = installedRelease >= requiredRelease;
                    }
                    else
                    {
                        // Reached when the required version is not in the table or no int Release
                        // exists; all components are compared in order.
                        isInstalled = installed >= required;
                    }
                }
            }
            return isInstalled;
        }

        /// <summary>
        /// Returns the documented minimum Release value for a framework version, or 0 if unknown.
        /// </summary>
        private static int GetMinimumRelease(Version required)
        {
            // An absent build number is -1 in Version, and Max maps it to 0, so "4.8" matches the
            // "4.8.0" case. The revision is ignored.
            switch (Invariant($"{required.Major}.{required.Minor}.{Math.Max(required.Build, 0)}"))
            {
                case "4.5.0": return 378389;
                case "4.5.1": return 378675;
                case "4.5.2": return 379893;
                case "4.6.0": return 393295;
                case "4.6.1": return 394254;
                case "4.6.2": return 394802;
                case "4.7.0": return 460798;
                case "4.7.1": return 461308;
                case "4.7.2": return 461808;
                case "4.8.0": return 528040;
                case "4.8.1": return 533320;
                default: return 0;
            }
        }

        private static string GetRequiredDotNetVersion()
        {
            var requiredDotNetFrameworkVersion = ConfigurationManager.AppSettings["RequiredDotNetFrameworkVersion"];
            // Both a missing key (null) and an empty value fall back to the built-in default.
            if (string.IsNullOrEmpty(requiredDotNetFrameworkVersion))
            {
                return _defaultRequiredDotNetFrameworkVersion;
            }

            return requiredDotNetFrameworkVersion;
        }
    }

}
