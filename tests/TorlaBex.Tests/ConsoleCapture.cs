using System;
using System.IO;
using Xunit;

// The console is shared by the whole process, so tests that read it must not run beside others.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorlaBex.Tests
{
    static class ConsoleCapture
    {
        /// <summary>
        /// Runs the action and returns what it wrote to standard output and to standard error.
        /// </summary>
        public static (string output, string error) Run(Action action)
        {
            TextWriter oldOut = Console.Out, oldError = Console.Error;
            StringWriter output = new StringWriter(), error = new StringWriter();
            Console.SetOut(output);
            Console.SetError(error);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetError(oldError);
            }
            return (output.ToString(), error.ToString());
        }
    }
}
