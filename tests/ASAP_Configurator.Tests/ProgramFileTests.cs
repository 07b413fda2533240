/*
 * Tests that ProgramFileDetails.Reader fills the chosen-program settings from a file and clears
 * them once the file is gone, and that a file with no signature is not reported as signed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ASAP_Configurator.Pages.Settings;
using ASAP_Suite.ProgramFiles;
using Xunit;

namespace ASAP_Configurator.Tests
{
    public class ProgramFileTests
    {
        [Fact]
        public void ReadsPathSizeAndHashOfTheProgramFile()
        {
            string path = SettingsLoaderTests.WriteFile("not really a program", ".exe");
            ProgramFileDetails.Reader.ReadIntoSettings(path);
            Assert.Equal(path, SettingsFile.ChosenProgramPath);
            // "not really a program" is 20 ASCII characters written as 20 bytes, so the size is
            // "20". The hash is checked against the same uppercase hex SHA-256 of the file.
            Assert.Equal("20", SettingsFile.ChosenProgramSize);
            Assert.Equal(Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path))), SettingsFile.ChosenProgramHash);
        }

        [Fact]
        public void MissingProgramFileLeavesEverythingEmpty()
        {
            string path = SettingsLoaderTests.WriteFile("program", ".exe");
            // The fields are filled first, so the empty values after the second read can only come
            // from the reset that runs before the existence check.
            ProgramFileDetails.Reader.ReadIntoSettings(path);
            File.Delete(path);
            ProgramFileDetails.Reader.ReadIntoSettings(path);
            Assert.Equal("", SettingsFile.ChosenProgramPath);
            Assert.Equal("", SettingsFile.ChosenProgramSize);
            Assert.Equal("", SettingsFile.ChosenProgramHash);
        }

        [Fact]
        public void UnsignedProgramIsNotSigned()
        {
            Assert.False(ProgramSignature.SignatureCheck.IsSigned(SettingsLoaderTests.WriteFile("unsigned", ".exe")));
        }
    }
}
