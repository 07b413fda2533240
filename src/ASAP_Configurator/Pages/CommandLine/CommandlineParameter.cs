using System.Collections.Generic;

namespace ASAP_Configurator.Pages.CommandLine
{
    /// <summary>
    /// One named parameter that ASAP_Suite._class_NamedCommandlineArguments defines, looks for on
    /// the command line and reports.
    /// </summary>
    internal class CommandlineParameter
    {
        /// <summary>The parameter's name, as it stands on the command line.</summary>
        public string Name;
        /// <summary>How many values follow the name.</summary>
        public int ValueCount;
        /// <summary>Whether the parameter is mandatory.</summary>
        public bool IsMandatory;
        /// <summary>The parameter's description.</summary>
        public string Description;
        /// <summary>Whether the parameter was found on the command line.</summary>
        public bool IsFound;
        /// <summary>The values collected after the name.</summary>
        public List<string> Values;
    }
}
