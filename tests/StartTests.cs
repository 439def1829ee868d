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
            Registry.CurrentUser.DeleteSubKeyTree(MainForm.CHEMIN_REGISTRE, false);
            RegistryKey key = Registry.CurrentUser.CreateSubKey(MainForm.CHEMIN_REGISTRE);
            key.SetValue("Left", 40, RegistryValueKind.DWord);
            key.SetValue("Width", 640, RegistryValueKind.DWord);
            key.SetValue("FileCase", 1, RegistryValueKind.DWord);
            key.Close();
            string lang = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "lang.ini");
            File.WriteAllText(lang, "[Main]\nConnect=Connexion\nSetting=Réglages\n[Info]\nLanguage=Français\n");
            MainForm form;
            try
            {
                form = App.Open(local, true);
            }
            finally
            {
                File.Delete(lang);
            }
            try
            {
                Assert.Equal(new[] { "..", "folder", "one.txt" }, Ui.Names(App.Local(form)));
                Assert.Equal(MainForm.DIRECTORY_IMAGE, Ui.Item(App.Local(form), "folder").ImageIndex);
                Assert.Equal(40, form.Left);
                Assert.Equal(640, form.Width);
                Assert.Equal(1, Ui.Get<int>(form, "CaseOfFileName"));
                Assert.Equal("Connexion", Ui.Get<ToolStripButton>(form, "toolButtonConnect").Text);
                Assert.Equal("Réglages", Ui.Get<ToolStripButton>(form, "toolButtonSetting").Text);
                Assert.Equal("Français", Ui.Get<string>(form, "AboutLanguage"));
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
