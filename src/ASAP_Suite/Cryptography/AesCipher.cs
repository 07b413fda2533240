using System;
using System.IO;
using System.Security.Cryptography;

namespace ASAP_Suite.Cryptography
{
    internal static partial class AesCipher
    {
        /// <summary>
        /// Runs once, before any member of this class is first used, so whatever it sets up is in
        /// place before either routine starts.
        /// </summary>
        static AesCipher()
        {
            FillStepTable();
        }

        /// <summary>
        /// Table of native-sized entries shared by the whole class; nothing in this file writes or
        /// reads it.
        /// </summary>
        static nint[] stepTable;

        /// <summary>
        /// Encryption-side steps share one signature: a holds the next step, b and c hold step
        /// numbers used on the way out, and l, m and n are the plaintext, key and IV.
        /// </summary>
        static string ReadLineCallConvThiscall(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Sends the encryption routine to exit step 31 and returns no value, so the caller
            // keeps going.
            b = 31;
            string o = default;
            return o;
        }

        /// <summary>
        /// Decryption-side steps share one signature: m is the Base64 input, n and o are key and
        /// IV, f holds the decoded bytes and g the plaintext.
        /// </summary>
        static string ReuseSlotGetDocumentation(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Sends the decryption routine to exit step 4 without a result.
            b = 4;
            string p = default;
            return p;
        }

        static string GetLastWriteEventErrorCultureTypes(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Releases the output MemoryStream; the cipher bytes must already have been copied out
            // by then.
            h.Dispose();
            b = 31;
            string o = default;
            return o;
        }

        static string ConcurrentSetItemIsVisible(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Releases the Aes instance as part of the encryption cleanup before going to exit
            // step 31.
            f.Dispose();
            b = 31;
            string o = default;
            return o;
        }

        static string getMutexVTBSTR(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // The writer wraps the CryptoStream, so text written here is encrypted into the
            // MemoryStream underneath.
            StreamWriter o = new StreamWriter(i);
            j = o;
            a = 13;
            string p = default;
            return p;
        }

        static string getInitializationFlagsReturnTypeCustomAttributes(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Write mode pushes plaintext through the encryptor into h, which must already exist
            // from the key setup step.
            var o = new CryptoStream(h, g, CryptoStreamMode.Write);
            i = o;
            a = 12;
            string p = default;
            return p;
        }

        static string InstanceCountUtfString(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // A null Aes goes to step 56, an existing one to step 55, so only a created instance
            // gets disposed.
            int p = ((h == null ? 1 : 0) * 1) + 55;
            a = p;
            string q = default;
            return q;
        }

        static string DefaultInvariantModuleBuilderData(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            b = 31;
            string o = default;
            return o;
        }

        static string getIsPrivategetLevel(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Disposes the decryption Aes; this runs only after the null check has routed here.
            h.Dispose();
            b = 4;
            string p = default;
            return p;
        }

        static string TokenUsergetSecurityInfrastructure(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Reads decrypted bytes as text, using StreamReader's default encoding detection.
            StreamReader p = new StreamReader(k);
            l = p;
            a = 44;
            string q = default;
            return q;
        }

        static string XMLSpaceIsolationInterop(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Returns the decrypted text; b = 0 marks the normal end of the decryption routine.
            string p = g;
            b = 0;
            return p;
        }

        static string getIsServerGCFixedSizeArrayList(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Closes the decrypting CryptoStream during cleanup.
            k.Dispose();
            b = 4;
            string p = default;
            return p;
        }

        static string GetMaxThreadsNewLine(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // A null key goes to step 36, a non-null key to step 35, so the length test only ever
            // sees a real array.
            int p = ((n == null ? 1 : 0) * 1) + 35;
            a = p;
            string q = default;
            return q;
        }

        static string OffsetAndRuleObjectHolder(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // ToArray still works after the stream is closed, so the cipher bytes can be taken at
            // any point in cleanup; b and c then choose the next steps.
            byte[] o = h.ToArray();
            k = o;
            b = 32;
            c = 27;
            string p = default;
            return p;
        }

        static string FoundDayPatternFlagCryptoKeyRights(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // A null IV goes to step 39, a non-null one to step 38.
            int p = ((o == null ? 1 : 0) * 1) + 38;
            a = p;
            string q = default;
            return q;
        }

        static string UpdateTimeOutAppContextDefaultValues(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Leaves the encryption routine through exit step 31 without a result.
            b = 31;
            string o = default;
            return o;
        }

        static string ToEvenHome(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // A null input string goes to step 30, otherwise step 29 checks that it is not empty.
            int p = ((m == null ? 1 : 0) * 1) + 29;
            a = p;
            string q = default;
            return q;
        }

        static string getEventNamePolicyHierarchy(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // An empty key goes to step 36 and a non-empty key to step 37; a null key was already
            // sent elsewhere.
            int p = ((n.Length == 0 ? 0 : 1) * 1) + 36;
            a = p;
            string q = default;
            return q;
        }

        static string SubcategoryMembershipUI(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Empty plaintext goes to step 2 and non-empty plaintext to step 3.
            int o = ((l.Length > 0 ? 1 : 0) * 1) + 2;
            a = o;
            string p = default;
            return p;
        }

        static string AddAccessFindToken(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // The cipher bytes are returned as Base64 text, the format the decryption side expects
            // as input.
            string o = Convert.ToBase64String(k);
            b = 29;
            return o;
        }

        static string CheckPermitOnlyCancellationTokenSource(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Disposes the MemoryStream that holds the encrypted input bytes.
            j.Dispose();
            b = 4;
            string p = default;
            return p;
        }

        static string CharSetAnsiGetHostSuppliedAppDomainEvidenceTypes(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Writes the whole plaintext; b = 32 and c = 17 then pick the cleanup order.
            j.Write(l);
            b = 32;
            c = 17;
            string o = default;
            return o;
        }

        static string TargetParameterCountExceptionISTOREENUMASSEMBLIESFLAGS(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Each encryption call creates its own Aes instance, so no cipher state is shared
            // between calls.
            Aes o = Aes.Create();
            f = o;
            a = 10;
            string p = default;
            return p;
        }

        static string EntryAssemblygetRootScope(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // An empty IV goes to step 8 and a non-empty one to step 9.
            int o = ((n.Length == 0 ? 0 : 1) * 1) + 8;
            a = o;
            string p = default;
            return p;
        }

        static string SizeofRNGCryptoServiceProvider(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // The key length must be one AES accepts (16, 24 or 32 bytes) and the IV must be 16
            // bytes; otherwise these setters throw.
            f.Key = m;
            f.IV = n;
            // CBC with PKCS7 has to match the decryption settings exactly, or the padding check
            // fails on decrypt.
            f.Mode = CipherMode.CBC;
            f.Padding = PaddingMode.PKCS7;
            ICryptoTransform o = f.CreateEncryptor(f.Key, f.IV);
            g = o;
            MemoryStream p = new MemoryStream();
            h = p;
            a = 11;
            string q = default;
            return q;
        }

        /// <summary>
        /// A null reader goes to step 47, an existing one to step 46, so only a created reader is
        /// disposed.
        /// </summary>
        static string NoErrorResourceScope(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            int p = ((l == null ? 1 : 0) * 1) + 46;
            a = p;
            string q = default;
            return q;
        }

        static string UIFamilyCodePageCleanupUnusedObjectsInCurrentContext(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Read mode decrypts while the reader pulls bytes out of j.
            var p = new CryptoStream(j, i, CryptoStreamMode.Read);
            k = p;
            a = 43;
            string q = default;
            return q;
        }

        static string EventItfInfosetPosition(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // An empty key goes to step 5 and a non-empty key to step 6.
            int o = ((m.Length == 0 ? 0 : 1) * 1) + 5;
            a = o;
            string p = default;
            return p;
        }

        static string getWrapperSynchronizedQueue(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Reading to the end drains the CryptoStream, which also checks the final block's
            // padding.
            string p = l.ReadToEnd();
            g = p;
            b = 3;
            c = 57;
            string q = default;
            return q;
        }

        static string ToEventKeywordsGetEventToken(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Clears the result first, so a failure later on leaves null instead of text from an
            // earlier call.
            string p = null;
            g = p;
            Aes q = Aes.Create();
            h = q;
            a = 41;
            string r = default;
            return r;
        }

        static string FUNCNONVIRTUALKeyLength(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Closing the CryptoStream writes the last padded block into the MemoryStream; it has
            // to run before the bytes are copied out.
            i.Dispose();
            b = 31;
            string o = default;
            return o;
        }

        static string EnumerablePartitionerOptionsTransformDispRetVals(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // A null key goes to step 5, a non-null key to step 4.
            int o = ((m == null ? 1 : 0) * 1) + 4;
            a = o;
            string p = default;
            return p;
        }

        static string getpermissionSetIDEntryPointIdentity(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // An empty IV goes to step 39 and a non-empty one to step 40.
            int p = ((o.Length == 0 ? 0 : 1) * 1) + 39;
            a = p;
            string q = default;
            return q;
        }

        static string StructuralComparergetMutexIndex(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // A null IV goes to step 8, a non-null one to step 7.
            int o = ((n == null ? 1 : 0) * 1) + 7;
            a = o;
            string p = default;
            return p;
        }

        static string NotImpersonatedAddConnectAccess(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Disposes the reader during decryption cleanup.
            l.Dispose();
            b = 4;
            string p = default;
            return p;
        }

        static string MustUnderstandGetAllFuncCustData(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Spaces are turned back into '+' because URL form decoding changes '+' into space. A
            // null result goes to step 33, otherwise step 32.
            byte[] p = Convert.FromBase64String(m.Replace(' ', '+'));
            f = p;
            int q = ((f == null ? 1 : 0) * 1) + 32;
            a = q;
            string r = default;
            return r;
        }

        static string OidGroupAssemblyDelaySignAttribute(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Non-empty input goes to step 31 and an empty string to step 30.
            int p = ((m.Length > 0 ? 1 : 0) * 1) + 30;
            a = p;
            string q = default;
            return q;
        }

        static string DecimalDisallowCodeDownload(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Settings match the encryption side: same key, IV, CBC and PKCS7.
            h.Key = n;
            h.IV = o;
            h.Mode = CipherMode.CBC;
            h.Padding = PaddingMode.PKCS7;
            ICryptoTransform p = h.CreateDecryptor(h.Key, h.IV);
            i = p;
            // The decoded bytes are wrapped as a read-only source for the decrypting stream.
            MemoryStream q = new MemoryStream(f);
            j = q;
            a = 42;
            string r = default;
            return r;
        }

        static string IsRelativeFileUrlCOMServerTypeLibrary(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Leaves the encryption routine through exit step 31.
            b = 31;
            string o = default;
            return o;
        }

        static string AddTicksgetGlobalAssemblyCache(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // Disposing the writer also closes the CryptoStream under it, which flushes the final
            // block.
            j.Dispose();
            b = 31;
            string o = default;
            return o;
        }

        static string KeyCollectionKeyInfo(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // A null Aes goes to step 26, an existing one to step 25.
            int o = ((f == null ? 1 : 0) * 1) + 25;
            a = o;
            string p = default;
            return p;
        }

        static string MutexgetBlockSize(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // A null plaintext goes to step 2 and a non-null one to step 1.
            int o = ((l == null ? 1 : 0) * 1) + 1;
            a = o;
            string p = default;
            return p;
        }

        static string ReadCacheNoFreeBuffers(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Leaves the decryption routine through exit step 4.
            b = 4;
            string p = default;
            return p;
        }

        static string UCOMIConnectionPointOpenStandardError(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // A null input stream goes to step 53, an existing one to step 52.
            int p = ((j == null ? 1 : 0) * 1) + 52;
            a = p;
            string q = default;
            return q;
        }

        static string RelativeSearchPathgetItems(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // Empty decoded bytes go to step 33 and non-empty bytes to step 34.
            int p = ((f.Length == 0 ? 0 : 1) * 1) + 33;
            a = p;
            string q = default;
            return q;
        }

        static string ConvOvfIUnBuild(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            b = 4;
            string p = default;
            return p;
        }

        static string ImporterCallbackAddAudit(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            // A null CryptoStream goes to step 50, an existing one to step 49.
            int p = ((k == null ? 1 : 0) * 1) + 49;
            a = p;
            string q = default;
            return q;
        }

        static string GetSharedStringMakerResourceTableMappingFinalStringMapped(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            b = 4;
            string p = default;
            return p;
        }

        static string BDirectoryObjectSecurity(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // A null writer goes to step 16, an existing one to step 15.
            int o = ((j == null ? 1 : 0) * 1) + 15;
            a = o;
            string p = default;
            return p;
        }

        static string GetFuncDescAllocHGlobal(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // A null MemoryStream goes to step 23, an existing one to step 22.
            int o = ((h == null ? 1 : 0) * 1) + 22;
            a = o;
            string p = default;
            return p;
        }

        static string SecurityDocumentDiscretionaryAclPresent(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            // A null CryptoStream goes to step 20, an existing one to step 19.
            int o = ((i == null ? 1 : 0) * 1) + 19;
            a = o;
            string p = default;
            return p;
        }
    }

}
