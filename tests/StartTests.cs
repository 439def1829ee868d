/*
 * Checks what the main window takes from its surroundings when it opens. It lists the starting
 * local folder, reads the window placement and file-name case from the registry key named by
 * MainForm.CHEMIN_REGISTRE, and takes captions from a lang.ini beside the executable. The key is
 * rewritten before each of the two openings. Each opening checks how a saved rectangle that does
 * not fit the working area is brought back onto it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace µLeechDotNet.Tests
{
    [Collection("ftp")]
    public class StartTests
    {
        private readonly Servers servers;

        public StartTests(Servers servers)
        {
            this.servers = servers;
        }

        [Fact]
        public void Start_ListsTheStartFolder_LoadsSettingsAndPlacement_AndTranslates()
        {
            string local = servers.NewLocal("start");
            File.WriteAllText(Path.Combine(local, "one.txt"), "1");
            Directory.CreateDirectory(Path.Combine(local, "folder"));
            // Passing false makes a missing key no error, so values saved by an earlier run cannot
            // reach this opening.
            Registry.CurrentUser.DeleteSubKeyTree(MainForm.CHEMIN_REGISTRE, false);
            RegistryKey key = Registry.CurrentUser.CreateSubKey(MainForm.CHEMIN_REGISTRE);
            // Wider and taller than the screen: the window is put back on it, keeping its top.
            System.Drawing.Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            // Traced: Left = width - 10 and Width 5000 give left 0 and the full screen width, and
            // Top 100 with Height 5000 gives height screen.Height - 100, as asserted below.
            key.SetValue("Left", screen.Width - 10, RegistryValueKind.DWord);
            key.SetValue("Top", 100, RegistryValueKind.DWord);
            key.SetValue("Width", 5000, RegistryValueKind.DWord);
            key.SetValue("Height", 5000, RegistryValueKind.DWord);
            // The form is expected to read this value into its CaseOfFileName field, checked after
            // opening.
            key.SetValue("FileCase", 1, RegistryValueKind.DWord);
            key.Close();
            string lang = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "lang.ini");
            // The asserts expect the [Main] keys to set the captions of toolButtonConnect and
            // toolButtonSetting, and [Info] Language to reach the AboutLanguage field.
            File.WriteAllText(lang, "[Main]\nConnect=Connexion\nSetting=Réglages\n[Info]\nLanguage=Français\n");
            MainForm form;
            try
            {
                form = App.Open(local, true);
            }
            finally
            {
                // The file is removed once the form has read it, so later openings, such as the
                // About test expecting "English", see no language file.
                File.Delete(lang);
            }
            try
            {
                // The parent entry comes first, then folders, then files.
                Assert.Equal(new[] { "..", "folder", "one.txt" }, Ui.Names(App.Local(form)));
                Assert.Equal(MainForm.DIRECTORY_IMAGE, Ui.Item(App.Local(form), "folder").ImageIndex);
                Assert.Equal(new System.Drawing.Rectangle(0, 100, screen.Width, screen.Height - 100), form.Bounds);
                Assert.Equal(1, Ui.Get<int>(form, "CaseOfFileName"));
                Assert.Equal("Connexion", Ui.Get<ToolStripButton>(form, "toolButtonConnect").Text);
                Assert.Equal("Réglages", Ui.Get<ToolStripButton>(form, "toolButtonSetting").Text);
                Assert.Equal("Français", Ui.Get<string>(form, "AboutLanguage"));
            }
            finally
            {
                App.Close(form);
            }

            // Its top too near the bottom, the window goes to the top and keeps its left.
            key = Registry.CurrentUser.CreateSubKey(MainForm.CHEMIN_REGISTRE);
            // Traced: Top = screen.Height - 10 with Height 5000 gives top 0 and height
            // screen.Height, while Left 40 and Width 640 fit and stay.
            key.SetValue("Left", 40, RegistryValueKind.DWord);
            key.SetValue("Top", screen.Height - 10, RegistryValueKind.DWord);
            key.SetValue("Width", 640, RegistryValueKind.DWord);
            key.SetValue("Height", 5000, RegistryValueKind.DWord);
            key.Close();
            form = App.Open(local, true);
            try
            {
                Assert.Equal(new System.Drawing.Rectangle(40, 0, 640, screen.Height), form.Bounds);
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
