/*
 * Tests SettingsFile.LoadSettings and the connector loader against one JSON data file with
 * Program, Options, Access and Domains sections. Each test writes its input to a new temporary
 * file. It then either sets the static DataFileName or passes the path directly, and afterwards
 * checks the static SettingsFile and Asap.configuration values.
 */
using System.IO;
using ASAP_Configurator.Classes;
using ASAP_Configurator.Pages.Settings;
using Xunit;

namespace ASAP_Configurator.Tests
{
    public class SettingsLoaderTests
    {
        private const string DataFile = @"{
  ""Program"": { ""Path"": ""C:\\Tools\\report.exe"" },
  ""Options"": { ""ProgramPathRelative"": false, ""ExecuteOnlyOncePerComputer"": true, ""RestrictAccess"": false },
  ""Access"": { ""Users"": [ ""alice"", ""bob"" ], ""Groups"": [ ""staff"" ] },
  ""Domains"": { ""Names"": [ ""corp.example.com"", ""tenant@example.onmicrosoft.com"" ] }
}";

        /// <summary>
        /// Returns the path of a randomly named file in the temp folder and leaves the file in
        /// place. ProgramFileTests also calls this with an .exe extension.
        /// </summary>
        internal static string WriteFile(string text, string extension = ".json")
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LoadsTheDataFileTheNameFieldNames()
        {
            SettingsFile.DataFileName = WriteFile(DataFile);
            Assert.True(SettingsFile.LoadSettings());
            // The doubled backslashes in the JSON text decode to single ones.
            Assert.Equal(@"C:\Tools\report.exe", SettingsFile.ProgramPath);
            Assert.True(SettingsFile.ExecuteOnlyOncePerComputer);
            Assert.Equal(new[] { "alice", "bob" }, SettingsFile.AccessUsers);
            Assert.Equal(new[] { "staff" }, SettingsFile.AccessGroups);
        }

        [Fact]
        public void DomainNamesReachTheConfiguration()
        {
            SettingsFile.DataFileName = WriteFile(DataFile);
            Assert.True(SettingsFile.LoadSettings());
            // Loading also passes the domain names to Asap.configuration in file order, and the
            // second name keeps its '@' form as written.
            Assert.Equal(2, Asap.configuration.DomainNamesCount);
            Assert.Equal("tenant@example.onmicrosoft.com", Asap.configuration.DomainNames[1]);
        }

        [Fact]
        public void MissingFileGivesFalse()
        {
            SettingsFile.DataFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.False(SettingsFile.LoadSettings());
        }

        [Theory]
        [InlineData("this is not JSON")]
        [InlineData(@"{ ""Program"": { ""Path"": ""C:\\Other\\tool.exe"" },
  ""Options"": { ""ProgramPathRelative"": true, ""ExecuteOnlyOncePerComputer"": false, ""RestrictAccess"": true },
  ""Access"": { ""Users"": null, ""Groups"": [ ""guests"" ] }, ""Domains"": { ""Names"": [] } }")]
        public void RefusedFileGivesFalseChangesNothingAndIsReleased(string text)
        {
            // Loading the valid file first sets a known ProgramPath that a refused file must leave
            // alone. The second case carries a different Path, so applying it partway would show
            // here.
            SettingsFile.DataFileName = WriteFile(DataFile);
            Assert.True(SettingsFile.LoadSettings());
            string path = WriteFile(text);
            SettingsFile.DataFileName = path;
            Assert.False(SettingsFile.LoadSettings());
            Assert.Equal(@"C:\Tools\report.exe", SettingsFile.ProgramPath);
            // Opening with FileShare.None throws if LoadSettings still holds the file, so this
            // checks the file was released before it is deleted.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
            }
            File.Delete(path);
        }

        [Fact]
        public void ConnectorFileIsLoaded()
        {
            ASAPConnector_ELB_Logic.Instance.LoadConnectorFile(WriteFile(DataFile, ".elnk"));
            Assert.Equal(@"C:\Tools\report.exe", SettingsFile.ProgramPath);
        }

        [Fact]
        public void FileThatIsNotAConnectorFileThrows()
        {
            // A top-level JSON array parses as JSON but is not a connector file, and the loader is
            // expected to throw InvalidDataException.
            Assert.Throws<InvalidDataException>(() => ASAPConnector_ELB_Logic.Instance.LoadConnectorFile(WriteFile("[1, 2, 3]", ".elnk")));
        }
    }
}
