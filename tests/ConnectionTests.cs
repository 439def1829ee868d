/*
 * Drives MainForm end to end against the shared FTP servers. Each test opens a form on a fresh
 * local folder and connects in one of three ways: through the login dialog, through a proxy
 * setting, or with a direct ConnectToFTPServer call. It then checks the remote list, the log and
 * the FTPConnexion field, and closes the form in a finally block. Ui.Answer and
 * Ui.AnswerMessageBox are called before the click that raises the dialog, and Ui.AssertAnswered is
 * called after that click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace µLeechDotNet.Tests
{
    /// <summary>
    /// Joins the "ftp" collection, so xUnit passes every test the single Servers instance defined
    /// by FtpCollection instead of starting the servers once per class.
    /// </summary>
    [Collection("ftp")]
    public class ConnectionTests
    {
        private readonly Servers servers;

        public ConnectionTests(Servers servers)
        {
            this.servers = servers;
        }

        [Fact]
        public void ConnectButton_LogsInThroughFormLogin_ListsWithRights_AndDisconnects()
        {
            // Recreates Root/login, which the user server serves as /login, so the listing below
            // starts from the fixture entries.
            servers.NewRemote("login");
            MainForm form = App.Open(servers.NewLocal("login"));
            try
            {
                Ui.Answer<FormLogin>(login =>
                {
                    // The login dialog opened from the connect button keeps its name field hidden.
                    Assert.False(login.textBoxName.Visible);
                    login.textBoxHost.Text = "127.0.0.1";
                    login.textBoxPort.Text = servers.Port.ToString();
                    login.textBoxUser.Text = Servers.User;
                    login.textBoxPassword.Text = Servers.Password;
                    login.textBoxRemoteDirectory.Text = "/login";
                    login.buttonOK.PerformClick();
                });
                Ui.Click(form, "ConnectButton_Click");
                Ui.AssertAnswered();
                Assert.Equal("/login", App.RemotePath(form).Text);
                // Expected order is ".." first, then folders, then files by name; pub is the only
                // folder NewRemote makes.
                Assert.Equal(new[] { "..", "pub", "a.txt", "bin.dat", "empty.txt" }, Ui.Names(App.Remote(form)));
                // Column 3 holds the rights string and column 1 the size, where the 5000-byte
                // bin.dat reads "5 000" with a space between the thousands.
                Assert.StartsWith("drwx", Ui.Item(App.Remote(form), "pub").SubItems[3].Text);
                Assert.Equal("5 000", Ui.Item(App.Remote(form), "bin.dat").SubItems[1].Text);

                // A second click on the same button while connected disconnects. The FTPConnexion
                // field is cleared and the remote list emptied, while the queue keeps its four
                // columns.
                Ui.Click(form, "ConnectButton_Click");
                Assert.Null(Ui.Get<ClassFTP>(form, "FTPConnexion"));
                Assert.Empty(App.Remote(form).Items);
                Assert.Equal(4, App.Queue(form).Columns.Count);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void ConnectButton_Anonymous_FillsTheAnonymousLogin()
        {
            // No NewRemote here, because the anonymous server's root holds only the readme.txt
            // written by the Servers constructor.
            MainForm form = App.Open(servers.NewLocal("anonymous"));
            try
            {
                Ui.Answer<FormLogin>(login =>
                {
                    login.textBoxHost.Text = "127.0.0.1";
                    login.textBoxPort.Text = servers.AnonymousPort.ToString();
                    // Checking the anonymous option fills the user name with "anonymous", so no
                    // user name is typed.
                    login.radioButtonAnonymous.Checked = true;
                    Assert.Equal("anonymous", login.textBoxUser.Text);
                    login.buttonOK.PerformClick();
                });
                Ui.Click(form, "ConnectButton_Click");
                // At the anonymous server's root the list has no ".." entry, only the one file.
                Assert.Equal(new[] { "readme.txt" }, Ui.Names(App.Remote(form)));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void ConnectButton_WrongPassword_SaysLoginFailed()
        {
            MainForm form = App.Open(servers.NewLocal("wrong"));
            try
            {
                Ui.Answer<FormLogin>(login =>
                {
                    login.textBoxHost.Text = "127.0.0.1";
                    login.textBoxPort.Text = servers.Port.ToString();
                    login.textBoxUser.Text = Servers.User;
                    login.textBoxPassword.Text = "wrong";
                    login.buttonOK.PerformClick();
                });
                // The failed login raises one message box, answered with OK.
                Ui.AnswerMessageBox(DialogResult.OK);
                Ui.Click(form, "ConnectButton_Click");
                Ui.AssertAnswered();
                Assert.Null(Ui.Get<ClassFTP>(form, "FTPConnexion"));
                // With the connection left null, the log is the only trace of the failure.
                Assert.Contains("Login failed", App.Log(form));

                // A port that is no number fails the connection.
                Ui.Answer<FormLogin>(login =>
                {
                    login.textBoxPort.Text = "x";
                    login.buttonOK.PerformClick();
                });
                Ui.AnswerMessageBox(DialogResult.OK);
                Ui.Click(form, "ConnectButton_Click");
                Ui.AssertAnswered();
                Assert.Null(Ui.Get<ClassFTP>(form, "FTPConnexion"));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void Proxy_EachMode_LogsInListsUploadsAndDownloadsThroughTheProxy()
        {
            // One remote folder serves all eight modes. Each mode uploads its own file, up1.dat to
            // up8.dat, so an upload from an earlier mode cannot satisfy a later check.
            string remote = servers.NewRemote("proxy");
            // Proxy modes 1 to 8 are tried in turn, with a new form and local folder per mode.
            for (int mode = 1; mode <= 8; mode++)
            {
                string local = servers.NewLocal("proxy" + mode);
                File.WriteAllText(Path.Combine(local, "up" + mode + ".dat"), "mode " + mode);
                MainForm form = App.Open(local);
                try
                {
                    Ui.Set(form, "ProxyMode", mode);
                    Ui.Set(form, "ProxyHost", "127.0.0.1");
                    // Mode 6 goes to proftpd's mod_proxy, which reaches the pyftpdlib on port 21,
                    // hence port 21 on the next line. Every other mode goes to the proxy script,
                    // which forwards to Port.
                    Ui.Set(form, "ProxyPort", mode == 6 ? servers.RealProxyPort : servers.ProxyPort);
                    Ui.Set(form, "ProxyUser", Servers.ProxyUser);
                    Ui.Set(form, "ProxyPassword", Servers.ProxyPassword);
                    App.Connect(form, mode == 6 ? 21 : servers.Port, "/proxy");
                    Assert.Contains("bin.dat", Ui.Names(App.Remote(form)));

                    Ui.Select(App.Local(form), "up" + mode + ".dat");
                    Ui.Click(form, "toolButtonUpload_Click");
                    Assert.Equal("mode " + mode, File.ReadAllText(Path.Combine(remote, "up" + mode + ".dat")));
                    Ui.Select(App.Remote(form), "bin.dat");
                    Ui.Click(form, "toolButtonDownload_Click");
                    // Bytes(5000) is seeded with its count, so it recreates the exact content of
                    // bin.dat for the comparison.
                    Assert.Equal(Servers.Bytes(5000), File.ReadAllBytes(Path.Combine(local, "bin.dat")));
                }
                finally
                {
                    App.Close(form);
                }
            }
        }

        [Fact]
        public void Proxy_WrongProxyPassword_FailsTheLogin()
        {
            MainForm form = App.Open(servers.NewLocal("proxyfail"));
            try
            {
                // Mode 6 is pointed at the proxy script rather than proftpd and given a wrong
                // proxy password.
                Ui.Set(form, "ProxyMode", 6);
                Ui.Set(form, "ProxyHost", "127.0.0.1");
                Ui.Set(form, "ProxyPort", servers.ProxyPort);
                Ui.Set(form, "ProxyUser", Servers.ProxyUser);
                Ui.Set(form, "ProxyPassword", "wrong");
                Ui.AnswerMessageBox(DialogResult.OK);
                // ConnectToFTPServer is invoked directly with user, password, host, port and an
                // empty remote folder; it returns false and shows one message box.
                Assert.False((bool)Ui.Call(form, "ConnectToFTPServer", Servers.User, Servers.Password, "127.0.0.1", servers.Port, ""));
                Ui.AssertAnswered();
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void Timers_IdleListsToKeepAlive_ThenTheConnectionTimeOutDisconnects()
        {
            servers.NewRemote("idle");
            MainForm form = App.Open(servers.NewLocal("idle"));
            try
            {
                // With the idle time-out at 1 and the connection time-out at 3, the test expects
                // two things: at least one extra LIST and the link still open after pumping 2200,
                // then the connection gone after 3700 in all.
                Ui.Set(form, "IdleTimeOut", 1);
                Ui.Set(form, "ConnectionTimeOut", 3);
                App.Connect(form, servers.Port, "/idle");
                // The count right after connecting is the baseline, so only LISTs sent while idle
                // raise it.
                int lists = CountList(form);
                Ui.Pump(2200);
                Assert.True(CountList(form) > lists);
                Assert.NotNull(Ui.Get<ClassFTP>(form, "FTPConnexion"));
                Ui.Pump(1500);
                Assert.Null(Ui.Get<ClassFTP>(form, "FTPConnexion"));
                Assert.Contains("Disconnect", App.Log(form));
            }
            finally
            {
                App.Close(form);
            }
        }

        private static int CountList(MainForm form)
        {
            // Counts log lines that begin with "> LIST", one for each LIST command the log
            // records.
            return App.Log(form).Split('\n').Count(l => l.StartsWith("> LIST"));
        }
    }
}
