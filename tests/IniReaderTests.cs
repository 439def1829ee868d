/*
 * Writes a small INI file and checks ClassIniReader's lookups. Section and key names match in any
 * case, and values are trimmed and lose surrounding double or single quotes while inner spaces
 * stay. Lines starting with ";" are ignored, and a missing key or section returns the key itself.
 */
using System.IO;
using Xunit;

namespace µLeechDotNet.Tests
{
    public class IniReaderTests
    {
        [Fact]
        public void GetValue_SectionsAndKeysInAnyCase_QuotesStripped_CommentsSkipped_MissingGivesTheKey()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "[Main]\nConnect = Connexion \n; Disconnect=commented\nQuoted=\"  spaced  \"\n\n[Other]\nConnect='Autre'\n");
            var ini = new ClassIniReader(path);
            Assert.True(ini.FileExists);
            Assert.Equal("Connexion", ini.GetValue("main", "CONNECT"));
            Assert.Equal("  spaced  ", ini.GetValue("Main", "Quoted"));
            Assert.Equal("Autre", ini.GetValue("other", "connect"));
            Assert.Equal("Disconnect", ini.GetValue("Main", "Disconnect"));
            Assert.Equal("Connect", ini.GetValue("Missing", "Connect"));
            File.Delete(path);
            Assert.False(new ClassIniReader(path).FileExists);
        }
    }
}
