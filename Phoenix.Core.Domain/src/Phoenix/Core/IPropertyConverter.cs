/*
 * Registers string-producing functions of T by key and builds a string-to-string dictionary.
 */
using System;
using System.Collections.Generic;

namespace Phoenix.Core
{
  public interface IPropertyConverter<T> where T : class
  {
    void RegisterProperty(string key, Func<T, string> expression);
    Dictionary<string, string> Build();
  }
}
