// Stands in for Unity's engine so that the library runs outside it: only the members that src/ uses.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes each message as one line: Log to standard output, warnings and errors to standard error.
    /// The context object is accepted and not shown.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message, Object context)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogWarning(object message, Object context)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message, Object context)
        {
            Console.Error.WriteLine(message);
        }
    }
}
