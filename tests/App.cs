/*
 * Starts the program's main window for tests with a chosen local folder, logs it in to a test FTP
 * server through its private methods, and hands back its panes by field name. Open arms the dialog
 * watcher before the window exists. Close fails the test if an answer was never used or an
 * unexpected dialog appeared.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace µLeechDotNet.Tests
{
    /// <summary>The main window as the program starts it, and its panes.</summary>
    static class App
    {
        /// <summary>
        /// Starts the main window in localDir, with the settings saved before when keepSettings,
        /// else with none.
        /// </summary>
        public static MainForm Open(string localDir, bool keepSettings = false)
        {
            // Without keepSettings the whole key goes, so earlier tests leave no settings; false
            // means no error when the key is absent.
            if (!keepSettings)
                Registry.CurrentUser.DeleteSubKeyTree(MainForm.CHEMIN_REGISTRE, false);
            // LocalDir is written before MainForm is constructed, so it is in place when the
            // window starts.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(MainForm.CHEMIN_REGISTRE);
            key.SetValue("LocalDir", localDir);
            key.Close();
            // Watching starts first so that dialogs shown during construction or Show are
            // answered.
            Ui.Watch();
            var form = new MainForm();
            form.Show();
            Ui.Pump();
            return form;
        }

        /// <summary>Logs in as a bookmark's Connect does, in the folder root.</summary>
        public static void Connect(MainForm form, int port, string root)
        {
            // Fails the test at once when the login returns false.
            Assert.True((bool)Ui.Call(form, "ConnectToFTPServer", Servers.User, Servers.Password, "127.0.0.1", port, root));
            Ui.Call(form, "SetConnection");
        }

        public static ListView Local(MainForm form)
        {
            return Ui.Get<ListView>(form, "listViewLocalFile");
        }

        public static ListView Remote(MainForm form)
        {
            return Ui.Get<ListView>(form, "listViewRemoteFile");
        }

        public static ListView Queue(MainForm form)
        {
            return Ui.Get<ListView>(form, "listViewTransfert");
        }

        public static TextBox LocalPath(MainForm form)
        {
            return Ui.Get<TextBox>(form, "textBoxLocalCurrentDirectory");
        }

        public static TextBox RemotePath(MainForm form)
        {
            return Ui.Get<TextBox>(form, "textBoxRemoteDir");
        }

        public static string Log(MainForm form)
        {
            return Ui.Get<RichTextBox>(form, "Log").Text;
        }

        public static void Close(MainForm form)
        {
            form.Close();
            form.Dispose();
            // Runs after Dispose, so dialogs raised while closing are counted too.
            Ui.AssertAnswered();
        }
    }
}
