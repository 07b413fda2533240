/*
 * Tests the named command-line parser. Each parameter is declared with a name, a value count, a
 * mandatory flag and a description; an argument array is then analyzed into a bool plus a message
 * through the ref string. The assembly attribute below stops test classes in this assembly from
 * running in parallel, so tests that set static SettingsFile fields never overlap.
 */
using ASAP_Suite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ASAP_Configurator.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// NamedParameters keeps declaration order, so index 0 is the mandatory two-value "-file"
        /// and index 1 is the optional "-verbose" flag.
        /// </summary>
        private static _class_NamedCommandlineArguments FileAndVerbose()
        {
            var parser = new _class_NamedCommandlineArguments();
            parser.Add_SupportedParameter("-file", 2, true, "input files");
            parser.Add_SupportedParameter("-verbose", 0, false, "more output");
            return parser;
        }

        [Fact]
        public void MandatoryValuesAndOptionalFlagAreReadBack()
        {
            var parser = FileAndVerbose();
            string results = "";
            Assert.True(parser.Analyze_CommandLineArgs(new[] { "program.exe", "-file", "a.txt", "b.txt", "-verbose" }, ref results));
            Assert.Equal(new[] { "a.txt", "b.txt" }, parser.NamedParameters[0].Values);
            Assert.True(parser.NamedParameters[1].IsFound);
            // The dump line holds the name, value count, mandatory flag and description, then a
            // second True and both values, each followed by a semicolon.
            Assert.Contains("-file;2;True;input files;True;a.txt;b.txt;", parser.Dump_SupportedParameters());
        }

        [Fact]
        public void MissingMandatoryParameterFails()
        {
            var parser = FileAndVerbose();
            string results = "";
            Assert.False(parser.Analyze_CommandLineArgs(new[] { "program.exe", "-verbose" }, ref results));
            Assert.StartsWith("ERROR Some parameters but not all mandatory", results);
        }

        /// <summary>
        /// In the first case "-unknown" was never declared; in the second, "-file" gets only "a"
        /// but needs two values.
        /// </summary>
        [Theory]
        [InlineData(new[] { "program.exe", "-file", "a", "b", "-unknown" }, "do not match any named parameter")]
        [InlineData(new[] { "program.exe", "-verbose", "-file", "a" }, "number of values")]
        public void UnknownTokenOrTooFewValuesFail(string[] args, string reason)
        {
            var parser = FileAndVerbose();
            string results = "";
            Assert.False(parser.Analyze_CommandLineArgs(args, ref results));
            Assert.Contains(reason, results);
        }

        /// <summary>
        /// An empty array passes only when the one declared parameter is optional: mandatory true
        /// expects false, false expects true.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void EmptyCommandLinePassesOnlyWithoutMandatoryParameters(bool mandatory, bool expected)
        {
            var parser = new _class_NamedCommandlineArguments();
            parser.Add_SupportedParameter("-file", 1, mandatory, "input file");
            string results = "";
            Assert.Equal(expected, parser.Analyze_CommandLineArgs(new string[0], ref results));
        }

        [Fact]
        public void NoDefinitionsFails()
        {
            string results = "";
            // With nothing declared, even a command line with only the program name fails, and the
            // message starts with WARNING rather than ERROR.
            Assert.False(new _class_NamedCommandlineArguments().Analyze_CommandLineArgs(new[] { "program.exe" }, ref results));
            Assert.StartsWith("WARNING", results);
        }

        [Fact]
        public void RemovalDropsAdjacentDuplicates()
        {
            var parser = new _class_NamedCommandlineArguments();
            parser.Add_SupportedParameter("-a", 0, false, "first");
            parser.Add_SupportedParameter("-A", 0, false, "second");
            parser.Add_SupportedParameter("-b", 0, false, "third");
            // Removing "-a" is expected to remove "-A" as well, so only "-b" is left.
            parser.Remove_SupportedParameter("-a");
            Assert.Equal("-b", Assert.Single(parser.NamedParameters).Name);
        }
    }
}
