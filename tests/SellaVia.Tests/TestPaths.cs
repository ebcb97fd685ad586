using System;
using System.Diagnostics;
using System.IO;

// Windows Forms under Mono is driven from one thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SellaVia.Tests
{
    /// <summary>Where the install tree lies, and how a test runs one of its programs under Mono.</summary>
    static class TestPaths
    {
        public static readonly string Root = FindRoot();
        public static readonly string Install = Path.Combine(Root, "out", "SellaVia");

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "SellaVia.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string NewTempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sellavia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Starts a program of the install tree with mono, as the README starts it.</summary>
        public static Process StartMono(string exe, string args = "")
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }
    }
}
