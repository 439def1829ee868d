/*
 * Reads a directory listing from an already connected socket, splits it into lines and parses each
 * line into directory and file entries, left sorted in the public Directory and File lists.
 * Connect drives the flow. It stores the socket and the wait time, calls readReply to fill the
 * shared message and _message fields, then picks the UNIX or Windows_NT parser from the server
 * text. Both parsers cut lines into words with StartPos and write dates day first. A listing from
 * any other server is written to log_list.txt and adds no entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace µLeechDotNet
{
    class ClassFTPFileAndDirectory
    {
        /// <summary>
        /// Listing lines from readReply, in arrival order; empty strings are kept here and skipped
        /// by the parsers.
        /// </summary>
        private List<string> _message = new List<string>();
        /// <summary>
        /// Raw listing text as received; it is also written to log_list.txt for an unknown server.
        /// </summary>
        private string message = "";
        private const int BLOCK_SIZE = 512;
        private Socket _ClientSocket;
        private int _WaitingTime = 300;
        private System.Text.Encoding WindowsEncoding = System.Text.Encoding.GetEncoding(1252);

        /// <summary>
        /// <c>List</c>  Directory
        /// </summary>
        public List<ClassFTPDirectoryName> Directory = new List<ClassFTPDirectoryName>();

        /// <summary>
        /// <c>List</c>  Files
        /// </summary>
        public List<ClassFTPFileName> File = new List<ClassFTPFileName>();

        /// <summary>
        /// Parallel to MonthNumber: SearchMonth returns the entry at the same index, so "Mar" gives
        /// "03".
        /// </summary>
        private string[] MonthLabel = new string[] { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };
        private string[] MonthNumber = new string[] { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12" };

        private void readReply()
        {
            byte[] buffer = new byte[BLOCK_SIZE];
            int read = 0;
            // Blocks the calling thread for the wait time Connect passed in before the first read.
            Thread.Sleep(_WaitingTime);
            do
            {
                try
                {
                    // The server ends the listing by closing the data connection: the loop goes on
                    // until Receive returns 0 or throws.
                    read = _ClientSocket.Receive(buffer, buffer.Length, SocketFlags.None);
                    // Code page 1252 maps each byte to one character, so decoding each block on
                    // its own cannot split a character.
                    message += WindowsEncoding.GetString(buffer, 0, read);
                }
                catch
                {
                    // A socket error ends the read like a closed connection; the text gathered so
                    // far is still split and parsed.
                    read = 0;
                }
            } while (read > 0);
            char[] split;
            bool r = (message.IndexOf('\r') != -1);
            bool n = (message.IndexOf('\n') != -1);
            if (r && n)
                split = new char[] { '\r', '\n' };
            else
                if (r && !n)
                    split = new char[] { '\r' };
                else
                    split = new char[] { '\n' };

            // Splitting on both '\r' and '\n' turns each "\r\n" into a line plus an empty string.
            // Text with no break becomes one line.
            string[] mylist = message.Split(split);
            for (int counter = 0; counter < mylist.Length; counter++)
            {
                _message.Add(mylist[counter]);
            }
        }

        /// <summary>
        /// Returns true once the listing is read, parsed, sorted and the close attempted. Any
        /// exception before that is swallowed and gives false, such as a line too short for a
        /// parser's Substring calls or a failed log write.
        /// </summary>
        public bool Connect(Socket MySocket, string Server, int WaitingTime)
        {
            bool retour = false;
            DirectoryComparer d = new DirectoryComparer();
            FileComparer f = new FileComparer();

            _WaitingTime = WaitingTime;
            _ClientSocket = MySocket;
            try
            {
                readReply();
                // Cleared after reading, so entries from an earlier call on this instance are
                // dropped before parsing.
                Directory.Clear();
                File.Clear();
                // Text containing "UNIX" wins even if it also contains "Windows_NT".
                if (Server.IndexOf("UNIX", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    ListFileUnixL8();
                }
                else
                {
                    if (Server.IndexOf("Windows_NT", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        ListFileWindows();
                    }
                    else
                    {
                        MessageBox.Show("List of file unknow, please seand log_list.txt to the forum");
                        FileStream _FileStream = new FileStream("log_list.txt", FileMode.Create, FileAccess.Write);
                        // BinaryWriter.Write(string) prefixes each string with its length, so the
                        // file holds length-prefixed strings, not bare text.
                        BinaryWriter bw = new BinaryWriter(_FileStream);

                        bw.Write(Server + Environment.NewLine);
                        bw.Write("---------" + Environment.NewLine);
                        bw.Write(message);
                        bw.Close();
                    }
                }

                // The comparers use string.CompareTo, so order is culture-aware and
                // case-sensitive, unlike the lowercasing static CompareTo methods.
                Directory.Sort(d);
                File.Sort(f);
                // Close de connection
                try
                {
                    // An error on close is ignored so it cannot turn a parsed listing into false.
                    _ClientSocket.Close();
                }
                catch
                {
                }
                retour = true;
            }
            catch
            {
            }
            return (retour);
        }

        /// <summary>
        /// Parses lines made of a date word, then a time word with AM/PM at characters 5 and 6,
        /// then &lt;DIR&gt; or a size, then the name. For "03-15-24  02:05PM  1234 a b.txt" it
        /// gives day 15, month 03, time "02:05", AM false, size 1234 and name "a b.txt".
        /// </summary>
        private void ListFileWindows()
        {
            for (int counter = 0; counter < _message.Count; counter++)
            {
                if (_message[counter].Length > 0)
                {
                    string myline = _message[counter];
                    int myFind = StartPos(myline, 2);
                    string mStr = myline.Substring(0, myFind).TrimEnd();
                    string FileDate, FileTime;
                    bool AM;
                    // year1 holds the current year's first two digits, year2 that number less one,
                    // and year3 its last two digits as a number.
                    string yearNow = System.DateTime.Now.Year + "";
                    string year1 = yearNow.Substring(0, 2);
                    string year2 = (int.Parse(year1) - 1) + "";
                    int year3 = int.Parse(yearNow.Substring(2, 2));

                    // The date comes month first (MM-dd-yy) and is built day first. An 8-character
                    // date has a two-digit year. If the current year ends in 25,
                    // years 00 to 25 get its century and 26 to 99 the one before, so 98 becomes
                    // 1998. Longer dates keep everything from index 6.
                    if (mStr.Length == 8)
                    {
                        FileDate = mStr.Substring(3, 2) + "/";
                        FileDate += mStr.Substring(0, 2) + "/";
                        mStr = mStr.Substring(6, 2);
                        int current;
                        if (int.TryParse(mStr, out current))
                        {
                            if (current <= year3)
                                FileDate += year1;
                            else
                                FileDate += year2;
                            FileDate += mStr;
                        }
                        else
                            FileDate += "????";
                    }
                    else
                    {
                        FileDate = mStr.Substring(3, 2) + "/";
                        FileDate += mStr.Substring(0, 2) + "/";
                        FileDate += mStr.Substring(6);
                    }
                    // myline now starts at the time word.
                    myline = myline.Substring(myFind);

                    FileTime = myline.Substring(0, 5);

                    if (myline.Substring(5, 2).ToLower() == "am")
                    {
                        AM = true;
                    }
                    else
                    {
                        AM = false;
                    }
                    // 12 PM is noon and 12 AM midnight; hours 0 to 12 are kept flagged AM, as the
                    // UNIX parser gives them.
                    if (FileTime.StartsWith("12"))
                    {
                        if (AM)
                            FileTime = "00" + FileTime.Substring(2);
                        AM = true;
                    }
                    // Skips the time word, so myline starts at <DIR> or the size.
                    myFind = StartPos(myline, 2);
                    myline = myline.Substring(myFind);
                    bool isDir;
                    string mystring;

                    if (myline.IndexOf("<dir>", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        isDir = true;
                        myFind = StartPos(myline, 2);
                        // The name is everything after the <DIR> word, so spaces inside it are
                        // kept.
                        mystring = myline.Substring(myFind);
                    }
                    else
                    {
                        isDir = false;
                        myFind = StartPos(myline, 2);
                        mStr = myline.Substring(0, myFind);
                        myline = myline.Substring(myFind);
                        mystring = myline;
                    }

                    if (isDir)
                    {
                        Directory.Add(new ClassFTPDirectoryName(mystring, FileDate, FileTime, AM, ""));
                    }
                    else
                    {
                        // If the size does not parse, int.TryParse sets fsize to 0, replacing the
                        // -1.
                        int fsize = -1;
                        // Size is the word before the name, so a four-digit year does not move it.
                        int.TryParse(mStr.Trim(), out fsize);
                        File.Add(new ClassFTPFileName(mystring, fsize, FileDate, FileTime, AM, ""));
                    }
                }
            }
        }

        /// <summary>
        /// Maps a month abbreviation in any case to its two-digit number. Anything else, a full
        /// month name included, gives "??".
        /// </summary>
        private string SearchMonth(string Month)
        {
            string retour = "??";
            Month = Month.ToLower();
            for (int counter = 0; counter < MonthLabel.Length; counter++)
            {
                if (Month == MonthLabel[counter])
                {
                    retour = MonthNumber[counter];
                    break;
                }
            }
            return retour;
        }

        /// <summary>
        /// Returns the index where the posStart-th space-separated word begins. So Substring(0,
        /// StartPos(s, 2)) is the first word plus its trailing spaces; for "drwxr-xr-x   2 u g" it
        /// returns 13. A line with fewer words gives its length.
        /// </summary>
        private int StartPos(string Text, int posStart)
        {
            int counter;
            int _posStart = 0;
            for (counter = 0; counter < Text.Length; counter++)
            {
                if (Text[counter] != ' ')
                {
                    _posStart++;
                    if (_posStart == posStart)
                        break;
                    // Skips to the end of the current word; the outer increment then steps past
                    // the space it stopped on.
                    for (; counter < Text.Length; counter++)
                    {
                        if (Text[counter] == ' ')
                            break;
                    }
                }
            }
            // When the last word runs to the end, the outer increment leaves counter at Length +
            // 1, hence the clamp.
            return Math.Min(counter, Text.Length);
        }

        /// <summary>
        /// Parses ls -l style lines: rights, three skipped words, size, month, day, time or year,
        /// then the name. "-rw-r--r-- 1 u g 4096 Mar 5 14:05 a b" gives size 4096, day "05", month
        /// "03", time "02:05" with AM false, and name "a b".
        /// </summary>
        private void ListFileUnixL8()
        {
            for (int counter = 0; counter < _message.Count; counter++)
            {
                if (_message[counter].Length > 0)
                {
                    string myline = _message[counter];
                    int myFind = StartPos(myline, 2);
                    string FileRights = myline.Substring(0, myFind).TrimEnd();
                    // Jumps to the fifth word. A line with fewer words leaves myline empty, so
                    // every later word and the name come out empty.
                    myline = myline.Substring(StartPos(myline, 5));
                    myFind = StartPos(myline, 2);
                    string FileSize = myline.Substring(0, myFind).TrimEnd();
                    myline = myline.Substring(myFind);
                    myFind = StartPos(myline, 2);
                    string FileMonth = myline.Substring(0, myFind).TrimEnd();
                    myline = myline.Substring(myFind);
                    myFind = StartPos(myline, 2);
                    string FileDay = myline.Substring(0, myFind).TrimEnd();
                    if (FileDay.Length == 1)
                        FileDay = "0" + FileDay;
                    myline = myline.Substring(myFind);
                    myFind = StartPos(myline, 2);
                    string FilenameTime = myline.Substring(0, myFind).TrimEnd();

                    string FilenameYear;
                    bool AM;
                    int find = FilenameTime.IndexOf(':');
                    // When a year stands in place of a time, the time becomes 00:00 PM. When a
                    // time is shown, the date is within the last months: the current year, or the
                    // one before for a month still to come.
                    if (find == -1)
                    {
                        FilenameYear = FilenameTime.TrimStart();
                        FilenameTime = "00:00";
                        AM = false;
                    }
                    else
                    {
                        int Month;
                        // An unknown month gives "??", which fails to parse and leaves Month 0, so
                        // the current year is used.
                        int.TryParse(SearchMonth(FileMonth), out Month);
                        // In June, an entry dated Dec gets the previous year, while one dated Jun
                        // keeps the current year.
                        FilenameYear = (System.DateTime.Now.Year - (Month > System.DateTime.Now.Month ? 1 : 0)) + "";
                        int See;
                        if (int.TryParse(FilenameTime.Substring(0, find), out See))
                        {
                            // Hours 13 to 23 drop by 12 and are flagged PM. Hours 0 to 12 are
                            // flagged AM, so "14:05" becomes "02:05" PM and "00:30" stays AM.
                            if (See > 12)
                            {
                                See -= 12;
                                AM = false;
                            }
                            else
                                AM = true;
                            string myS = See + "";
                            if (myS.Length == 1)
                                myS = "0" + myS;

                            FilenameTime = myS + FilenameTime.Substring(find);
                        }
                        else
                        {
                            FilenameTime = "00:00";
                            AM = false;
                        }
                    }
                    // A month that SearchMonth does not know shows as "??" in the date.
                    string FileDate = FileDay + "/" + SearchMonth(FileMonth) + "/" + FilenameYear;

                    myline = myline.Substring(myFind);
                    // The name is the rest of the line after the time or year word, trimmed only
                    // at the end, so inner spaces stay.
                    string FileName = myline.Substring(0).TrimEnd();

                    // A line with no name, such as "total 12", is no entry.
                    if ((FileName != ".") && (FileName != "..") && (FileName != ""))
                    {
                        // The untouched line's first character decides: "d" or "D" makes a
                        // directory, and anything else, links included, makes a file.
                        if (_message[counter].Substring(0, 1).ToLower() == "d")
                        {
                            Directory.Add(new ClassFTPDirectoryName(FileName, FileDate, FilenameTime, AM, FileRights));
                        }
                        else
                        {
                            int fsize = -1;
                            int.TryParse(FileSize, out fsize);
                            File.Add(new ClassFTPFileName(FileName, fsize, FileDate, FilenameTime, AM, FileRights));
                        }
                    }
                }
            }
        }
    }
}
