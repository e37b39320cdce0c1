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
            string[] runnerArgs = { typeof(Program).Assembly.Location, "-noappdomain", "-parallel", "none" };
            return (int)runner.EntryPoint.Invoke(null, new object[] { runnerArgs });
        }
    }
}
