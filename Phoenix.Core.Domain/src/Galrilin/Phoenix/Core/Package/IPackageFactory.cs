/*
 * Builds a package from the files at a path, either as a Stream or as a returned string.
 */
using System.IO;

namespace Galrilin.Phoenix.Core.Package
{
  public interface IPackageFactory
  {
    Stream CreateStream(string pathToFiles);

    string CreateFile(string pathToFiles);
  }
}
