using System;
using System.IO;
using Xunit;

// The host reads and writes the process's console, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SilverlightApplication1.Tests
{
    /// <summary>
    /// Runs the host as a user does, with the given lines as standard input.
    /// </summary>
    internal static class HostRun
    {
        public static (int ExitCode, string Output, string Error) Run(params string[] lines)
        {
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            TextWriter error = Console.Error;
            StringWriter printed = new StringWriter();
            StringWriter errors = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
                Console.SetOut(printed);
                Console.SetError(errors);
                return (Host.Program.Main(), printed.ToString(), errors.ToString());
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
                Console.SetError(error);
            }
        }
    }
}
