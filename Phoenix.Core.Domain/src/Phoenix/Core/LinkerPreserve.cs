using System;
using Akavache.Sqlite3;

namespace Phoenix.Core
{
    /// <summary>
    /// Special Class trying to prevent link failure caused by iOS on Device to be too aggressive
    /// </summary>
    [Preserve()]
    public static class LinkerPreserve
    {
        static LinkerPreserve(){
            // The type reference keeps the SQLite blob cache from being stripped; the throw means
            // this constructor must never actually run.
            throw new Exception (typeof(SQLitePersistentBlobCache).FullName);
        }
    }

    /// <summary>
    /// Preserve attribute.
    /// </summary>
    public class PreserveAttribute : Attribute
    {
        /// <summary>
        /// Matched by name by the linker, so this class needs no members.
        /// </summary>
        public PreserveAttribute()
        {
        }
    }
}
