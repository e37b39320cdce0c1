using System;
using System.IO;
using System.Reflection;

namespace TelveDex.Tests
{
    /// <summary>
    /// Runs xunit's console runner on this assembly, in this process and AppDomain.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            Assembly runner = Assembly.LoadFrom(Path.Combine(folder, "xunit.console.exe"));
            string[] runnerArgs = new string[args.Length + 4];
            runnerArgs[0] = typeof(Program).Assembly.Location;
            runnerArgs[1] = "-noappdomain";
            runnerArgs[2] = "-parallel";
            runnerArgs[3] = "none";
            args.CopyTo(runnerArgs, 4);
            int result = (int)runner.EntryPoint.Invoke(null, new object[] { runnerArgs });
            // Finalize the tests' drawing objects while GDI+ is still up.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return result;
        }
    }
}
