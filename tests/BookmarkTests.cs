/*
 * UI tests of the bookmark window, driving its handlers and buttons directly. Dialog handlers are
 * queued with Ui.Answer before the click that opens the dialog. The bookmark store is checked both
 * through the list box and through the registry. The first test uses a private registry key. The
 * second connects the main window to the shared test FTP server through a bookmark.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace µLeechDotNet.Tests
{
    /// <summary>
    /// The "ftp" collection shares one Servers fixture among these and the ClassFTP tests, and
    /// xUnit does not run them in parallel.
    /// </summary>
    [Collection("ftp")]
    public class BookmarkTests
    {
        /// <summary>
        /// Registry key under HKEY_CURRENT_USER that the first test points the form at, away from
        /// the program's own key.
        /// </summary>
        private const string Path = "Software\\Leech.Net.Tests";
        private readonly Servers servers;

        public BookmarkTests(Servers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Fills every field of an open add/modify dialog for the local server, with the remote
        /// folder "/bookmark", then presses OK to save.
        /// </summary>
        private static void Fill(FormBookmarkAddModify f, string name, string port)
        {
            f.textBoxName.Text = name;
            f.textBoxHost.Text = "127.0.0.1";
            f.textBoxPort.Text = port;
            f.textBoxUser.Text = Servers.User;
            f.textBoxPassword.Text = Servers.Password;
            f.textBoxRemoteDirectory.Text = "/bookmark";
            f.buttonOK.PerformClick();
        }

        [Fact]
        public void Bookmarks_AddModifyRenameDeleteAndConnect_KeptInTheRegistry()
        {
            // Clears bookmarks left by an earlier run; the false argument lets the call pass when
            // the key is missing.
            Registry.CurrentUser.DeleteSubKeyTree(Path, false);
            var form = new FormBookmark { CHEMIN_REGISTRE = Path, CHEMIN_BOOKMARK = Path + "\\bookmark" };
            form.Show();
            try
            {
                Ui.Answer<FormBookmarkAddModify>(f => Fill(f, "first", "2121"));
                Ui.Click(form, "buttonAdd_Click");
                Ui.Answer<FormBookmarkAddModify>(f => Fill(f, "second", "21"));
                Ui.Click(form, "buttonAdd_Click");
                // Bookmarks are listed in the order they were added.
                Assert.Equal(new object[] { "first", "second" }, form.listBoxBookmark.Items.Cast<object>());

                form.listBoxBookmark.SelectedItem = "first";
                // Modify opens the dialog already filled from the stored bookmark, so port 2121
                // shows. Renaming must also move the registry key.
                Ui.Answer<FormBookmarkAddModify>(f =>
                {
                    Assert.Equal("2121", f.textBoxPort.Text);
                    f.textBoxName.Text = "renamed";
                    f.textBoxPort.Text = "2200";
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "buttonModify_Click");
                Assert.Null(Registry.CurrentUser.OpenSubKey(Path + "\\bookmark\\first"));
                // The port is read back as an integer value, not a string.
                Assert.Equal(2200, Registry.CurrentUser.OpenSubKey(Path + "\\bookmark\\renamed").GetValue("Port"));

                // Clearing first leaves only the named bookmark selected.
                form.listBoxBookmark.ClearSelected();
                form.listBoxBookmark.SelectedItem = "second";
                // Delete asks for confirmation; Yes lets it go ahead.
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Click(form, "buttonDelete_Click");
                Assert.Null(Registry.CurrentUser.OpenSubKey(Path + "\\bookmark\\second"));
                Assert.Equal(new object[] { "renamed" }, form.listBoxBookmark.Items.Cast<object>());

                // Saved over an existing name, by Add or by a rename, a bookmark is listed once.
                Ui.Answer<FormBookmarkAddModify>(f => Fill(f, "renamed", "2300"));
                // Yes answers the question raised because the name "renamed" already exists.
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Click(form, "buttonAdd_Click");
                Ui.Answer<FormBookmarkAddModify>(f => Fill(f, "extra", "21"));
                Ui.Click(form, "buttonAdd_Click");
                form.listBoxBookmark.ClearSelected();
                form.listBoxBookmark.SelectedItem = "extra";
                Ui.Answer<FormBookmarkAddModify>(f => Fill(f, "renamed", "2200"));
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Click(form, "buttonModify_Click");
                Assert.Equal(new object[] { "renamed" }, form.listBoxBookmark.Items.Cast<object>());
                Assert.Null(Registry.CurrentUser.OpenSubKey(Path + "\\bookmark\\extra"));

                // With nothing selected, Modify asks for a bookmark and a double-click connects nowhere.
                form.listBoxBookmark.ClearSelected();
                // OK closes the message box that Modify shows when nothing is selected.
                Ui.AnswerMessageBox(DialogResult.OK);
                Ui.Click(form, "buttonModify_Click");
                // A double-click with nothing selected and null event arguments must neither
                // connect nor close the form.
                Ui.Call(form, "listBoxBookmark_MouseDoubleClick", form, null);
                Assert.True(form.Visible);
                form.listBoxBookmark.SelectedItem = "renamed";
                Ui.Click(form, "buttonConnect_Click");
                // Connect closes the dialog with OK and exposes the last saved values: port 2200
                // from the second rename and the folder from Fill.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(2200, form.Port);
                Assert.Equal("/bookmark", form.RootDirectory);
                Ui.AssertAnswered();
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void Bookmarks_ConnectFromTheMainWindow_ListsTheBookmarkedFolder()
        {
            // Creates the remote test folder that the bookmark's "/bookmark" path leads to,
            // holding bin.dat.
            servers.NewRemote("bookmark");
            MainForm main = App.Open(servers.NewLocal("bookmark"));
            try
            {
                // The bookmark window opened by the toolbar button is answered here. A second,
                // nested answer fills its add dialog with the server's real port. The bookmark is
                // then selected and connected.
                Ui.Answer<FormBookmark>(form =>
                {
                    Ui.Answer<FormBookmarkAddModify>(f => Fill(f, "local", servers.Port.ToString()));
                    Ui.Click(form, "buttonAdd_Click");
                    form.listBoxBookmark.SelectedItem = "local";
                    form.buttonConnect.PerformClick();
                });
                Ui.Click(main, "toolButtonBookmark_Click");
                Assert.Equal("/bookmark", App.RemotePath(main).Text);
                // The remote list shows the bookmarked folder's files once the connection is made.
                Assert.Contains("bin.dat", Ui.Names(App.Remote(main)));
            }
            finally
            {
                App.Close(main);
            }
        }
    }
}
