/*
 * Writes a log line to standard output wrapped in ANSI escape codes for the tag's colour instead
 * of setting Console.ForegroundColor; tags with no colour are written plain.
 */
using System;

namespace Phoenix.Core
{
    public static class AnsiLogEmitter
    {
        private static readonly string[] ColorMap = new[]{
            "\x1b[30m",
            "\x1b[34m",
            "\x1b[32m",
            "\x1b[36m",
            "\x1b[31m",
            "\x1b[35m",
            "\x1b[33m",
            "\x1b[37m",
            "\x1b[1;30m",
            "\x1b[1;34m",
            "\x1b[1;32m",
            "\x1b[1;36m",
            "\x1b[1;31m",
            "\x1b[1;35m",
            "\x1b[1;33m",
            "\x1b[1;37m"
        };

        private static readonly string ResetColor = "\x1b[0m";

        public static void AnsiEmitter(Enum logTag, string message)
        {
            var color = EnumHelper.GetColor(logTag);
            // The colour's ConsoleColor number (0 to 15) indexes ColorMap directly, dark shades
            // first and bold forms from 8 up; the reset is appended only when a colour was
            // applied.
            string outColor = color != null ? ColorMap[(int)color.Value] : string.Empty;
            string outReset = color != null ? ResetColor : string.Empty;

            Console.WriteLine(outColor + message + outReset);
        }
    }
}
