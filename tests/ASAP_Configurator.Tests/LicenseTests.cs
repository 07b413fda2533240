/*
 * Each test gives ReadLicenseFile a file it must refuse, and expects false. The cases are a
 * missing file, a blank path, a file of blank lines, a licence whose fourth line is a date in
 * 2001, a fourth line that is not a date, and a file that ends after the date line.
 */
using System.IO;
using ASAP_Configurator.Pages.Licensing;
using Xunit;

namespace ASAP_Configurator.Tests
{
    /// <summary>
    /// Every file here is one the licence reader refuses; none is accepted.
    /// </summary>
    public class LicenseTests
    {
        /// <summary>
        /// The file gets a random name in the temp folder and is not deleted afterwards.
        /// </summary>
        private static string WriteRefusedFile(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void MissingLicenseFileIsNotValid()
        {
            Assert.False(LicenseFileReader.ReadLicenseFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        }

        [Fact]
        public void BlankPathIsNotValid()
        {
            Assert.False(LicenseFileReader.ReadLicenseFile("   "));
        }

        [Fact]
        public void FileOfBlankLinesIsNotValid()
        {
            Assert.False(LicenseFileReader.ReadLicenseFile(WriteRefusedFile("", "  ", "")));
        }

        [Fact]
        public void ExpiredLicenseIsNotValid()
        {
            Assert.False(LicenseFileReader.ReadLicenseFile(WriteRefusedFile("a", "b", "c", "2001-02-03", "1", "CODE", "Name")));
        }

        [Theory]
        [InlineData("a", "b", "c", "someday", "1", "CODE", "Name")]
        [InlineData("a", "b", "c", "2001-02-03")]
        public void UnreadableFieldsAreNotValid(params string[] lines)
        {
            Assert.False(LicenseFileReader.ReadLicenseFile(WriteRefusedFile(lines)));
        }
    }
}
