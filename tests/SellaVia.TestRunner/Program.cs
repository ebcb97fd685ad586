/*
 * Loads SellaVia.Tests.dll from the runner's own folder, finds the public static method named by
 * the first argument, and invokes it with the remaining arguments; it returns exit code 0 on
 * success, or prints the failure and returns 1.
 */
using System;
using System.IO;
using System.Reflection;

namespace SellaVia.TestRunner
{
    /// <summary>Usage: SellaVia.TestRunner.exe Namespace.Type.Method [args...] — runs a public static scenario of SellaVia.Tests.dll.</summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                var tests = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SellaVia.Tests.dll"));
                // The last dot splits the name into type and method, so
                // "SellaVia.Tests.BugReportTests.CrashReportScenario" gives the type
                // SellaVia.Tests.BugReportTests and the method CrashReportScenario.
                int dot = args[0].LastIndexOf('.');
                var method = tests.GetType(args[0].Substring(0, dot), true).GetMethod(args[0].Substring(dot + 1));
                var rest = new string[args.Length - 1];
                Array.Copy(args, 1, rest, 0, rest.Length);
                // A method without parameters gets no arguments; any other method gets every
                // argument after the name as its single string[] parameter.
                method.Invoke(null, method.GetParameters().Length == 0 ? null : new object[] { rest });
                return 0;
            }
            catch (Exception e)
            {
                // Reflection wraps a scenario's own exception in TargetInvocationException, so the
                // inner exception is printed when there is one.
                Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
                return 1;
            }
        }
    }
}
