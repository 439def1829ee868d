/*
 * Exercises the local and remote panes of MainForm. It covers navigation by double-click, "..",
 * typed path and F5, column sorting, AM/PM dates, a Windows_NT-style server, and making, renaming,
 * deleting and opening files on both sides. Events are raised by calling the form's handler
 * methods by name, with the arguments the control would pass, through the helpers DoubleClick,
 * Enter and SortBy. Remote tests connect to the user server or the Windows server from the shared
 * Servers fixture, and results are checked both in the pane and on disk. Most tests start from
 * folders made fresh by NewRemote or NewLocal.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace µLeechDotNet.Tests
{
    /// <summary>
    /// Shares the Servers instance with ConnectionTests through the "ftp" collection.
    /// </summary>
    [Collection("ftp")]
    public class PaneTests
    {
        private readonly Servers servers;

        public PaneTests(Servers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Selects the named item, then calls the local or remote double-click handler, picked by
        /// comparing the list with the local pane.
        /// </summary>
        private static void DoubleClick(MainForm form, ListView list, string name)
        {
            Ui.Select(list, name);
            Ui.Call(form, list == App.Local(form) ? "listViewLocalFile_DoubleClick" : "listViewRemoteFile_DoubleClick", list, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the text, then sends a carriage return to that box's KeyPress handler, the same as
        /// pressing Enter in the path box.
        /// </summary>
        private static void Enter(MainForm form, TextBox box, string text)
        {
            box.Text = text;
            Ui.Call(form, box == App.LocalPath(form) ? "textBoxLocalCurrentDirectory_KeyPress" : "textBoxRemoteDir_KeyPress", box, new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Both panes are sorted through the local pane's column-click handler, and the list passed
        /// as sender is the one that gets sorted.
        /// </summary>
        private static void SortBy(MainForm form, ListView list, int column)
        {
            Ui.Call(form, "listViewLocalFile_ColumnClick", list, new ColumnClickEventArgs(column));
        }

        [Fact]
        public void LocalPane_OpensFoldersByDoubleClickDotDotTypedPathAndF5()
        {
            string local = servers.NewLocal("localnav");
            Directory.CreateDirectory(Path.Combine(local, "inner", "deep"));
            MainForm form = App.Open(local);
            try
            {
                // Double-clicking a folder enters it, and the new listing starts with "..".
                DoubleClick(form, App.Local(form), "inner");
                Assert.Equal(Path.Combine(local, "inner"), App.LocalPath(form).Text);
                Assert.Equal(new[] { "..", "deep" }, Ui.Names(App.Local(form)));
                DoubleClick(form, App.Local(form), "..");
                Assert.Equal(local, App.LocalPath(form).Text);
                // A typed path followed by Enter lists that folder; deep is empty, so only ".."
                // remains.
                Enter(form, App.LocalPath(form), Path.Combine(local, "inner", "deep"));
                Assert.Equal(new[] { ".." }, Ui.Names(App.Local(form)));
                // A file made outside the form is expected to appear once F5 is pressed.
                File.WriteAllText(Path.Combine(local, "inner", "deep", "new.txt"), "");
                Ui.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.F5));
                Assert.Equal(new[] { "..", "new.txt" }, Ui.Names(App.Local(form)));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void Sort_ByNameSizeAndDate_BothOrders_FoldersFirstAndDotDotOnTop()
        {
            string local = servers.NewLocal("sort");
            Directory.CreateDirectory(Path.Combine(local, "y"));
            Directory.CreateDirectory(Path.Combine(local, "x"));
            // The three orders all differ, so each sort gives a distinct result. By name it is a,
            // b, c; by size it is c (5), b (10), a (1300); by date it is a (1st), c (2nd), b
            // (3rd).
            string[] names = { "b.txt", "a.txt", "c.txt" };
            int[] sizes = { 10, 1300, 5 };
            int[] days = { 3, 1, 2 };
            for (int i = 0; i < 3; i++)
            {
                string path = Path.Combine(local, names[i]);
                File.WriteAllText(path, new string('x', sizes[i]));
                // The date column follows the last access time here, set to 14:30 on 1, 2 or 3
                // March 2020.
                File.SetLastAccessTime(path, new DateTime(2020, 3, days[i], 14, 30, 0));
            }
            MainForm form = App.Open(local);
            try
            {
                ListView list = App.Local(form);
                // A first click on a column sorts ascending and a second click on the same column
                // reverses it. A new column starts ascending again, as the size and date steps
                // show.
                SortBy(form, list, 0);
                Assert.Equal(new[] { "..", "x", "y", "a.txt", "b.txt", "c.txt" }, Ui.Names(list));
                SortBy(form, list, 0);
                // In descending name order, folders still precede files and ".." stays on top.
                Assert.Equal(new[] { "..", "y", "x", "c.txt", "b.txt", "a.txt" }, Ui.Names(list));
                SortBy(form, list, 1);
                // Skip(3) drops "..", x and y, leaving the three files.
                Assert.Equal(new[] { "c.txt", "b.txt", "a.txt" }, Ui.Names(list).Skip(3));
                SortBy(form, list, 1);
                Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, Ui.Names(list).Skip(3));
                SortBy(form, list, 2);
                Assert.Equal(new[] { "a.txt", "c.txt", "b.txt" }, Ui.Names(list).Skip(3));
                SortBy(form, list, 2);
                Assert.Equal(new[] { "b.txt", "c.txt", "a.txt" }, Ui.Names(list).Skip(3));
                Assert.Equal("..", list.Items[0].Text);

                // AM/PM dates sort by their 24-hour time.
                Ui.Set(form, "UseAMPMHour", true);
                // b.txt moves to 1 March 09:00, before a.txt at 14:30 the same day. As text,
                // "02:30 PM" would sort before "09:00 AM", so the expected b, a, c shows a 24-hour
                // comparison.
                File.SetLastAccessTime(Path.Combine(local, "b.txt"), new DateTime(2020, 3, 1, 9, 0, 0));
                // ListLocalDir relists the folder so that the new time and the AM/PM setting are
                // shown.
                form.ListLocalDir();
                Assert.Equal("01/03/2020 09:00 AM", Ui.Item(list, "b.txt").SubItems[2].Text);
                // This third click on the date column sorts ascending again.
                SortBy(form, list, 2);
                Assert.Equal(new[] { "b.txt", "a.txt", "c.txt" }, Ui.Names(list).Skip(3));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void RemotePane_OpensFoldersByDoubleClickDotDotAndTypedPath_AndSorts()
        {
            servers.NewRemote("remotenav");
            MainForm form = App.Open(servers.NewLocal("remotenav"));
            try
            {
                // The user server's root is Root, so the folder made by NewRemote is reached as
                // /remotenav.
                App.Connect(form, servers.Port, "/remotenav");
                DoubleClick(form, App.Remote(form), "pub");
                Assert.Equal("/remotenav/pub", App.RemotePath(form).Text);
                // pub holds only the folder sub, listed after "..".
                Assert.Equal(new[] { "..", "sub" }, Ui.Names(App.Remote(form)));
                DoubleClick(form, App.Remote(form), "..");
                Assert.Equal("/remotenav", App.RemotePath(form).Text);
                Enter(form, App.RemotePath(form), "/remotenav/pub/sub");
                Assert.Equal(new[] { "..", "b.txt" }, Ui.Names(App.Remote(form)));
                Enter(form, App.RemotePath(form), "/remotenav");
                // Skip(2) drops ".." and pub. The sizes run empty.txt 0, bin.dat 5000, then a.txt
                // with 2000 text lines, so the first click gives ascending order.
                SortBy(form, App.Remote(form), 1);
                Assert.Equal(new[] { "empty.txt", "bin.dat", "a.txt" }, Ui.Names(App.Remote(form)).Skip(2));
                SortBy(form, App.Remote(form), 1);
                Assert.Equal(new[] { "a.txt", "bin.dat", "empty.txt" }, Ui.Names(App.Remote(form)).Skip(2));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void RemotePane_AmPmDates_ReadLikeTheLocalOnesAndSort()
        {
            string remote = servers.NewRemote("ampm");
            // All three times fall on today, at 15:00, 09:00 and 11:00, so the AM/PM form must
            // turn 15:00 into 03:00 PM.
            File.SetLastWriteTime(Path.Combine(remote, "a.txt"), DateTime.Now.Date.AddHours(15));
            File.SetLastWriteTime(Path.Combine(remote, "bin.dat"), DateTime.Now.Date.AddHours(9));
            File.SetLastWriteTime(Path.Combine(remote, "empty.txt"), DateTime.Now.Date.AddHours(11));
            MainForm form = App.Open(servers.NewLocal("ampm"));
            try
            {
                Ui.Set(form, "UseAMPMHour", true);
                App.Connect(form, servers.Port, "/ampm");
                DateTime d = DateTime.Now;
                Assert.Equal(string.Format("{0:dd}/{0:MM}/{0:yyyy} 03:00 PM", d), Ui.Item(App.Remote(form), "a.txt").SubItems[2].Text);
                SortBy(form, App.Remote(form), 2);
                // Sorted by date ascending: 09:00, 11:00, then 15:00.
                Assert.Equal(new[] { "bin.dat", "empty.txt", "a.txt" }, Ui.Names(App.Remote(form)).Skip(2));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void RemotePane_WindowsNtServer_ListsOpensDownloadsAndUploads()
        {
            // WindowsRoot is not recreated, so the folder and its files are set up directly in the
            // server's root before the form opens.
            Directory.CreateDirectory(Path.Combine(servers.WindowsRoot, "dir one"));
            File.WriteAllText(Path.Combine(servers.WindowsRoot, "dir one", "File A.txt"), "hello");
            File.WriteAllText(Path.Combine(servers.WindowsRoot, "dir one", "jan.txt"), "");
            // jan.txt and feb.txt get fixed older dates while File A.txt keeps today's, which
            // settles their order by date.
            File.SetLastWriteTime(Path.Combine(servers.WindowsRoot, "dir one", "jan.txt"), new DateTime(2024, 1, 20, 10, 0, 0));
            File.WriteAllText(Path.Combine(servers.WindowsRoot, "dir one", "feb.txt"), "");
            File.SetLastWriteTime(Path.Combine(servers.WindowsRoot, "dir one", "feb.txt"), new DateTime(2024, 2, 5, 10, 0, 0));
            string local = servers.NewLocal("windows");
            File.WriteAllText(Path.Combine(local, "up.txt"), "up\n");
            MainForm form = App.Open(local);
            try
            {
                App.Connect(form, servers.WindowsPort, "");
                // The Windows listing has no rights, so the remote pane shows three columns
                // instead of the four used with the Unix server.
                Assert.Equal(3, App.Remote(form).Columns.Count);
                Assert.Equal(MainForm.DIRECTORY_IMAGE, Ui.Item(App.Remote(form), "dir one").ImageIndex);
                DoubleClick(form, App.Remote(form), "dir one");
                ListViewItem file = Ui.Item(App.Remote(form), "File A.txt");
                Assert.Equal("5", file.SubItems[1].Text);
                // Only the first 10 characters, the dd/MM/yyyy date, are compared, since the time
                // of File A.txt depends on when the test ran.
                Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), file.SubItems[2].Text.Substring(0, 10));
                // Windows dates are shown as day/month/year with a 24-hour time.
                Assert.Equal("20/01/2024 10:00", Ui.Item(App.Remote(form), "jan.txt").SubItems[2].Text);
                SortBy(form, App.Remote(form), 2);
                // Skip(1) drops only "..", since dir one has no subfolders.
                Assert.Equal(new[] { "jan.txt", "feb.txt", "File A.txt" }, Ui.Names(App.Remote(form)).Skip(1));
                Ui.Select(App.Remote(form), "File A.txt");
                Ui.Click(form, "toolButtonDownload_Click");
                Assert.Equal("hello", File.ReadAllText(Path.Combine(local, "File A.txt")));
                Ui.Select(App.Local(form), "up.txt");
                Ui.Click(form, "toolButtonUpload_Click");
                // The upload lands in the current remote folder, dir one, with its content
                // unchanged, line feed included.
                Assert.Equal("up\n", File.ReadAllText(Path.Combine(servers.WindowsRoot, "dir one", "up.txt")));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void RemoteFiles_MakeFolderRenameByMenuAndInPlace_AndDeleteWithContent()
        {
            string remote = servers.NewRemote("remotefiles");
            MainForm form = App.Open(servers.NewLocal("remotefiles"));
            try
            {
                App.Connect(form, servers.Port, "/remotefiles");
                // The make-folder dialog is prefilled with the current remote path plus
                // "/NewFolder". Replacing it with a two-level path creates both levels.
                Ui.Answer<FormCommand>(f =>
                {
                    Assert.Equal("/remotefiles/NewFolder", f.textBoxCmd.Text);
                    f.textBoxCmd.Text = "/remotefiles/made/deeper";
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "MenuMakeDirectory_Click");
                Assert.True(Directory.Exists(Path.Combine(remote, "made", "deeper")));
                Assert.Contains("made", Ui.Names(App.Remote(form)));

                Ui.Select(App.Remote(form), "a.txt");
                // A bare new name renames the selected file within the current folder.
                Ui.Answer<FormCommand>(f =>
                {
                    f.textBoxCmd.Text = "menu.txt";
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "MenuRenameRemoteFile_Click");
                Assert.True(File.Exists(Path.Combine(remote, "menu.txt")));

                ListView list = App.Remote(form);
                Ui.Select(list, "menu.txt");
                int index = Ui.Item(list, "menu.txt").Index;
                // In-place renaming runs BeforeLabelEdit, then AfterLabelEdit with the new label.
                // AfterLabelEdit leaves CancelEdit false and the file is renamed on the server.
                Ui.Call(form, "listViewRemoteFile_BeforeLabelEdit", list, new LabelEditEventArgs(index));
                var edit = new LabelEditEventArgs(index, "place.txt");
                Ui.Call(form, "listViewRemoteFile_AfterLabelEdit", list, edit);
                Assert.False(edit.CancelEdit);
                Assert.True(File.Exists(Path.Combine(remote, "place.txt")));

                // A folder with content (pub/sub/b.txt) and a file are deleted together after a
                // Yes to the confirmation.
                Ui.Select(list, "pub", "bin.dat");
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Click(form, "MenuDeleteRemoteFiles_Click");
                Ui.AssertAnswered();
                Assert.False(Directory.Exists(Path.Combine(remote, "pub")));
                Assert.False(File.Exists(Path.Combine(remote, "bin.dat")));
                // The list is refreshed after the delete, leaving made from the first step and
                // place.txt from the renames.
                Assert.Equal(new[] { "..", "made", "empty.txt", "place.txt" }, Ui.Names(list));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void LocalFiles_MakeFolderRenameDelete_AndOpenInTheEditor()
        {
            string local = servers.NewLocal("localfiles");
            File.WriteAllText(Path.Combine(local, "a.txt"), "a");
            Directory.CreateDirectory(Path.Combine(local, "full", "inner"));
            string opened = Path.Combine(servers.Work, "opened.log");
            string editor = Path.Combine(servers.Work, "editor.sh");
            // The editor is a shell script that appends its first argument to opened.log, so each
            // launch leaves one line with the path it was given.
            File.WriteAllText(editor, "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
            // ACCESSPERMS gives read, write and execute to everyone, making the script runnable.
            Mono.Unix.Native.Syscall.chmod(editor, Mono.Unix.Native.FilePermissions.ACCESSPERMS);
            MainForm form = App.Open(local);
            try
            {
                ListView list = App.Local(form);
                Ui.Answer<FormCommand>(f =>
                {
                    // Locally the suggested folder is the current folder joined with NewFolder,
                    // and it is accepted as is.
                    Assert.Equal(Path.Combine(local, "NewFolder"), f.textBoxCmd.Text);
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "makeDirectoryToolStripMenuItem_Click");
                Assert.True(Directory.Exists(Path.Combine(local, "NewFolder")));
                Assert.Contains("NewFolder", Ui.Names(list));

                Ui.Select(list, "a.txt");
                Ui.Answer<FormCommand>(f =>
                {
                    f.textBoxCmd.Text = "menu.txt";
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "MenuRenameLocalFile_Click");
                Assert.True(File.Exists(Path.Combine(local, "menu.txt")));

                Ui.Select(list, "menu.txt");
                int index = Ui.Item(list, "menu.txt").Index;
                Ui.Call(form, "listViewLocalFile_BeforeLabelEdit", list, new LabelEditEventArgs(index));
                Ui.Call(form, "listViewLocalFile_AfterLabelEdit", list, new LabelEditEventArgs(index, "place.txt"));
                Assert.True(File.Exists(Path.Combine(local, "place.txt")));

                Ui.Set(form, "EditorPath", editor);
                form.ListLocalDir();
                Ui.Select(list, "place.txt");
                // The menu entry and a double-click on the file each launch the editor with the
                // file's full path.
                Ui.Click(form, "MenuViewEditLocalFile_Click");
                DoubleClick(form, list, "place.txt");
                // The editor runs as a separate process, so the test polls up to 50 times at 100
                // ms, about 5 seconds, for both lines to appear.
                for (int i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++)
                    Thread.Sleep(100);
                Assert.Equal(new[] { Path.Combine(local, "place.txt"), Path.Combine(local, "place.txt") }, File.ReadAllLines(opened));
                // An editor that cannot be started is told.
                Ui.Set(form, "EditorPath", editor + ".none");
                Ui.AnswerMessageBox(DialogResult.OK);
                Ui.Click(form, "MenuViewEditLocalFile_Click");
                Ui.AssertAnswered();

                // Deleting a file and a non-empty folder together, after a Yes, leaves only ".."
                // and NewFolder.
                Ui.Select(list, "place.txt", "full");
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Click(form, "DeleteLocalFile_Click");
                Ui.AssertAnswered();
                Assert.Equal(new[] { "..", "NewFolder" }, Ui.Names(list));
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
