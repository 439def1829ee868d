/*
 * Feeds FTP directory listings to ClassFTPFileAndDirectory over a real loopback socket and checks
 * what is parsed for a Unix and a Windows_NT server. Entries split into Directory and File, each
 * sorted by name, with dates as dd/MM/yyyy, times as two-digit hours and minutes, and an AM flag.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace µLeechDotNet.Tests
{
    public class ListingTests
    {
        /// <summary>
        /// Builds a connected socket pair on a free loopback port and starts a thread that writes
        /// the listing, then parses from the client end. The server argument is the system type
        /// string the listing is read under.
        /// </summary>
        private static ClassFTPFileAndDirectory Parse(string server, string listing)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            Socket accepted = listener.AcceptSocket();
            // The listener is stopped once its one connection is accepted.
            listener.Stop();
            // Sent in pieces with pauses, so that a read returns less than a block before the end.
            new Thread(() =>
            {
                byte[] bytes = Encoding.ASCII.GetBytes(listing);
                for (int i = 0; i < bytes.Length; i += 100)
                {
                    accepted.Send(bytes, i, Math.Min(100, bytes.Length - i), SocketFlags.None);
                    Thread.Sleep(50);
                }
                // Closing the sending socket ends the stream, which marks the end of the listing
                // for the reader.
                accepted.Close();
            }).Start();
            var parsed = new ClassFTPFileAndDirectory();
            Assert.True(parsed.Connect(client.Client, server, 10));
            return parsed;
        }

        [Fact]
        public void Unix_FoldersAndFiles_WithTimeOrYear_AndSorted()
        {
            ClassFTPFileAndDirectory l = Parse("UNIX Type: L8",
                "total 12\r\n" +
                "drwxr-xr-x   2 u g     4096 Jan  5 14:30 zeta\r\n" +
                "-rw-r--r--   1 u g     1234 Dec 31  2020 my file.txt\r\n" +
                "drwxr-xr-x   2 u g     4096 Mar 15 09:05 alpha\r\n" +
                "drwxr-xr-x   2 u g     4096 Mar 15 09:05 .\r\n" +
                "lrwxrwxrwx   1 u g        4 Feb  2 23:59 link -> zeta\r\n");
            // The "." entry and the "total" line produce no entry, and folders come out sorted,
            // alpha before zeta.
            Assert.Equal(new[] { "alpha", "zeta" }, l.Directory.Select(d => d.Name));
            ClassFTPDirectoryName zeta = l.Directory[1];
            // An entry with a time but no year gets the current year. Its 14:30 is shown as
            // "02:30" with AM false, while alpha's 09:05 has AM true.
            Assert.Equal("05/01/" + DateTime.Now.Year, zeta.Date);
            Assert.Equal("02:30", zeta.Time);
            Assert.False(zeta.AM);
            Assert.Equal("drwxr-xr-x", zeta.Rights);
            Assert.True(l.Directory[0].AM);
            // The symlink stays a file whose name keeps " -> zeta", and names containing spaces
            // survive whole.
            Assert.Equal(new[] { "link -> zeta", "my file.txt" }, l.File.Select(f => f.Name));
            ClassFTPFileName file = l.File[1];
            Assert.Equal(1234, file.Size);
            Assert.Equal("31/12/2020", file.Date);
            // An entry with a year but no time gets "00:00".
            Assert.Equal("00:00", file.Time);
        }

        [Fact]
        public void Windows_DirAndSizeColumns_AmPm_AndTwoOrFourDigitYears()
        {
            ClassFTPFileAndDirectory l = Parse("Windows_NT",
                "01-16-02  11:14AM       <DIR>          eps group\r\n" +
                "06-05-99  03:19PM                 1911 read me.txt\r\n" +
                "10-23-2019  08:00AM                  7 new.txt\r\n" +
                "11-11-26  12:30PM                    1 noon.txt\r\n" +
                "11-11-26  12:05AM                    1 night.txt\r\n");
            ClassFTPDirectoryName dir = l.Directory.Single();
            Assert.Equal("eps group", dir.Name);
            // Two-digit years are widened, 02 to 2002 and 99 to 1999, and a four-digit 2019 is
            // kept.
            Assert.Equal("16/01/2002", dir.Date);
            Assert.Equal("11:14", dir.Time);
            Assert.True(dir.AM);
            // Windows entries carry no rights, so Rights is empty.
            Assert.Equal("", dir.Rights);
            Assert.Equal(new[] { "new.txt", "night.txt", "noon.txt", "read me.txt" }, l.File.Select(f => f.Name));
            Assert.Equal(1911, l.File[3].Size);
            Assert.Equal("05/06/1999", l.File[3].Date);
            Assert.False(l.File[3].AM);
            Assert.Equal("23/10/2019", l.File[0].Date);
            Assert.Equal(7, l.File[0].Size);
            // 12:05AM becomes "00:05" with AM true.
            Assert.Equal("00:05", l.File[1].Time);
            Assert.True(l.File[1].AM);
            Assert.Equal("12:30", l.File[2].Time);
            Assert.True(l.File[2].AM);
        }
    }
}
