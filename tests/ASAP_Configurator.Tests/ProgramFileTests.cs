/*
 * Tests that a program file's path, size in bytes and upper-case SHA-256 hex hash are read into
 * static settings fields, and that these fields are set back to empty when the file is gone. A
 * further test checks that a file without a signature is not reported as signed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ASAP_Configurator.Pages.AddressKindStackDebugView;
using ASAP_Suite.ArgIteratorMethodImplAttribute;
using Xunit;

namespace ASAP_Configurator.Tests
{
    public class ProgramFileTests
    {
        [Fact]
        public void ReadsPathSizeAndHashOfTheProgramFile()
        {
            // "not really a program" has 20 ASCII characters and is written without a byte-order
            // mark, so the stored size is "20".
            string path = SettingsLoaderTests.WriteFile("not really a program", ".exe");
            GetXmlNamespaceForMethodResponseIBindableIterable.ContextAttributegetClipboard.getKeysOrderedInEachPartitionFormatGenericParam(path);
            Assert.Equal(path, getCOMRedirectionSectionGetMethodSignature.DefaultAliasEndOfLine);
            Assert.Equal("20", getCOMRedirectionSectionGetMethodSignature.InternalLowGetRuntimeResourceString);
            Assert.Equal(Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path))), getCOMRedirectionSectionGetMethodSignature.TrySetCanceledStringReader);
        }

        [Fact]
        public void MissingProgramFileLeavesEverythingEmpty()
        {
            string path = SettingsLoaderTests.WriteFile("program", ".exe");
            // The first call fills the fields. The second call, made after the file is deleted,
            // must clear them rather than keep the old values.
            GetXmlNamespaceForMethodResponseIBindableIterable.ContextAttributegetClipboard.getKeysOrderedInEachPartitionFormatGenericParam(path);
            File.Delete(path);
            GetXmlNamespaceForMethodResponseIBindableIterable.ContextAttributegetClipboard.getKeysOrderedInEachPartitionFormatGenericParam(path);
            Assert.Equal("", getCOMRedirectionSectionGetMethodSignature.DefaultAliasEndOfLine);
            Assert.Equal("", getCOMRedirectionSectionGetMethodSignature.InternalLowGetRuntimeResourceString);
            Assert.Equal("", getCOMRedirectionSectionGetMethodSignature.TrySetCanceledStringReader);
        }

        [Fact]
        public void UnsignedProgramIsNotSigned()
        {
            Assert.False(StartMenuAPPXFLAGSAPPXMODEL.StrongNameSignatureSizeThreadStart.TaskStartedEntryPoint(SettingsLoaderTests.WriteFile("unsigned", ".exe")));
        }
    }
}
