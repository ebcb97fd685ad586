using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SellaVia.Tests
{
    /// <summary>The tax disk's stand-in (stubs/SkpDevice) on a copy of its sample data; the native shim finds it through SKPDEVICE_PORT.</summary>
    sealed class DiskStandIn : IDisposable
    {
        readonly Process _process;
        public readonly string DataDir = TestPaths.NewTempDir();

        public DiskStandIn()
        {
            foreach (var f in Directory.GetFiles(Path.Combine(TestPaths.Root, "stubs", "SkpDevice", "data")))
                File.Copy(f, Path.Combine(DataDir, Path.GetFileName(f)));
            int port = VendorStandIn.FreePort();
            // Set on this process's environment, so only processes started afterwards inherit it;
            // a second DiskStandIn overwrites the first one's port.
            Environment.SetEnvironmentVariable("SKPDEVICE_PORT", port.ToString());
            _process = TestPaths.StartMono(Path.Combine(TestPaths.Root, "stubs", "SkpDevice", "bin", "Debug", "SkpDevice.exe"),
                "--dir \"" + DataDir + "\" --port " + port);
            VendorStandIn.WaitForPort(port);
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException once the process has already exited, so
            // Dispose still succeeds after the server ended.
            try { _process.Kill(); } catch (InvalidOperationException) { }
        }
    }

    /// <summary>Debian's aiosmtpd, keeping each mail it receives in a Maildir.</summary>
    sealed class MailServer : IDisposable
    {
        readonly Process _process;
        public readonly int Port = VendorStandIn.FreePort();
        public readonly string MailDir = Path.Combine(TestPaths.NewTempDir(), "mail");

        public MailServer()
        {
            _process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:" + Port + " -c aiosmtpd.handlers.Mailbox \"" + MailDir + "\"") { UseShellExecute = false });
            VendorStandIn.WaitForPort(Port);
        }

        /// <summary>
        /// The Mailbox handler delivers into new/; before the first mail that folder may not exist,
        /// so an empty array is returned.
        /// </summary>
        public string[] Mails => Directory.Exists(Path.Combine(MailDir, "new")) ? Directory.GetFiles(Path.Combine(MailDir, "new")) : new string[0];

        public void Dispose()
        {
            try { _process.Kill(); } catch (InvalidOperationException) { }
        }
    }

    /// <summary>Debian's pyftpdlib serving a writable folder to user sellavia; its log names each finished transfer.</summary>
    sealed class FtpServer : IDisposable
    {
        readonly Process _process;
        public readonly int Port = VendorStandIn.FreePort();
        public readonly string Dir = TestPaths.NewTempDir();
        /// <summary>
        /// A sibling file of Dir rather than a file inside it, so the log is not part of the served
        /// folder.
        /// </summary>
        public string Log => Dir + ".ftplog";

        public FtpServer()
        {
            // The shell performs the 2> redirect of pyftpdlib's log; exec replaces the shell with
            // Python, so Kill reaches the server itself.
            _process = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"exec /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p " + Port +
                " -u sellavia -P sellavia -w -d '" + Dir + "' 2> '" + Log + "'\"") { UseShellExecute = false });
            VendorStandIn.WaitForPort(Port);
        }

        public void Dispose()
        {
            try { _process.Kill(); } catch (InvalidOperationException) { }
        }
    }

    /// <summary>The vendor servers' stand-in (stubs/VendorServer), started on a free local port for a test.</summary>
    sealed class VendorStandIn : IDisposable
    {
        readonly Process _process;
        public readonly int Port;
        public readonly string DataDir = TestPaths.NewTempDir();

        /// <summary>
        /// extraArgs is appended to the command line unquoted and unchanged.
        /// </summary>
        public VendorStandIn(string extraArgs = "")
        {
            Port = FreePort();
            _process = TestPaths.StartMono(Path.Combine(TestPaths.Root, "stubs", "VendorServer", "bin", "Debug", "VendorServer.exe"),
                "--port " + Port + " --data \"" + DataDir + "\" " + extraArgs);
            WaitForPort(Port);
        }

        public static void WaitForPort(int port)
        {
            // Up to 100 attempts 100 ms apart, roughly 10 s plus connect time, before giving up.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("stand-in did not start on port " + port);
        }

        /// <summary>Every host name the code posts to reaches the stand-in through this proxy.</summary>
        public IWebProxy Proxy => new WebProxy("http://127.0.0.1:" + Port);

        /// <summary>
        /// Port 0 makes the OS choose a free port; the listener is stopped before returning, so the
        /// port is only free at that moment.
        /// </summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            try { _process.Kill(); } catch (InvalidOperationException) { }
        }
    }
}
