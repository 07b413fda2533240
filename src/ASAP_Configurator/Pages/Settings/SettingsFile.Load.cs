using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using ASAP_Configurator.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using unsafe LoadStep = delegate*<ref int, ref int, ref int, System.Exception, ref string, ref System.IO.StreamReader,
    ref byte[], ref byte[], ref System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>>,
    ref object, ref System.Globalization.CultureInfo, ref System.DateTime, ref Newtonsoft.Json.Linq.JArray, ref int, ref bool, bool>;

namespace ASAP_Configurator.Pages.Settings
{
    internal partial class SettingsFile
    {
        /// <summary>
        /// Names the settings data file that ships beside the executable and fills the step table
        /// of the load routine (states 9 to 23).
        /// </summary>
        static unsafe SettingsFile()
        {
            DataFileName = "ASAP_Configurator.settings.json";
            stepTable = new nint[24];
            stepTable[9] = (nint)(LoadStep)(&ResolveDataFilePath);
            stepTable[10] = (nint)(LoadStep)(&FinishWithFalse);
            stepTable[11] = (nint)(LoadStep)(&ContinueAfterFileCheck);
            stepTable[12] = (nint)(LoadStep)(&OpenReader);
            stepTable[13] = (nint)(LoadStep)(&ParseSettings);
            stepTable[14] = (nint)(LoadStep)(&CopyNextName);
            stepTable[15] = (nint)(LoadStep)(&BranchOnMoreNames);
            stepTable[16] = (nint)(LoadStep)(&LeaveToCleanup);
            stepTable[17] = (nint)(LoadStep)(&BranchOnReaderOpened);
            stepTable[18] = (nint)(LoadStep)(&EndProtectedBlock);
            stepTable[19] = (nint)(LoadStep)(&DisposeReader);
            stepTable[20] = (nint)(LoadStep)(&FailAndLeave);
            stepTable[22] = (nint)(LoadStep)(&FinishWithTrue);
            stepTable[23] = (nint)(LoadStep)(&FinishWithResult);
        }

        /// <summary>
        /// Loads the data file that DataFileName names (beside the executable,
        /// or the file itself when the name is an absolute path) into the settings fields. False
        /// when the file is missing or cannot be opened or parsed.
        /// </summary>
        public static unsafe bool LoadSettings()
        {
            // OpenReader and the parse (12 to 16) are inside a block whose clean-up (17) releases
            // the reader; that block, with its clean-up, is inside one whose handler is
            // FailAndLeave (20).
            var blocks = new ProtectedBlocks((12, 16, 17, false), (12, 19, 20, true));
            int nextState = 9, exitMode, resumeState = 0;
            Exception exception = null;
            string path = null;
            StreamReader reader = null;
            byte[] firstBytes = null, secondBytes = null;
            Dictionary<string, Dictionary<string, object>> sections = null;
            object value = null;
            CultureInfo culture = CultureInfo.InvariantCulture;
            DateTime timestamp = default;
            JArray names = null;
            int index = 0;
            bool success = false;
            while (true)
            {
                int state = nextState;
                exitMode = -1;
                bool result;
                try
                {
                    result = ((LoadStep)stepTable[state])(ref nextState, ref exitMode, ref resumeState, exception, ref path, ref reader,
                        ref firstBytes, ref secondBytes, ref sections, ref value, ref culture, ref timestamp, ref names, ref index, ref success);
                }
                catch (Exception error)
                {
                    nextState = blocks.Throw(state, error, ref exception);
                    continue;
                }
                if (exitMode == 0)
                {
                    return result;
                }
                if (exitMode == 4)
                {
                    nextState = blocks.Leave(state, resumeState);
                }
                else if (exitMode == 3)
                {
                    nextState = blocks.EndCleanup();
                }
            }
        }

        /// <summary>
        /// The parse: reads the JSON the reader holds into sections (section → key → value), sets
        /// the settings the program reads, and takes the user names into names for CopyNextName.
        /// Every value is read before any field is set, so a file that fails here changes nothing.
        /// </summary>
        static bool ParseSettings(ref int nextState, ref int exitMode, ref int resumeState,
            Exception exception, ref string path, ref StreamReader reader,
            ref byte[] firstBytes, ref byte[] secondBytes, ref Dictionary<string, Dictionary<string, object>> sections,
            ref object value, ref CultureInfo culture, ref DateTime timestamp,
            ref JArray names, ref int index, ref bool success)
        {
            sections = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(reader.ReadToEnd());
            Dictionary<string, object> options = sections["Options"];
            string programPath = (string)sections["Program"]["Path"];
            bool relative = Convert.ToBoolean(options["ProgramPathRelative"], culture);
            bool oncePerComputer = Convert.ToBoolean(options["ExecuteOnlyOncePerComputer"], culture);
            bool restrictAccess = Convert.ToBoolean(options["RestrictAccess"], culture);
            JArray users = (JArray)sections["Access"]["Users"];
            string[] userNames = new string[users.Count];
            string[] groups = ((JArray)sections["Access"]["Groups"]).ToObject<string[]>();
            string[] domains = ((JArray)sections["Domains"]["Names"]).ToObject<string[]>();

            ProgramPath = programPath;
            ProgramPathRelative = relative;
            ExecuteOnlyOncePerComputer = oncePerComputer;
            RestrictAccess = restrictAccess;
            AccessGroups = groups;
            Asap.configuration.DomainNames = domains;
            names = users;
            AccessUsers = userNames;
            index = 0;
            nextState = 15;
            return false;
        }
    }
}
