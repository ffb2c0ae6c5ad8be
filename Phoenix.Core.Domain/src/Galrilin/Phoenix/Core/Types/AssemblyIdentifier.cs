/*
 * Identifies an assembly by a name string and a version string, and decides whether one identifier
 * is covered by another. The two strings are either given directly or read from an assembly's
 * display name. IsSupporedBy compares names without regard to case, then compares the dotted
 * version numbers one part at a time. Equals compares both strings without regard to case.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Types
{
    [Serializable]
    public class AssemblyIdentifier : SerializableObject
    {
        #region Fields
        /// <summary>
        /// Both fields start empty, so the version stays an empty string when an assembly's display
        /// name has only one part.
        /// </summary>
        private string name = string.Empty;
        private string version = string.Empty;
        #endregion

        #region Constructors
        public AssemblyIdentifier(string name, string version)
        {
            this.name = name;
            this.version = version;
        }

        public AssemblyIdentifier(Assembly assembly)
        {
            // An assembly display name has the form "Name, Version=a.b.c.d, Culture=...,
            // PublicKeyToken=...". The first part is therefore the simple name, and the second
            // keeps its "Version=" label, which StripVersionLabel removes before any numbers are
            // compared.
            string[] assemblyIdParts = assembly.FullName.Split(',');
            if (assemblyIdParts.Length > 0)
            {
                this.name = assemblyIdParts[0].Trim();
            }
            if (assemblyIdParts.Length > 1)
            {
                this.version = assemblyIdParts[1].Trim();
            }
        }

        #region Serializable Constructor
        protected AssemblyIdentifier(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}
        #endregion // Serializable Constructor
        #endregion // Constructors

        #region Properties
        public string Name
        {
            get { return name; }
        }
        public string Version
        {
            get { return version; }
        }

        #endregion // Properties

        #region Public Methods
        /// <summary>
        /// Assemblies are only valid across the same version on the same platform.
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public bool IsSupporedBy(AssemblyIdentifier identifier)
        {
            bool isSupported = string.Compare(name, identifier.Name, true) == 0;
            if (isSupported)
            {
                // Both sides go through StripVersionLabel first, so a null version becomes an
                // empty string, which splits into one empty part.
                string[] versionParts = StripVersionLabel(version).Split('.');
                string[] currentVersionParts = StripVersionLabel(identifier.Version).Split('.');
                for (int n = 0; n < versionParts.Length; n++)
                {
                    int myVersion;
                    // An empty or non-numeric part fails to parse, so the result is
                    // false.
                    if (!(int.TryParse(versionParts[n], out myVersion)))
                    {
                        isSupported = false;
                        break;
                    }
                    int currentVersion;
                    // Parts that the other version lacks count as zero. Extra parts it has are
                    // never read, because the loop runs only over this version's parts. For
                    // example, 1.2 against 1 fails because 2 > 0, while 1.2 against 1.3.7 passes.
                    if (n <= currentVersionParts.Length - 1)
                    {
                        if (!(int.TryParse(currentVersionParts[n], out currentVersion)))
                        {
                            isSupported = false;
                            break;
                        }
                    }
                    else
                    {
                        currentVersion = 0;
                    }
                    // Each part must be less than or equal to its own counterpart, with no lexical
                    // ordering across parts. So 1.5 against 2.0 fails at the second part, because
                    // 5 > 0.
                    isSupported = myVersion <= currentVersion;
                    if (!(isSupported))
                    {
                        break;
                    }
                }
            }
            return isSupported;
        }

        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj is AssemblyIdentifier)
            {
                AssemblyIdentifier that = obj as AssemblyIdentifier;
                isEqual = (string.Compare(name, that.Name, true) == 0) &&
                    (string.Compare(version, that.Version, true) == 0);
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            return this.name.GetHashCode() ^ this.version.GetHashCode();
        }

        /// <summary>
        /// Trims the value, drops a leading "Version=" in any letter case, and trims again; null
        /// becomes an empty string.
        /// </summary>
        private static string StripVersionLabel(string value)
        {
            const string label = "Version=";
            string trimmed = (value ?? string.Empty).Trim();
            if (trimmed.StartsWith(label, StringComparison.OrdinalIgnoreCase))
            {
                trimmed = trimmed.Substring(label.Length).Trim();
            }
            return trimmed;
        }
        #endregion // Public Methods
    }


}
