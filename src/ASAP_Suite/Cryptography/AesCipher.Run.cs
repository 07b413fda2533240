using System;
using System.IO;
using System.Security.Cryptography;
using ASAP_Configurator.Classes;
using unsafe EncryptStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref System.Security.Cryptography.Aes,
    ref System.Security.Cryptography.ICryptoTransform, ref System.IO.MemoryStream, ref System.Security.Cryptography.CryptoStream,
    ref System.IO.StreamWriter, ref byte[], string, byte[], byte[], string>;
using unsafe DecryptStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref byte[], ref string,
    ref System.Security.Cryptography.Aes, ref System.Security.Cryptography.ICryptoTransform, ref System.IO.MemoryStream,
    ref System.Security.Cryptography.CryptoStream, ref System.IO.StreamReader, string, byte[], byte[], string>;

namespace ASAP_Suite.Cryptography
{
    internal static partial class AesCipher
    {
        /// <summary>
        /// Encrypts <paramref name="plainText"/> with AES (CBC, PKCS7) and gives the cipher bytes
        /// as Base64 text.
        /// </summary>
        public static unsafe string Encrypt(string plainText, byte[] Key, byte[] IV)
        {
            // The writer (13), the CryptoStream (12..17), the MemoryStream (11..20) and the Aes
            // (10..23) each have a clean-up block.
            var blocks = new ProtectedBlocks((13, 13, 14, false), (12, 17, 18, false), (11, 20, 21, false), (10, 23, 24, false));
            int a = 0, b, c = 0;
            Exception d = null;
            object e = null;
            Aes f = null;
            ICryptoTransform g = null;
            MemoryStream h = null;
            CryptoStream i = null;
            StreamWriter j = null;
            byte[] k = null;
            while (true)
            {
                int state = a;
                b = -1;
                string result;
                try
                {
                    result = ((EncryptStep)stepTable[state])(ref a, ref b, ref c, d, ref e, ref f, ref g, ref h, ref i, ref j, ref k, plainText, Key, IV);
                }
                catch (Exception error)
                {
                    a = blocks.Throw(state, error, ref d);
                    continue;
                }
                if (b == 29)
                {
                    return result;
                }
                if (b == 32)
                {
                    a = blocks.Leave(state, c);
                }
                else if (b == 31)
                {
                    a = blocks.EndCleanup();
                }
            }
        }

        /// <summary>
        /// Decrypts Base64 text made by Encrypt with the same key and IV.
        /// </summary>
        public static unsafe string Decrypt(string cipherText, byte[] Key, byte[] IV)
        {
            // The reader (44), the CryptoStream (43..47), the MemoryStream (42..50) and the Aes
            // (41..53) each have a clean-up block.
            var blocks = new ProtectedBlocks((44, 44, 45, false), (43, 47, 48, false), (42, 50, 51, false), (41, 53, 54, false));
            int a = 28, b, c = 0;
            Exception d = null;
            object e = null;
            byte[] f = null;
            string g = null;
            Aes h = null;
            ICryptoTransform i = null;
            MemoryStream j = null;
            CryptoStream k = null;
            StreamReader l = null;
            while (true)
            {
                int state = a;
                b = -1;
                string result;
                try
                {
                    result = ((DecryptStep)stepTable[state])(ref a, ref b, ref c, d, ref e, ref f, ref g, ref h, ref i, ref j, ref k, ref l, cipherText, Key, IV);
                }
                catch (Exception error)
                {
                    a = blocks.Throw(state, error, ref d);
                    continue;
                }
                if (b == 0)
                {
                    return result;
                }
                if (b == 3)
                {
                    a = blocks.Leave(state, c);
                }
                else if (b == 4)
                {
                    a = blocks.EndCleanup();
                }
            }
        }

        /// <summary>
        /// Fills the step table: Encrypt takes states 0 to 27, Decrypt 28 to 57.
        /// </summary>
        static unsafe void FillStepTable()
        {
            stepTable = new nint[]
            {
                (nint)(EncryptStep)(&MutexgetBlockSize),
                (nint)(EncryptStep)(&SubcategoryMembershipUI),
                (nint)(EncryptStep)(&RejectEncryptArgument),
                (nint)(EncryptStep)(&EnumerablePartitionerOptionsTransformDispRetVals),
                (nint)(EncryptStep)(&EventItfInfosetPosition),
                (nint)(EncryptStep)(&RejectEncryptArgument),
                (nint)(EncryptStep)(&StructuralComparergetMutexIndex),
                (nint)(EncryptStep)(&EntryAssemblygetRootScope),
                (nint)(EncryptStep)(&RejectEncryptArgument),
                (nint)(EncryptStep)(&TargetParameterCountExceptionISTOREENUMASSEMBLIESFLAGS),
                (nint)(EncryptStep)(&SizeofRNGCryptoServiceProvider),
                (nint)(EncryptStep)(&getInitializationFlagsReturnTypeCustomAttributes),
                (nint)(EncryptStep)(&getMutexVTBSTR),
                (nint)(EncryptStep)(&CharSetAnsiGetHostSuppliedAppDomainEvidenceTypes),
                (nint)(EncryptStep)(&BDirectoryObjectSecurity),
                (nint)(EncryptStep)(&AddTicksgetGlobalAssemblyCache),
                (nint)(EncryptStep)(&ReadLineCallConvThiscall),
                (nint)(EncryptStep)(&OffsetAndRuleObjectHolder),
                (nint)(EncryptStep)(&SecurityDocumentDiscretionaryAclPresent),
                (nint)(EncryptStep)(&FUNCNONVIRTUALKeyLength),
                (nint)(EncryptStep)(&DefaultInvariantModuleBuilderData),
                (nint)(EncryptStep)(&GetFuncDescAllocHGlobal),
                (nint)(EncryptStep)(&GetLastWriteEventErrorCultureTypes),
                (nint)(EncryptStep)(&UpdateTimeOutAppContextDefaultValues),
                (nint)(EncryptStep)(&KeyCollectionKeyInfo),
                (nint)(EncryptStep)(&ConcurrentSetItemIsVisible),
                (nint)(EncryptStep)(&IsRelativeFileUrlCOMServerTypeLibrary),
                (nint)(EncryptStep)(&AddAccessFindToken),
                (nint)(DecryptStep)(&ToEvenHome),
                (nint)(DecryptStep)(&OidGroupAssemblyDelaySignAttribute),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&MustUnderstandGetAllFuncCustData),
                (nint)(DecryptStep)(&RelativeSearchPathgetItems),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&GetMaxThreadsNewLine),
                (nint)(DecryptStep)(&getEventNamePolicyHierarchy),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&FoundDayPatternFlagCryptoKeyRights),
                (nint)(DecryptStep)(&getpermissionSetIDEntryPointIdentity),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&ToEventKeywordsGetEventToken),
                (nint)(DecryptStep)(&DecimalDisallowCodeDownload),
                (nint)(DecryptStep)(&UIFamilyCodePageCleanupUnusedObjectsInCurrentContext),
                (nint)(DecryptStep)(&TokenUsergetSecurityInfrastructure),
                (nint)(DecryptStep)(&getWrapperSynchronizedQueue),
                (nint)(DecryptStep)(&NoErrorResourceScope),
                (nint)(DecryptStep)(&NotImpersonatedAddConnectAccess),
                (nint)(DecryptStep)(&ReuseSlotGetDocumentation),
                (nint)(DecryptStep)(&ImporterCallbackAddAudit),
                (nint)(DecryptStep)(&getIsServerGCFixedSizeArrayList),
                (nint)(DecryptStep)(&ReadCacheNoFreeBuffers),
                (nint)(DecryptStep)(&UCOMIConnectionPointOpenStandardError),
                (nint)(DecryptStep)(&CheckPermitOnlyCancellationTokenSource),
                (nint)(DecryptStep)(&ConvOvfIUnBuild),
                (nint)(DecryptStep)(&InstanceCountUtfString),
                (nint)(DecryptStep)(&getIsPrivategetLevel),
                (nint)(DecryptStep)(&GetSharedStringMakerResourceTableMappingFinalStringMapped),
                (nint)(DecryptStep)(&XMLSpaceIsolationInterop),
            };
        }

        /// <summary>
        /// States 2, 5 and 8: the plain text, the key or the IV is missing or empty.
        /// </summary>
        static string RejectEncryptArgument(ref int a, ref int b, ref int c, Exception d, ref object e, ref Aes f, ref ICryptoTransform g, ref MemoryStream h, ref CryptoStream i, ref StreamWriter j, ref byte[] k, string l, byte[] m, byte[] n)
        {
            throw new ArgumentNullException(a == 2 ? "plainText" : a == 5 ? "Key" : "IV");
        }

        /// <summary>
        /// States 30, 33, 36 and 39: the cipher text (or the bytes it decodes to), the key or the
        /// IV is missing or empty.
        /// </summary>
        static string RejectDecryptArgument(ref int a, ref int b, ref int c, Exception d, ref object e, ref byte[] f, ref string g, ref Aes h, ref ICryptoTransform i, ref MemoryStream j, ref CryptoStream k, ref StreamReader l, string m, byte[] n, byte[] o)
        {
            throw new ArgumentNullException(a <= 33 ? "cipherText" : a == 36 ? "Key" : "IV");
        }
    }
}
