/*
 * A member-less marker attribute that can be applied to properties only.
 */
using System;

namespace Galrilin.Phoenix.Core.Workflow
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PaletteItemNameAttribute : Attribute
    {
    }
}
