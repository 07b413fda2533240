/*
 * Holds the application's settings as static fields and reads a data file that sits beside the
 * running executable. The reading is split into small step methods, and each one names its
 * successor by writing a number into nextState. The steps share one set of by-ref locals, so a
 * path resolved in one step, a reader opened in another and an index advanced in a loop all carry
 * over from call to call. Besides nextState, a step may set exitMode, and with exitMode 4 also
 * resumeState. The Finish steps pair exitMode 0 with the bool they return, which is true, false or
 * the current success flag.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace ASAP_Configurator.Pages.Settings
{
    internal partial class SettingsFile
    {
        public static string getRngBinaryArrayTypeEnum = null!;
        public static string PercentDecimalSeparatorInternalStore = null!;
        public static string SByteArrayTypeInfosetMayLeakOnAbort = null!;
        public static string removeCancelKeyPressEmbedAll = null!;
        public static string getAuditRuleTypeAuditRuleType = null!;
        public static bool bstrHelpFileResourceSet;
        public static bool TypeLoadExceptionHolderCreateMessageSink;
        public static bool IntPtrTypeInfoRegistryKeySection;
        public static bool setNegativeSignCos;
        public static int MuiResourceTypeIdStringStringIdsSizeTryGetSwitch;
        public static bool RenewingTYPEATTR;
        public static bool DiscretionaryAclDefaultedRuntimeTypeCache;
        public static bool ProgramPathRelative;
        public static string getScheduledExclusiveComImportAttribute = null!;
        public static bool SecurityCriticalAttributeConcat;
        public static bool setMaxDegreeOfParallelismPropertyName;
        public static bool LdvirtftnSerialNumber;
        public static bool ExecuteOnlyOncePerComputer;
        public static string ProgramPath = null!;
        public static string getBuildNumberQueue = null!;
        public static string CharSetNotSpecGetSignatureToken = null!;
        public static string AsSeasonTokenSessionReference = null!;
        public static string OpFlagsCreateText = null!;
        public static string setLastWriteTimeRequestOptional = null!;
        public static string ChosenProgramPath = null!;
        public static string FromTicksLoadDriver = null!;
        public static string getMaximumAgeSortId = null!;
        public static bool ClientChannelSinkStackgetSequencePointCount;
        public static string ChosenProgramVersion = null!;
        public static string ChosenProgramSize = null!;
        public static string ChosenProgramPublisher = null!;
        public static string ChosenProgramHash = null!;
        public static bool ArgsInlineInitializationFlags;
        public static string getResponseXmlNamespaceTwoLetterISOLanguageName = null!;
        public static string AddResourceFileFileEntryFieldId = null!;
        public static string ArchivableCallElement = null!;
        public static bool ProgramMustBeSigned;
        public static bool NotElevated;
        public static bool ContractClassForAttributeGCInduced;
        public static string EvidenceLockHolderStackEnumerator = null!;
        public static string ComInterfaceTypeStringIds = null!;
        public static string OutputBlockSizeSecurityAssert = null!;
        public static bool SizeArraygetBlockSize;
        public static bool InLock;
        public static bool IsPrivateBinaryObjectString;
        public static bool getUserClaimsSecurityContext;
        public static bool getExtensionAddChild;
        public static bool getIsAutoClassSHAManaged;
        public static bool ClassGetInvalidFileNameChars;
        public static bool JitOnDemandItemInfo;
        public static string CSharpYieldAwaitable = null!;
        public static string ResourceExposureLevelReturnValueNameAttribute = null!;
        public static string TodayGetSourceRange = null!;
        public static int SafeArrayUserDefinedSubTypePinnableBufferCache;
        public static string[] ProcessingModeBgtS = null!;
        public static bool ModeCNSNativeVariant;
        public static int InformationalVersionValueClassMarshaler;
        public static string[] getSourceNameCMSSECTIONIDASSEMBLYREQUESTSECTION = null!;
        /// <summary>
        /// Holds only a file name, which ResolveDataFilePath joins to the executable's directory.
        /// If it holds a rooted path, Path.Combine drops the directory and uses that path as it is.
        /// </summary>
        public static string DataFileName = null!;
        public static string AnonymousopBitwiseOr = null!;
        public static string AppDomainTimerSafeHandleStandard = null!;
        public static string StringBufferAsR = null!;
        public static string TokenRestrictedDeviceGroupssetParamTypes = null!;
        public static string mhandlesetPermissionType = null!;
        public static DateTime ArgRegSubKeyAbsentSingle;
        public static bool MatchOpaqueLength;
        public static int getBindingRedirectscollection;
        /// <summary>
        /// CopyNextName writes copied names into this array by position and never resizes it, so
        /// its length caps how many names can be stored.
        /// </summary>
        public static string[] AccessUsers = null!;
        /// <summary>
        /// BranchOnSecondIndex compares secondIndex against this threshold.
        /// </summary>
        public static int SparseArraysetPMDesignator;
        public static string[] AccessGroups = null!;
        /// <summary>
        /// BranchOnFirstIndex compares firstIndex against this threshold.
        /// </summary>
        public static int ArgumentsgetGetMethod;
        public static bool ContainsNonCodeAccessPermissionsAF;
        public static bool RestrictAccess;
        public static string COMServerRuntimeVersionStoreTransactionData = null!;
        public static string UTFMarshalerCurrentValue = null!;
        public static string FromBaseTransformRenewOnCallTime = null!;
        public static int MapToCollectionAdaptergetIsNestedFamily;
        public static string KeyPropertyIPersistFile = null!;
        public static int rangeManagerEnsureCharCapacity;
        public static ASAP_Suite._class_NamedCommandlineArguments getExclusiveSchedulerIsSystem = null!;
        public static string FallbackCodeTypeMask = null!;
        public static string ThreadTransferReceiveObjByValTStr = null!;
        public static string KeyValuePairMarshalerSoapOptions = null!;
        public static int IMPFASTFLOWUnstarted;
        public static string CancelFileLoadFrom = null!;
        public static int IDependentOSMetadataEntryEndfinally;
        /// <summary>
        /// Lookup table for the step methods. Its contents are filled in by the static constructor, so
        /// the state numbers the steps write must keep matching its layout.
        /// </summary>
        static nint[] stepTable = null!;
        /// <summary>
        /// Ends with a fixed true and ignores every other argument; exitMode 0 goes with that
        /// value.
        /// </summary>
        static bool FinishWithTrue(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            bool returnValue = true;
            exitMode = 0;
            return returnValue;
        }
        static bool BranchOnReaderOpened(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // 0x12 is 18, so a non-null reader gives 19 and a null reader gives 18, and the two
            // outcomes lead to separate steps.
            nextState = (reader != null ? 1 : 0) * 1 + 0x12;
            return false;
        }
        /// <summary>
        /// Loop test for copying names, the same check that CopyNextName repeats after each copy.
        /// </summary>
        static bool BranchOnMoreNames(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // With index 0 and three names, 0 < 3 gives 1 * -2 + 16 = 14; once index reaches 3 the
            // result is 16. names must not be null here, or reading Count throws.
            nextState = ((index < names.Count ? 1 : 0) * -2 + 0x10);
            return default;
        }
        static bool OpenReader(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // The path constructor of StreamReader opens the file for reading and detects the
            // encoding from a byte order mark, with UTF-8 as the default. A missing or locked file
            // throws here rather than leaving reader null.
            reader = new StreamReader(path);
            nextState = 13;
            return false;
        }
        /// <summary>
        /// Does nothing but move on to state 12.
        /// </summary>
        static bool ContinueAfterFileCheck(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            nextState = 12;
            return false;
        }
        static bool FinishWithResult(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // Returns whatever success holds at this point, so a step that cleared it earlier,
            // such as FailAndLeave, makes the result false.
            bool returnValue = success;
            exitMode = 0;
            return returnValue;
        }
        /// <summary>
        /// Belongs to a different set of steps: it works on text, firstIndex and secondIndex
        /// instead of the file-reading locals.
        /// </summary>
        static string BranchOnFirstIndex(ref int nextState, ref int exitMode, ref int resumeState,
            ref object value, ref string text, ref int firstIndex, ref int secondIndex)
        {
            // When firstIndex is greater, (1 - 1) * -1 * -2 + 5 = 5; otherwise (0 - 1) * -1 * -2 +
            // 5 = 3. Equal values count as not greater and pick 3.
            nextState = ((((firstIndex > ArgumentsgetGetMethod ? 1 : 0) + -1) * -1 * -2) + 5);
            // The string result is null; the outcome travels only through nextState.
            return default!;
        }
        static bool LeaveToCleanup(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // exitMode 4 is paired with resumeState. Here it names 22, while FailAndLeave names
            // 23, so the two ways out continue at different places.
            exitMode = 4;
            resumeState = 22;
            return false;
        }
        static bool EndProtectedBlock(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // Sets exitMode 3 without touching nextState or resumeState. DisposeReader ends with
            // the same code after it releases the reader.
            exitMode = 3;
            return false;
        }
        static bool FailAndLeave(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // Because success is cleared before leaving, FinishWithResult returns false if it is
            // reached afterwards.
            success = false;
            exitMode = 4;
            resumeState = 23;
            return false;
        }
        static bool ResolveDataFilePath(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // Environment.ProcessPath is the full path of the running executable, so the file is
            // looked for beside it, not in the working directory. If ProcessPath is null,
            // GetDirectoryName returns null and Path.Combine throws ArgumentNullException; the !
            // operator only silences the compiler warning.
            path = Path.Combine(Path.GetDirectoryName(Environment.ProcessPath)!, DataFileName);
            // An existing file gives 11 and a missing file gives 10.
            nextState = ((File.Exists(path) ? 1 : 0) * 1 + 10);
            return false;
        }
        static bool CopyNextName(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // Copies entries by position into AccessUsers. That array must
            // already be at least names.Count long, or the assignment throws
            // IndexOutOfRangeException. Each entry is stored through JToken.ToString().
            AccessUsers[index] =
                names[index].ToString();
            // The loop test is repeated after the increment, so this step chooses 14 or 16 itself.
            // With two names, index goes from 0 to 1 and picks 14, then from 1 to 2 and picks 16.
            index = index + 1;
            nextState = ((index < names.Count ? 1 : 0) * -2 + 0x10);
            return default;
        }
        static string BranchOnSecondIndex(ref int nextState, ref int exitMode, ref int resumeState,
            ref object value, ref string text, ref int firstIndex, ref int secondIndex)
        {
            // Uses the same arithmetic as BranchOnFirstIndex with base 8: greater gives 8, and
            // equal or smaller gives 6.
            nextState = ((((secondIndex > SparseArraysetPMDesignator ? 1 : 0) + -1) * -1 * -2) + 8);
            return default!;
        }
        static bool FinishWithFalse(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // A fixed false with exitMode 0, whatever success holds.
            exitMode = 0;
            return false;
        }
        static bool DisposeReader(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            // reader must be non-null when this step runs, because Dispose is called on it
            // directly; BranchOnReaderOpened tests exactly that condition.
            reader.Dispose();
            // After disposal it sets exitMode 3, the same code that EndProtectedBlock uses.
            exitMode = 3;
            return default;
        }
    }
}
