/*
 * Holds a helper that returns nothing and instead writes its results into five shared string
 * fields of getCOMRedirectionSectionGetMethodSignature, so callers read those fields after the
 * call.
 */
using ASAP_Configurator.Pages.AddressKindStackDebugView;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace ASAP_Suite.ArgIteratorMethodImplAttribute
{
    internal static class GetXmlNamespaceForMethodResponseIBindableIterable
    {
        internal static class ContextAttributegetClipboard
        {
            /// <summary>
            /// Reads the chosen program file into the settings fields the advanced options check:
            /// its path, size in bytes, file version, publisher and SHA-256 hash. A missing file
            /// leaves them all empty.
            /// </summary>
            public static void getKeysOrderedInEachPartitionFormatGenericParam(string path)
            {
                // Every field is reset first, so a call for a missing path also clears the values
                // left by an earlier file.
                getCOMRedirectionSectionGetMethodSignature.DefaultAliasEndOfLine = "";
                getCOMRedirectionSectionGetMethodSignature.InternalLowGetRuntimeResourceString = "";
                getCOMRedirectionSectionGetMethodSignature.ResourceManagerNeutralResourceAttributeMissingWaitOne = "";
                getCOMRedirectionSectionGetMethodSignature.EmailEffectiveKeySize = "";
                getCOMRedirectionSectionGetMethodSignature.TrySetCanceledStringReader = "";
                // File.Exists is also false for a null or empty path, so such input leaves all
                // five fields empty.
                if (!File.Exists(path))
                {
                    return;
                }
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(path);
                getCOMRedirectionSectionGetMethodSignature.DefaultAliasEndOfLine = path;
                // The invariant culture keeps the size text, such as 1048576, the same under any
                // user culture.
                getCOMRedirectionSectionGetMethodSignature.InternalLowGetRuntimeResourceString = new FileInfo(path).Length.ToString(CultureInfo.InvariantCulture);
                // FileVersion and CompanyName are null when the file has no version resource, and
                // ?? stores an empty string instead.
                getCOMRedirectionSectionGetMethodSignature.ResourceManagerNeutralResourceAttributeMissingWaitOne = version.FileVersion ?? "";
                getCOMRedirectionSectionGetMethodSignature.EmailEffectiveKeySize = version.CompanyName ?? "";
                // The whole file is read into memory, and its 32-byte digest becomes 64 upper-case
                // hex characters.
                getCOMRedirectionSectionGetMethodSignature.TrySetCanceledStringReader = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path)));
            }
        }
    }
}
