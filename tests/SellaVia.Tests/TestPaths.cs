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

        /// <summary>
        /// Runs a public static scenario of this assembly (e.g. "SellaVia.Tests.LauncherTests.L2Scenario") in a program folder,
        /// where Application.StartupPath is that folder as it is for the programs; its exceptions fail the calling test.
        /// </summary>
        public static void RunIn(string folder, string scenario, int timeoutMs = 120000, params string[] args)
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var runner = Path.Combine(Root, "tests", "SellaVia.TestRunner", "bin", "Debug", "SellaVia.TestRunner.exe");
            File.Copy(runner, Path.Combine(folder, "SellaVia.TestRunner.exe"), true);
            foreach (var f in new[] { "SellaVia.Tests.dll", "xunit.assert.dll", "xunit.abstractions.dll", "xunit.core.dll" })
                File.Copy(Path.Combine(bin, f), Path.Combine(folder, f), true);
            var psi = new ProcessStartInfo("mono", "SellaVia.TestRunner.exe " + scenario + " " + string.Join(" ", args))
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // A home of its own, with a desktop, as a user has: Mono keeps its file dialogs' last folder there.
            psi.EnvironmentVariables["HOME"] = Path.Combine(folder, "..", "home");
            Registry(psi, folder);
            Directory.CreateDirectory(Path.Combine(folder, "..", "home", "Desktop"));
            using (var p = Process.Start(psi))
            {
                var error = p.StandardError.ReadToEndAsync();
                bool ended = p.WaitForExit(timeoutMs);
                if (!ended) p.Kill();
                // A program the scenario started (e.g. the crash reporter) may hold its error output open.
                var text = error.Wait(10000) ? error.Result : "";
                Xunit.Assert.True(ended && p.ExitCode == 0, scenario + (ended ? " failed (exit " + p.ExitCode + "):\n" : " timed out:\n") + text);
            }
        }

        /// <summary>The programs of one install root share a Mono registry of their own (LocalMachine included), new with the root as on a new machine.</summary>
        static void Registry(ProcessStartInfo psi, string folder) =>
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.GetFullPath(Path.Combine(folder, "..", "registry"));

        /// <summary>Copies a folder of the install tree (or any build output) to a new temporary install root; returns the copy.</summary>
        public static string CopyProgram(string from, string root, string name)
        {
            var to = Path.Combine(root, name);
            foreach (var d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(d.Replace(from, to));
            Directory.CreateDirectory(to);
            foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(f, f.Replace(from, to), true);
            return to;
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
            Registry(psi, Path.GetDirectoryName(exe));
            return Process.Start(psi);
        }
    }

    /// <summary>The running processes, as /proc shows them (usable inside a scenario too, where TestPaths can't find the tree).</summary>
    static class Running
    {
        /// <summary>Processes other than this one whose command line (with '/' for '\\') contains part.</summary>
        public static int[] Matching(string part)
        {
            var found = new System.Collections.Generic.List<int>();
            foreach (var d in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(d), out pid) || pid == Process.GetCurrentProcess().Id) continue;
                try { if (File.ReadAllText(Path.Combine(d, "cmdline")).Replace('\\', '/').Contains(part)) found.Add(pid); }
                catch (Exception) { }
            }
            return found.ToArray();
        }

        public static void Kill(string part)
        {
            foreach (var pid in Matching(part)) try { Process.GetProcessById(pid).Kill(); } catch (Exception) { }
        }
    }
}
