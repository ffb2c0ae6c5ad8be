/*
 * Reads a file at a path and returns the result as a string.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxNativeStorageService
    {
        String ReadFile(string path);
    }
}
