using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// This class contains Phoenix specific COM call wrappers.  The main purpose of these
    /// wrappers are to support calling from .net /w cs and vb support.
    /// </summary>
    public sealed class ComApi
    {

        /// <summary>
        /// Get a COM ITypeLib object from a COM DLL, TLB, OLB file
        /// </summary>
        /// <param name="fileName">A COM DLL, TLB, OLB file</param>
        /// <returns>COM ITypeLib object</returns>
        [DllImport( "oleaut32.dll", EntryPoint = "LoadTypeLib", CharSet = CharSet.Unicode, PreserveSig = false )]
        public static extern ITypeLib LoadTypeLib( [In, MarshalAs( UnmanagedType.LPWStr )] string fileName );
    }
}
