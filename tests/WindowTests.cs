/*
 * Drives the raw-command dialog, the settings dialog, the tray icon and the About box of the main
 * window, and checks the log colours. A dialog's answer is queued with Ui.Answer before the click
 * that opens it, because the click only returns once the modal dialog has closed. The settings
 * test checks the values once after OK and again after a fresh start on the same folder, through
 * the shared AssertSettings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace µLeechDotNet.Tests
{
    [Collection("ftp")]
    public class WindowTests
    {
        private readonly Servers servers;

        public WindowTests(Servers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Selects the first occurrence of the text and returns its colour. A missing line gives an
        /// index of -1, which RichTextBox.Select rejects with an exception.
        /// </summary>
        private static Color ColorOf(RichTextBox log, string line)
        {
            log.Select(log.Text.IndexOf(line), line.Length);
            return log.SelectionColor;
        }

        [Fact]
        public void Command_SendsARawCommand_AndTheLogShowsClientAndServerInTheirColours()
        {
            string remote = servers.NewRemote("command");
            MainForm form = App.Open(servers.NewLocal("command"));
            try
            {
                App.Connect(form, servers.Port, "/command");
                Ui.Answer<FormCommand>(f =>
                {
                    // The command goes to the server unchanged, so the folder appears on disk.
                    f.textBoxCmd.Text = "MKD /command/raw";
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "toolButtonCommand_Click");
                Assert.True(Directory.Exists(Path.Combine(remote, "raw")));
                // Sending a command brings the log tab to the front.
                Assert.Equal("tabPageLog", Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
                RichTextBox log = Ui.Get<RichTextBox>(form, "Log");
                // Client lines are blue and successful replies green. The 501 reply already in
                // this session's log is expected to be red.
                Assert.Equal(Color.Blue.ToArgb(), ColorOf(log, "> MKD /command/raw").ToArgb());
                Assert.Equal(Color.Green.ToArgb(), ColorOf(log, "< 257").ToArgb());
                Assert.Equal(Color.Red.ToArgb(), ColorOf(log, "< 501 Resuming").ToArgb());
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void Settings_AreSavedAppliedOnOk_AndLoadedAtTheNextStart()
        {
            string local = servers.NewLocal("settings");
            MainForm form = App.Open(local);
            try
            {
                Ui.Answer<FormSetting>(f =>
                {
                    // Traced: time-outs of 77 and 33 become timer intervals of 77000 and 33000 ms.
                    // ".abc.txt" becomes the text extensions {"abc", "txt"}. The site radio button
                    // becomes ProxyMode 2, and clearing the text-under-button box leaves
                    // image-only buttons.
                    f.textBoxConnectionTimeOut.Text = "77";
                    f.textBoxIdleTimeOut.Text = "33";
                    f.fontDialog1.Font = new Font(FontFamily.GenericMonospace, 11);
                    f.textBoxClient.BackColor = Color.Purple;
                    f.checkBoxAMPM.Checked = true;
                    f.checkBoxAffichertextSousBouton.Checked = false;
                    f.textBoxEditor.Text = "/usr/bin/editor";
                    f.comboBoxCaseOfFileName.SelectedIndex = 0;
                    f.textBoxFileType.Text = ".abc.txt";
                    f.radioButtonSite.Checked = true;
                    f.textBoxProxyHost.Text = "127.0.0.1";
                    f.textBoxProxyPort.Text = "2999";
                    f.textBoxProxyUser.Text = "pu";
                    f.textBoxProxyPassword.Text = "pp";
                    f.textBoxWaitingTime.Text = "123";
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "SettingButton_Click");
                AssertSettings(form);
                Assert.Equal(77000, Ui.Get<Timer>(form, "timerCloseConnection").Interval);
                Assert.Equal(33000, Ui.Get<Timer>(form, "timerIdle").Interval);
                Assert.Equal(ToolStripItemDisplayStyle.Image, Ui.Get<ToolStripButton>(form, "toolButtonConnect").DisplayStyle);
                // "x.ABC" counts as text despite the upper case, while "x.htm" is binary because
                // htm is no longer in the list.
                Assert.False((bool)Ui.Call(form, "IsBinaryFile", "x.ABC"));
                Assert.True((bool)Ui.Call(form, "IsBinaryFile", "x.htm"));

                // An emptied or 0 time-out box keeps the setting as it was.
                Ui.Answer<FormSetting>(f =>
                {
                    f.textBoxConnectionTimeOut.Text = "";
                    f.textBoxIdleTimeOut.Text = "0";
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "SettingButton_Click");
                Assert.Equal(77000, Ui.Get<Timer>(form, "timerCloseConnection").Interval);
                Assert.Equal(33000, Ui.Get<Timer>(form, "timerIdle").Interval);
            }
            finally
            {
                App.Close(form);
            }
            // A new form on the same folder must load the settings that OK saved, with the
            // time-out kept in seconds.
            form = App.Open(local, true);
            try
            {
                AssertSettings(form);
                Assert.Equal(77, Ui.Get<int>(form, "ConnectionTimeOut"));
                Assert.Equal(ToolStripItemDisplayStyle.Image, Ui.Get<ToolStripButton>(form, "toolButtonConnect").DisplayStyle);
            }
            finally
            {
                App.Close(form);
            }
        }

        private static void AssertSettings(MainForm form)
        {
            // The font size is cast to int, so a size of 11 compares as 11.
            Assert.Equal(11, (int)Ui.Get<RichTextBox>(form, "Log").Font.Size);
            Assert.Equal(Color.Purple.ToArgb(), Ui.Get<Color>(form, "ColorClient").ToArgb());
            Assert.True(Ui.Get<bool>(form, "UseAMPMHour"));
            Assert.Equal("/usr/bin/editor", Ui.Get<string>(form, "EditorPath"));
            Assert.Equal(0, Ui.Get<int>(form, "CaseOfFileName"));
            Assert.Equal(new[] { "abc", "txt" }, Ui.Get<string[]>(form, "TextFile"));
            Assert.Equal(2, Ui.Get<int>(form, "ProxyMode"));
            Assert.Equal("127.0.0.1", Ui.Get<string>(form, "ProxyHost"));
            Assert.Equal(2999, Ui.Get<int>(form, "ProxyPort"));
            Assert.Equal("pu", Ui.Get<string>(form, "ProxyUser"));
            Assert.Equal("pp", Ui.Get<string>(form, "ProxyPassword"));
            Assert.Equal(123, Ui.Get<int>(form, "WaitingTime"));
        }

        [Fact]
        public void Systray_HidesTheWindow_AndADoubleClickOnTheIconBringsItBack()
        {
            MainForm form = App.Open(servers.NewLocal("systray"));
            try
            {
                NotifyIcon icon = Ui.Get<NotifyIcon>(form, "notifyIcon1");
                // Going to the tray hides the window and shows the icon. A double-click on the
                // icon reverses both.
                Ui.Click(form, "toolButtonSystray_Click");
                Assert.False(form.Visible);
                Assert.True(icon.Visible);
                Ui.Call(form, "notifyIcon1_DoubleClick", icon, EventArgs.Empty);
                Assert.True(form.Visible);
                Assert.False(icon.Visible);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void About_ShowsTheLanguageAndItsAuthor()
        {
            MainForm form = App.Open(servers.NewLocal("about"));
            try
            {
                // The labels are read while the dialog is still open, inside its answer. No
                // lang.ini is present, so the built-in English text and its author are expected.
                string language = null, author = null;
                Ui.Answer<FormAbout>(f =>
                {
                    language = f.labelLanguage.Text;
                    author = f.labelLanguageAuthor.Text;
                    f.buttonOK.PerformClick();
                });
                Ui.Click(form, "toolButtonAbout_Click");
                Assert.Equal("English", language);
                Assert.Equal("Paul Durand", author);
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
