/*
 * Marks a log tag with the console colour its lines are written in.
 */
using System;

namespace Phoenix.Core
{
    public class LogColorAttribute : Attribute
    {
        public ConsoleColor Color { get; set; }

        public LogColorAttribute(ConsoleColor color)
        {
            Color = color;
        }
    }
}
