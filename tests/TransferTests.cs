/*
 * Runs uploads, downloads, the transfer queue, remote editing and the timer against the FTP server
 * of the shared "ftp" fixture. Each test gets its own remote and local folders, opens a MainForm
 * on the local one and connects it to the remote one. It then calls the form's handlers by name
 * through Ui and checks the files on both sides, the queue rows and the log. The assertions made
 * right after a click expect the transfer to have finished by the time the handler returns, unless
 * the timer button holds the queue back.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace µLeechDotNet.Tests
{
    [Collection("ftp")]
    public class TransferTests
    {
        private readonly Servers servers;

        public TransferTests(Servers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Finds the one queue row whose text ends with the name and returns its third column, the
        /// status. Single throws if no row or more than one row matches.
        /// </summary>
        private static string Status(MainForm form, string name)
        {
            return App.Queue(form).Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith(name)).SubItems[2].Text;
        }

        [Fact]
        public void Upload_FilesAndFolders_TextBinaryAutoByExtension_FileCase_AndResume()
        {
            string remote = servers.NewRemote("upload");
            string local = servers.NewLocal("upload");
            // The same CRLF bytes go under a .txt and a .dat name, so the automatic mode is
            // expected to send the first as text, arriving with LF endings, and the second byte
            // for byte.
            File.WriteAllText(Path.Combine(local, "crlf.txt"), "a\r\nb\r\n");
            File.WriteAllText(Path.Combine(local, "crlf.dat"), "a\r\nb\r\n");
            File.WriteAllText(Path.Combine(local, "UPPER.DAT"), "u");
            File.WriteAllBytes(Path.Combine(local, "cafe.dat"), new byte[] { 0x63, 0x61, 0x66, 0xc3, 0xa9, 0x0a });
            File.WriteAllText(Path.Combine(local, "zero.txt"), "");
            Directory.CreateDirectory(Path.Combine(local, "tree", "leaf"));
            // A file two folders down checks that a selected folder is recreated on the server
            // with all its contents.
            File.WriteAllBytes(Path.Combine(local, "tree", "leaf", "big.dat"), Servers.Bytes(3000));
            File.WriteAllBytes(Path.Combine(remote, "big.dat"), Servers.Bytes(3000).Take(1000).Concat(new byte[500]).ToArray());
            MainForm form = App.Open(local);
            try
            {
                App.Connect(form, servers.Port, "/upload");
                // The folder "tree" is selected along with the files, so one click uploads both
                // kinds.
                Ui.Select(App.Local(form), "crlf.txt", "crlf.dat", "tree");
                Ui.Click(form, "toolButtonUpload_Click");
                Assert.Equal("a\nb\n", File.ReadAllText(Path.Combine(remote, "crlf.txt")));
                Assert.Equal("a\r\nb\r\n", File.ReadAllText(Path.Combine(remote, "crlf.dat")));
                Assert.Equal(Servers.Bytes(3000), File.ReadAllBytes(Path.Combine(remote, "tree", "leaf", "big.dat")));
                // Finished transfers leave no row in the queue list.
                Assert.Empty(App.Queue(form).Items);

                // Text mode keeps the bytes of each line, and an empty file keeps the session.
                Ui.Click(form, "toolButtonText_Click");
                // With text mode forced, crlf.dat is expected to lose its CRs, cafe.dat to arrive
                // with unchanged bytes, and the empty zero.txt to be created.
                Ui.Select(App.Local(form), "crlf.dat", "cafe.dat", "zero.txt");
                Ui.Click(form, "toolButtonUpload_Click");
                Assert.Equal("a\nb\n", File.ReadAllText(Path.Combine(remote, "crlf.dat")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(local, "cafe.dat")), File.ReadAllBytes(Path.Combine(remote, "cafe.dat")));
                Assert.True(File.Exists(Path.Combine(remote, "zero.txt")));
                // The connection field still holds a session after the zero-length transfer.
                Assert.NotNull(Ui.Get<ClassFTP>(form, "FTPConnexion"));
                // Back in binary mode, crlf.txt is sent again and replaces the LF copy with the
                // CRLF bytes.
                Ui.Click(form, "toolButtonBinary_Click");
                Ui.Select(App.Local(form), "crlf.txt");
                Ui.Click(form, "toolButtonUpload_Click");
                Assert.Equal("a\r\nb\r\n", File.ReadAllText(Path.Combine(remote, "crlf.txt")));

                // Setting 0 is expected to lower-case the name on the server, so UPPER.DAT arrives
                // as upper.dat.
                Ui.Set(form, "CaseOfFileName", 0);
                Ui.Select(App.Local(form), "UPPER.DAT");
                Ui.Click(form, "toolButtonUpload_Click");
                Assert.Contains("upper.dat", Directory.GetFiles(remote).Select(Path.GetFileName));

                // pyftpdlib refuses the REST probe before TYPE I, so the button is enabled here as
                // a server that allows it would leave it; the upload then resumes at 1000 bytes.
                Ui.Get<ToolStripButton>(form, "toolButtonResume").Enabled = true;
                Ui.Get<ToolStripButton>(form, "toolButtonResume").Checked = true;
                // The 3000-byte file is copied to the local root, and the remote copy is cut to
                // its first 1000 bytes. Resuming must therefore send only bytes 1000 to 2999 to
                // rebuild the whole file.
                File.Copy(Path.Combine(local, "tree", "leaf", "big.dat"), Path.Combine(local, "big.dat"));
                File.WriteAllBytes(Path.Combine(remote, "big.dat"), Servers.Bytes(3000).Take(1000).ToArray());
                // The local list is refreshed so the new big.dat can be selected.
                form.ListLocalDir();
                Ui.Select(App.Local(form), "big.dat");
                Ui.Click(form, "toolButtonUpload_Click");
                Assert.Equal(Servers.Bytes(3000), File.ReadAllBytes(Path.Combine(remote, "big.dat")));
                // The REST offset equals the size already on the server.
                Assert.Contains("> REST 1000", App.Log(form));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void Download_FilesAndFolders_FromTheRootAndBelow_TextBinaryAndEmpty()
        {
            // The assertions expect this remote folder to hold a.txt, bin.dat, empty.txt and
            // pub/sub/b.txt.
            string remote = servers.NewRemote("download");
            string local = servers.NewLocal("download");
            MainForm form = App.Open(local);
            try
            {
                App.Connect(form, servers.Port, "/download");
                Ui.Select(App.Remote(form), "a.txt", "bin.dat", "empty.txt", "pub");
                Ui.Click(form, "toolButtonDownload_Click");
                Assert.Empty(App.Queue(form).Items);
                // The text file arrives with LF line ends, 2000 lines.
                Assert.Equal(Servers.TextLines(2000, "\n"), File.ReadAllText(Path.Combine(local, "a.txt")));
                Assert.Equal(Servers.Bytes(5000), File.ReadAllBytes(Path.Combine(local, "bin.dat")));
                Assert.Equal(0, new FileInfo(Path.Combine(local, "empty.txt")).Length);
                // The selected folder "pub" comes down with its subfolder.
                Assert.Equal(Servers.TextLines(2000, "\n"), File.ReadAllText(Path.Combine(local, "pub", "sub", "b.txt")));

                // A read-only local file is not overwritten, and its row says so.
                File.WriteAllText(Path.Combine(local, "bin.dat"), "kept");
                // The read-only file must keep its content, and its queue row must stay with the
                // error, though finished rows are otherwise removed.
                File.SetAttributes(Path.Combine(local, "bin.dat"), FileAttributes.ReadOnly);
                Ui.Select(App.Remote(form), "bin.dat");
                Ui.Click(form, "toolButtonDownload_Click");
                Assert.Equal("kept", File.ReadAllText(Path.Combine(local, "bin.dat")));
                Assert.Equal("Error : Destination file is readonly", Status(form, "bin.dat"));

                // After switching to text mode, a path typed in the remote box and an Enter key
                // sent to its KeyPress handler move the remote list to pub/sub.
                Ui.Click(form, "toolButtonText_Click");
                App.RemotePath(form).Text = "/download/pub/sub";
                Ui.Call(form, "textBoxRemoteDir_KeyPress", App.RemotePath(form), new KeyPressEventArgs('\r'));
                Ui.Select(App.Remote(form), "b.txt");
                // File.Delete does nothing when the file is absent. Either way, the check below
                // reads a file written by this download into the local root.
                File.Delete(Path.Combine(local, "b.txt"));
                Ui.Click(form, "toolButtonDownload_Click");
                Assert.Equal(Servers.TextLines(2000, "\n"), File.ReadAllText(Path.Combine(local, "b.txt")));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void Queue_CancelSelected_ClearCanceled_ToolbarCancel_AndClearErrors()
        {
            string remote = servers.NewRemote("queue");
            string local = servers.NewLocal("queue");
            foreach (string name in new[] { "q1.dat", "q2.dat", "q3.dat" })
                File.WriteAllText(Path.Combine(local, name), name);
            MainForm form = App.Open(local);
            try
            {
                App.Connect(form, servers.Port, "/queue");
                // With the timer button checked, uploads are only queued, so the three rows stay
                // Waiting.
                Ui.Get<ToolStripButton>(form, "toolButtonTimer").Checked = true;
                Ui.Select(App.Local(form), "q1.dat", "q2.dat", "q3.dat");
                Ui.Click(form, "toolButtonUpload_Click");
                Assert.Equal(3, Ui.Get<System.Collections.IList>(form, "Queue").Count);
                Assert.Equal("Waiting", Status(form, "q1.dat"));

                // Cancelling a row marks it Cancel and drops it from the Queue list at once, but
                // the row stays shown until the canceled rows are cleared.
                App.Queue(form).Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith("q2.dat")).Selected = true;
                Ui.Click(form, "cancelToolStripMenuItem_Click");
                Assert.Equal("Cancel", Status(form, "q2.dat"));
                Assert.Equal(2, Ui.Get<System.Collections.IList>(form, "Queue").Count);
                Ui.Click(form, "clearCanceledToolStripMenuItem_Click");
                Assert.Equal(2, App.Queue(form).Items.Count);

                // Cancelling every row empties the Queue list. Clearing then removes both rows.
                foreach (ListViewItem row in App.Queue(form).Items)
                    row.Selected = true;
                Ui.Click(form, "cancelToolStripMenuItem_Click");
                Assert.Equal(0, Ui.Get<System.Collections.IList>(form, "Queue").Count);
                Ui.Click(form, "clearCanceledToolStripMenuItem_Click");
                Assert.Empty(App.Queue(form).Items);

                // Cancel on the toolbar, while an upload runs.
                Ui.Get<ToolStripButton>(form, "toolButtonTimer").Checked = false;
                // The 20,000,000 zero bytes keep the upload running long enough for the cancel
                // below to land mid-transfer.
                File.WriteAllBytes(Path.Combine(local, "huge.dat"), new byte[20000000]);
                form.ListLocalDir();
                Ui.Select(App.Local(form), "huge.dat");
                ToolStripButton cancel = Ui.Get<ToolStripButton>(form, "toolButtonCancel");
                // A Windows Forms timer ticks only while messages are pumped, so the clicks rely
                // on the upload handler pumping during the transfer. It stops itself before
                // clicking so Cancel is pressed only once.
                var clicker = new System.Windows.Forms.Timer { Interval = 200 };
                clicker.Tick += delegate
                {
                    if (cancel.Enabled)
                    {
                        clicker.Stop();
                        cancel.PerformClick();
                    }
                };
                clicker.Start();
                Ui.Click(form, "toolButtonUpload_Click");
                Assert.Equal("Cancel", Status(form, "huge.dat"));
                // The partial file left on the server is shorter than the source.
                Assert.True(new FileInfo(Path.Combine(remote, "huge.dat")).Length < 20000000);
                Ui.Click(form, "clearCanceledToolStripMenuItem_Click");
                Assert.Empty(App.Queue(form).Items);

                // bin.dat is selected from the list shown before it is deleted on the server, so
                // the download of it fails with the status "Error".
                Ui.Select(App.Remote(form), "bin.dat");
                File.Delete(Path.Combine(remote, "bin.dat"));
                Ui.Click(form, "toolButtonDownload_Click");
                Assert.Equal("Error", Status(form, "bin.dat"));
                Ui.Click(form, "clearErrorToolStripMenuItem_Click");
                Assert.Empty(App.Queue(form).Items);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void ViewEditRemote_OpensATemporaryCopy_AndOffersTheChangedFileForUpload()
        {
            string remote = servers.NewRemote("edit");
            // The script waits 1.2 s and then appends a line to the file it is given. ACCESSPERMS
            // makes it executable by everyone.
            string editor = Path.Combine(servers.Work, "append.sh");
            File.WriteAllText(editor, "#!/bin/sh\nsleep 1.2\necho edited >> \"$1\"\n");
            Mono.Unix.Native.Syscall.chmod(editor, Mono.Unix.Native.FilePermissions.ACCESSPERMS);
            string local = servers.NewLocal("edit");
            File.WriteAllText(Path.Combine(local, "wait.dat"), "wait");
            MainForm form = App.Open(local);
            try
            {
                // The editor path must be set before the edit command, which starts that program
                // on the temporary copy.
                Ui.Set(form, "EditorPath", editor);
                App.Connect(form, servers.Port, "/edit");
                // An upload waits for the timer; the edit's transfers leave it waiting.
                Ui.Get<ToolStripButton>(form, "toolButtonTimer").Checked = true;
                Ui.Select(App.Local(form), "wait.dat");
                // wait.dat stays Waiting in the queue for the whole test, which is the one entry
                // checked at the end.
                Ui.Click(form, "toolButtonUpload_Click");
                Ui.Select(App.Remote(form), "empty.txt");
                // Downloads the empty remote file into a temporary copy and starts the script on
                // it.
                Ui.Click(form, "MenuViewEditRemoteFile_Click");
                // Thread.Sleep pumps no messages. The 2 s outlast the script's 1.2 s, so the copy
                // has changed before the form can react.
                Thread.Sleep(2000);
                // Asked once: the window's return from the question and the upload's pumping do not ask again.
                Ui.AnswerMessageBox(DialogResult.Yes);
                // Activating another window and then the main form again acts out the user coming
                // back from the editor. Pumping lets the form react and show its upload question.
                using (var editorWindow = new Form())
                {
                    editorWindow.Show();
                    editorWindow.Activate();
                    Ui.Pump(300);
                    form.Activate();
                    Ui.Pump(1000);
                }
                Ui.AssertAnswered();
                // The changed copy was uploaded over the remote file.
                Assert.Equal("edited\n", File.ReadAllText(Path.Combine(remote, "empty.txt")));
                // Exactly one STOR command shows that the change was sent once, not once per
                // activation.
                Assert.Single(App.Log(form).Split('\n').Where(l => l.StartsWith("> STOR")));
                Assert.Single(Ui.Get<System.Collections.IList>(form, "Queue"));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void Timer_RunsTheQueueAtTheSetHour_AndLogsOut()
        {
            string remote = servers.NewRemote("timer");
            string local = servers.NewLocal("timer");
            File.WriteAllText(Path.Combine(local, "later.dat"), "later");
            MainForm form = App.Open(local);
            try
            {
                App.Connect(form, servers.Port, "/timer");
                // Waiting while the second is past 50 keeps the minute from changing between the
                // dialog filling its hour and the asserts reading it.
                while (DateTime.Now.Second > 50)
                    Thread.Sleep(500);
                // The dialog is expected to open on the current date and minute. Starting it with
                // log-out checked sets the queue to run at that minute.
                Ui.Answer<FormTimer>(timer =>
                {
                    Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), timer.textBoxDate.Text);
                    Assert.Equal(DateTime.Now.ToString("HH:mm"), timer.textBoxHour.Text);
                    timer.checkBoxLogOut.Checked = true;
                    timer.buttonStart.PerformClick();
                });
                Ui.Click(form, "toolButtonTimer_Click");
                Ui.Select(App.Local(form), "later.dat");
                Ui.Click(form, "toolButtonUpload_Click");
                // The queued upload waits for the timer, so nothing has reached the server yet.
                Assert.False(File.Exists(Path.Combine(remote, "later.dat")));

                // The timer checks once a minute; a shorter first wait stands for that minute.
                Ui.Get<System.Windows.Forms.Timer>(form, "timerTimer").Interval = 100;
                // With a 100 ms interval, one second of pumping lets the timer tick and find its
                // hour reached. It runs the queue, and the log-out leaves the connection field
                // null.
                Ui.Pump(1000);
                Assert.Equal("later", File.ReadAllText(Path.Combine(remote, "later.dat")));
                Assert.Null(Ui.Get<ClassFTP>(form, "FTPConnexion"));
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
