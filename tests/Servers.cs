/*
 * Starts and owns the processes the "ftp" tests talk to, and builds the folders they read and
 * write. Everything lives under one unique temp folder, Work, whose root, anonymous and windows
 * subfolders are served by the FTP processes. Each server gets a free or fixed port and is polled
 * until it accepts a TCP connection, and every started process goes into one list that Dispose
 * kills. NewRemote and NewLocal rebuild a named folder from scratch on each call. TextLines and
 * Bytes give the same content for the same count, so tests can compare transfers against freshly
 * computed data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace µLeechDotNet.Tests
{
    /// <summary>
    /// The servers the tests use, on 127.0.0.1: Debian's pyftpdlib with a user and with anonymous
    /// access, the Windows_NT stand-in and the proxy stand-in from stubs/, and proftpd's
    /// mod_proxy in front of a pyftpdlib on port 21 (its proxyuser@host form names no port); and
    /// Debian's openbox as the window manager, through which Mono sends WM_ACTIVATE as on a desktop.
    /// </summary>
    public sealed class Servers : IDisposable
    {
        public const string User = "user", Password = "pass", ProxyUser = "puser", ProxyPassword = "ppass";
        public readonly string Root, AnonymousRoot, WindowsRoot, Work;
        /// <summary>
        /// Port is the user server and ProxyPort the script that forwards to it; RealProxyPort is
        /// proftpd, which reaches the server on port 21.
        /// </summary>
        public readonly int Port, AnonymousPort, WindowsPort, ProxyPort, RealProxyPort;
        private readonly List<Process> processes = new List<Process>();
        /// <summary>
        /// Four folders up from the test binaries, where the Python scripts started below are kept.
        /// </summary>
        private static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

        public Servers()
        {
            // A new GUID per run, in its 32-digit form without dashes, keeps runs apart.
            Work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "leech-tests-" + Guid.NewGuid().ToString("N"))).FullName;
            Root = Directory.CreateDirectory(Path.Combine(Work, "root")).FullName;
            AnonymousRoot = Directory.CreateDirectory(Path.Combine(Work, "anonymous")).FullName;
            WindowsRoot = Directory.CreateDirectory(Path.Combine(Work, "windows")).FullName;
            File.WriteAllText(Path.Combine(AnonymousRoot, "readme.txt"), "hello");
            // Each argument string carries {0}, which Start fills with the chosen port.
            Port = Start("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p {0} -w -d " + Root + " -u " + User + " -P " + Password);
            AnonymousPort = Start("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p {0} -d " + AnonymousRoot);
            WindowsPort = Start("/usr/bin/python3", Stubs + "/windows_ftpd.py {0} " + WindowsRoot + " " + User + " " + Password);
            ProxyPort = Start("/usr/bin/python3", Stubs + "/ftp_proxy.py {0} " + ProxyUser + " " + ProxyPassword + " 127.0.0.1 " + Port);
            // A second server on the same Root at the fixed port 21. Its port is not stored, since
            // the proxy tests name 21 directly.
            Start("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d " + Root + " -u " + User + " -P " + Password, 21);
            RealProxyPort = StartProftpd();
            // openbox has no port to poll, so the constructor waits a second instead. It is still
            // listed so that Dispose stops it.
            processes.Add(Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardError = true }));
            Thread.Sleep(1000);
        }

        /// <summary>
        /// A fresh folder at the top of the user server, with a.txt (2000 lines), bin.dat, empty.txt
        /// and pub/sub/b.txt.
        /// </summary>
        public string NewRemote(string name)
        {
            // Deleting an existing folder first undoes what an earlier test changed, such as
            // uploads, renames and deletes.
            string dir = Path.Combine(Root, name);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(Path.Combine(dir, "pub", "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), TextLines(2000, "\n"));
            File.WriteAllText(Path.Combine(dir, "pub", "sub", "b.txt"), TextLines(2000, "\n"));
            File.WriteAllBytes(Path.Combine(dir, "bin.dat"), Bytes(5000));
            File.WriteAllText(Path.Combine(dir, "empty.txt"), "");
            return dir;
        }

        public string NewLocal(string name)
        {
            // Local folders sit beside root under Work, outside every served folder.
            string dir = Path.Combine(Work, "local-" + name);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            return Directory.CreateDirectory(dir).FullName;
        }

        public static string TextLines(int count, string newLine)
        {
            var text = new System.Text.StringBuilder();
            // Lines are numbered from 1 and every line, the last included, ends in newLine; a
            // count of 0 gives an empty string.
            for (int i = 1; i <= count; i++)
                text.Append("line " + i + " of the text file" + newLine);
            return text.ToString();
        }

        public static byte[] Bytes(int count)
        {
            var bytes = new byte[count];
            // Seeding with the count makes the bytes the same on every call with that count.
            new Random(count).NextBytes(bytes);
            // Forcing a CR LF pair at offsets 10 and 11 puts a line ending into the binary data,
            // which any line-ending conversion during transfer would alter. A count under 12
            // throws here.
            bytes[10] = 13;
            bytes[11] = 10;
            return bytes;
        }

        private int StartProftpd()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Work, "proftpd")).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "tables"));
            string passwd = Path.Combine(dir, "passwd");
            // One passwd-format line: the user, the password hashed by openssl passwd -6 (SHA-512
            // crypt), ids 65534 and no login shell.
            File.WriteAllText(passwd, ProxyUser + ":" + Run("openssl", "passwd -6 " + ProxyPassword).Trim() + ":65534:65534::/tmp:/bin/false\n");
            Run("chmod", "600 " + passwd);
            int port = FreePort();
            string conf = Path.Combine(dir, "proftpd.conf");
            // The shipped config is copied with every "2140" replaced by the free port and every
            // /tmp/proftpd-proxy by this folder.
            File.WriteAllText(conf, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "proftpd-proxy.conf"))
                .Replace("2140", port.ToString()).Replace("/tmp/proftpd-proxy", dir));
            // -n keeps proftpd in the foreground, so the tracked process is the server itself.
            return Start("proftpd", "-n -c " + conf, port);
        }

        private static string Run(string file, string arguments)
        {
            var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before WaitForExit keeps a full pipe from blocking the child.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        private int Start(string file, string arguments, int port = 0)
        {
            if (port == 0)
                port = FreePort();
            var info = new ProcessStartInfo(file, string.Format(arguments, port)) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            Process p = Process.Start(info);
            // Redirected output is drained asynchronously so that a chatty server does not stall
            // on a full pipe.
            p.BeginErrorReadLine();
            p.BeginOutputReadLine();
            processes.Add(p);
            // Up to 100 tries 100 ms apart, about 10 seconds, before giving up with an exception
            // naming the command.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // A successful connection is closed at once; it only proves the port is
                    // listening.
                    using (new TcpClient("127.0.0.1", port))
                        return port;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException(file + " " + info.Arguments + " did not start");
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back and released for the
            // server to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException for a process that has already exited; that
            // case is ignored so the remaining processes are still killed.
            foreach (Process p in processes)
            {
                try
                {
                    p.Kill();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }

    /// <summary>
    /// Ties the "ftp" collection to one Servers instance, which xUnit creates before the first test
    /// in the collection and disposes after the last.
    /// </summary>
    [CollectionDefinition("ftp")]
    public class FtpCollection : ICollectionFixture<Servers>
    {
    }
}
