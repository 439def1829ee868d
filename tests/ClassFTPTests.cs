/*
 * Tests ClassFTP against two kinds of peer. ScriptedServer sends fixed replies, checking reply
 * parsing, login order and error codes. The shared test servers check real directory and file
 * transfers. A ScriptedServer serves one connection on a background thread. It records each
 * command line before sending the matching reply, so the tests can read Commands once a call has
 * returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace µLeechDotNet.Tests
{
    /// <summary>
    /// A server that answers each command with the next scripted reply, and keeps the commands.
    /// </summary>
    sealed class ScriptedServer
    {
        /// <summary>
        /// Port picked by the system, since the listener binds to port 0.
        /// </summary>
        public readonly int Port;
        public readonly List<string> Commands = new List<string>();

        /// <summary>
        /// The greeting and each reply may hold "\r\n" to form a multi-line reply. Each reply is
        /// sent only after one command line has been read.
        /// </summary>
        public ScriptedServer(string greeting, params string[] replies)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Background thread, so a client that stops sending leaves no thread keeping the test
            // process alive.
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    Send(stream, greeting);
                    foreach (string reply in replies)
                    {
                        Commands.Add(reader.ReadLine());
                        Send(stream, reply);
                    }
                    // Waits for one more line after the last scripted reply before closing, so a
                    // final command sent by the client still gets read.
                    reader.ReadLine();
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
        }

        private static void Send(NetworkStream stream, string reply)
        {
            // Appends the CRLF that ends each FTP reply line.
            byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Connects without logging in; the greeting alone must be accepted.
        /// </summary>
        public ClassFTP Connect()
        {
            var ftp = new ClassFTP { Host = "127.0.0.1", Port = Port };
            Assert.Equal(ClassFTP.OPERATION_SUCCESSFULL, ftp.Connect());
            return ftp;
        }
    }

    [Collection("ftp")]
    public class ClassFTPTests
    {
        private readonly Servers servers;

        public ClassFTPTests(Servers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// A port of 0 selects the main test server. The servers.WindowsPort server is passed
        /// explicitly.
        /// </summary>
        private ClassFTP Login(int port = 0)
        {
            var ftp = new ClassFTP { Host = "127.0.0.1", Port = port == 0 ? servers.Port : port, User = Servers.User, Password = Servers.Password, WaitingTime = 50 };
            Assert.Equal(ClassFTP.OPERATION_SUCCESSFULL, ftp.Connect());
            Assert.Equal(ClassFTP.OPERATION_SUCCESSFULL, ftp.Login());
            return ftp;
        }

        [Fact]
        public void Login_TakesTheCodeOfAMultiLineReplysLastLine_AndReportsEachFailure()
        {
            // Both the greeting and the 230 reply span several lines. The final line's code
            // decides the result. Serveur keeps the text after the 215 code.
            var server = new ScriptedServer("220-Welcome\r\n220 ready", "331 password", "230-Hello\r\n230-again\r\n230 in", "200 stream", "215 Windows_NT version 5.0");
            ClassFTP ftp = server.Connect();
            Assert.Equal(ClassFTP.OPERATION_SUCCESSFULL, ftp.Login());
            Assert.Equal("Windows_NT version 5.0", ftp.Serveur);
            // No user was set, so the anonymous login and its PASS value are sent. Stream mode and
            // SYST follow the login.
            Assert.Equal(new[] { "USER anonymous", "PASS anonymous@ftp.example", "MODE S", "SYST" }, server.Commands);

            // A 230 to USER logs in without a password.
            server = new ScriptedServer("220 ready", "230 no password needed", "200 stream", "215 UNIX Type: L8");
            Assert.Equal(ClassFTP.OPERATION_SUCCESSFULL, server.Connect().Login());
            Assert.Equal(new[] { "USER anonymous", "MODE S", "SYST" }, server.Commands);

            // Failure codes by step: 530 after PASS or after USER gives LOGIN_FAILED, 502 to MODE
            // S gives MODE_STREAM_NOT_MANAGED, and a 421 greeting gives CONNECT_REFUSED.
            Assert.Equal(ClassFTP.LOGIN_FAILED, new ScriptedServer("220 ready", "331 password", "530 no").Connect().Login());
            Assert.Equal(ClassFTP.LOGIN_FAILED, new ScriptedServer("220 ready", "530 no user").Connect().Login());
            Assert.Equal(ClassFTP.MODE_STREAM_NOT_MANAGED, new ScriptedServer("220 ready", "331 password", "230 in", "502 no").Connect().Login());
            Assert.Equal(ClassFTP.CONNECT_REFUSED, new ClassFTP { Host = "127.0.0.1", Port = new ScriptedServer("421 busy").Port }.Connect());
            // A reply of exactly one 512-byte block, CRLF included.
            new ScriptedServer("220 " + new string('x', 506)).Connect();
        }

        [Fact]
        public void PassiveMode_ReadsTheAddressAndPort_AndPwdItsQuotedPath()
        {
            // The first 227 reply holds six numbers, the second only three. The 257 reply quotes a
            // path with backslash-escaped quotes inside.
            ClassFTP ftp = new ScriptedServer("220 ready", "227 Entering Passive Mode (10,1,2,3,19,137).", "227 Entering Passive Mode (10,1,2)",
                "257 \"/a \\\"b\\\"/c\" is current").Connect();
            IPAddress ip;
            int port;
            Assert.True(ftp.SetPassiveMode(out ip, out port));
            Assert.Equal("10.1.2.3", ip.ToString());
            // The port is built from the last two numbers as 19 * 256 + 137 = 4864 + 137 = 5001.
            Assert.Equal(5001, port);
            // A 227 reply with fewer than six numbers makes SetPassiveMode return false.
            Assert.False(ftp.SetPassiveMode(out ip, out port));
            // The path is taken from between the outer quotes, with its escaped quotes turned back
            // into plain quotes.
            Assert.Equal("/a \"b\"/c", ftp.GetCurrentDirectory());

            // A refused PASV fails the listing, the download and the upload.
            bool canceled;
            // Every scripted reply is a refusal, so passive mode fails before any data is moved.
            ftp = new ScriptedServer("220 ready", "500 no", "500 no", "500 no", "500 no", "500 no", "500 no").Connect();
            Assert.False(ftp.GetFile(Path.GetTempFileName(), "a.txt", true, false, null, out canceled));
            Assert.False(ftp.SendFile(Path.GetTempFileName(), "a.txt", true, false, null, out canceled));
        }

        [Fact]
        public void MakeDirectory_CreatesEachLevel_AndRemoveDirectoryItsContentDepthFirst()
        {
            string remote = servers.NewRemote("walk");
            ClassFTP ftp = Login();
            // One call creates every missing level of the path, as the disk check of y shows.
            Assert.Equal(ClassFTP.OPERATION_SUCCESSFULL, ftp.MakeDirectory("/walk/made/x/y"));
            Assert.True(Directory.Exists(Path.Combine(remote, "made", "x", "y")));
            // Asking for a folder that already exists gives MAKE_DIRECTORY_ALREADY_EXISTS rather
            // than success.
            Assert.Equal(ClassFTP.MAKE_DIRECTORY_ALREADY_EXISTS, ftp.MakeDirectory("/walk/made/x"));

            var deleted = new List<string>();
            ftp.OnDeleteFileOrDirectory = deleted.Add;
            Assert.True(ftp.SetCurrentDirectory("/walk"));
            // Removes "pub" relative to the current folder. The callback gets each removed entry's
            // name, file b.txt before its folder sub, so content goes before its container.
            Assert.True(ftp.RemoveDirectory("pub"));
            Assert.False(Directory.Exists(Path.Combine(remote, "pub")));
            Assert.Equal(new[] { "b.txt", "sub" }, deleted);
            // The walk through subfolders restores the current folder afterwards.
            Assert.Equal("/walk", ftp.GetCurrentDirectory());
            Assert.False(ftp.RemoveDirectory("missing"));

            // A subfolder that the server refuses to enter (here outside its root) is left.
            Directory.CreateDirectory(Path.Combine(servers.WindowsRoot, "del"));
            // Link inside the Windows-style server's root, pointing outside that root.
            Mono.Unix.Native.Syscall.symlink(remote, Path.Combine(servers.WindowsRoot, "del", "out"));
            // The refused subfolder makes the removal fail, and the file it points at stays on
            // disk.
            Assert.False(Login(servers.WindowsPort).RemoveDirectory("del"));
            Assert.True(File.Exists(Path.Combine(remote, "a.txt")));
        }

        [Fact]
        public void GetFile_BelowTheRoot_TextWithItsLines_BinaryByteForByte_EmptyAsDone()
        {
            string remote = servers.NewRemote("getfile");
            string local = servers.NewLocal("getfile");
            ClassFTP ftp = Login();
            bool canceled;
            // With the first flag false the file comes down as text, and the lines arrive ending
            // in "\n". A double slash in the remote path is accepted.
            Assert.True(ftp.GetFile(Path.Combine(local, "b.txt"), "/getfile/pub/sub//b.txt", false, false, null, out canceled));
            Assert.Equal(Servers.TextLines(2000, "\n"), File.ReadAllText(Path.Combine(local, "b.txt")));
            Assert.True(ftp.GetFile(Path.Combine(local, "bin.dat"), "/getfile//bin.dat", true, false, null, out canceled));
            Assert.Equal(Servers.Bytes(5000), File.ReadAllBytes(Path.Combine(local, "bin.dat")));
            // An empty remote file counts as a successful download and leaves a zero-length local
            // file.
            Assert.True(ftp.GetFile(Path.Combine(local, "empty.txt"), "/getfile//empty.txt", true, false, null, out canceled));
            Assert.Equal(0, new FileInfo(Path.Combine(local, "empty.txt")).Length);
            // A missing remote file returns false.
            Assert.False(ftp.GetFile(Path.Combine(local, "none.txt"), "/getfile//none.txt", true, false, null, out canceled));
            // A link is listed as "link -> bin.dat", so its size is unknown.
            Mono.Unix.Native.Syscall.symlink("bin.dat", Path.Combine(remote, "link"));
            Assert.True(ftp.GetFile(Path.Combine(local, "link"), "/getfile/link", true, false, null, out canceled));
            Assert.Equal(Servers.Bytes(5000), File.ReadAllBytes(Path.Combine(local, "link")));

            // The name and its one preceding slash are dropped, so "sub//b.txt" keeps "sub/".
            // "//a.txt" gives "/", and a bare name gives an empty string.
            Assert.Equal("/getfile/pub/sub/", ftp.GetDirectoryName("/getfile/pub/sub//b.txt"));
            Assert.Equal("/", ftp.GetDirectoryName("//a.txt"));
            Assert.Equal("", ftp.GetDirectoryName("a.txt"));
            Assert.Equal("b.txt", ftp.GetFileName("/getfile/pub/sub//b.txt"));
        }
    }
}
