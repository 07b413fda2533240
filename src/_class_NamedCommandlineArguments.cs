/*
 * Defines the named command-line parameters a program accepts and then checks an argument array
 * against them. Callers first register each parameter with its name, value count, mandatory flag
 * and description, and then call Analyze_CommandLineArgs. Analysis resets and then fills each
 * definition's found flag and collected values, and reports success or an error text through a ref
 * string. Name matching ignores case and surrounding spaces throughout. The two string methods
 * render the same list, one as semicolon-separated lines and one as readable text.
 */
using
	System;
using
	System.Collections.Generic;
using
	System.Linq;
using
	System.Text;
using
	System.IO;

namespace
	ASAP_Suite
{
	/// <summary>
	/// This class is able to define and treat Unix Style Standard commandline arguments.
	/// </summary>
	class
		_class_NamedCommandlineArguments
	{
		/// <summary>
		/// Holds both the registered definitions and the per-analysis state (IsFound, Values)
		/// written into them, so one analysis's results stay here until the next one resets them.
		/// </summary>
		public
			List<ASAP_Configurator.Pages.CommandLine.CommandlineParameter> NamedParameters =
			new
				List<ASAP_Configurator.Pages.CommandLine.CommandlineParameter>();

		public
			void
				Clear_SupportedParameters()
		{
			NamedParameters.Clear();
		}


		private
			bool
				check_NamedSupportedParameter(string ParamName)
		{
			bool
					ReturnValue = false;
			try
			{
				// The loop does not stop at a match, so the result is simply whether any
				// definition matches; an exception, for example from a null name, yields false.
				foreach (ASAP_Configurator.Pages.CommandLine.CommandlineParameter PD in NamedParameters)
				{
					if (PD.
							Name.ToUpper().Trim() ==
							ParamName.ToUpper().Trim())
						ReturnValue = true;
				}
			}
			catch
				(Exception)
			{
				ReturnValue = false;
			}
			return
				ReturnValue;
		}


		private
			ASAP_Configurator.Pages.CommandLine.CommandlineParameter
				get_SupportedParameterDefinition(string ParamName, ref int IndexIfFound)
		{
			ASAP_Configurator.Pages.CommandLine.CommandlineParameter
					ReturnValue = null;
			try
			{
				// Scanning continues past a match, so with duplicate names the last matching
				// definition and its index win. When nothing matches, IndexIfFound keeps the value
				// the caller passed in.
				for (int i = 0;i <= (NamedParameters.Count - 1);i = i + 1)
				{
					if (NamedParameters[i].Name.ToUpper().Trim() ==
					    ParamName.ToUpper().Trim())
					{
						IndexIfFound = i;
						// Finding a definition also marks it as found, as a side effect of the
						// lookup.
						NamedParameters[i].IsFound = true;
						ReturnValue =
							NamedParameters[i];
					}
				}
			}
			catch
				(Exception)
			{
				ReturnValue = null;
				IndexIfFound = -1;
			}
			return
				ReturnValue;
		}


		public
			void
				Add_SupportedParameter(string ParamName, int ParamCount, bool ParamIsMandatory,
				                       string ParamDescription)
		{
			ASAP_Configurator.Pages.CommandLine.CommandlineParameter
					NE =
						new
							ASAP_Configurator.Pages.CommandLine.CommandlineParameter();
			NE.
					Name =
				ParamName;
			NE.
				ValueCount =
					ParamCount;
			NE.
				IsMandatory =
					ParamIsMandatory;
			NE.
				Description =
					ParamDescription;
			NE.
				IsFound =
					false;
			NE.
				Values =
					new
						List<string>();
			// No check for an existing name is made, so adding the same name twice creates two
			// definitions.
			NamedParameters.Add(NE);
		}


		public
			void
				Remove_SupportedParameter(string ParamName)
		{
			try
			{
				// Iterating from the end keeps RemoveAt from shifting unvisited items, so every
				// definition with a matching name is removed, not just the first.
				for (int i = NamedParameters.Count - 1;i >= 0;i = i - 1)
				{
					if (NamedParameters[i].Name.ToUpper().Trim() ==
					    ParamName.ToUpper().Trim())
						NamedParameters.RemoveAt(i);
				}
			}
			catch
				(Exception)
			{
			}
		}


		public
			string
				Dump_SupportedParameters()
		{
			string
					ReturnValue = "";
			try
			{
				foreach (ASAP_Configurator.Pages.CommandLine.CommandlineParameter PD in NamedParameters)
				{
					// Each definition becomes one line of name, value count, mandatory flag,
					// description, found flag and then any values, each followed by a semicolon,
					// e.g. "in;1;True;Input file;True;a.txt;".
					ReturnValue = ReturnValue + PD.Name + ";";
					ReturnValue = ReturnValue + PD.ValueCount.ToString() + ";";
					ReturnValue = ReturnValue + PD.IsMandatory.ToString() + ";";
					ReturnValue = ReturnValue + PD.Description + ";";
					ReturnValue = ReturnValue + PD.IsFound.ToString() + ";";
					foreach (string PV in PD.Values)
						ReturnValue = ReturnValue + PV + ";";
					ReturnValue = ReturnValue + "\r\n";
				}
			}
			catch
				(Exception)
			{
				ReturnValue = "<INTERNAL ERROR>";
			}

			return
				ReturnValue;
		}


		public
			string
				StringRepresentation()
		{
			Int64
					C = 0;
			string
					ReturnValue = "Named parameters\r\n";
			try
			{
				foreach (ASAP_Configurator.Pages.CommandLine.CommandlineParameter PD in NamedParameters)
				{
					C = C + 1;
					string
							S = "";
					if (PD.IsMandatory)
						S = " (mandatory) ";
					else
						S = " (optional)";
					ReturnValue = ReturnValue + "   " + PD.Name + S +
					              "expects " + PD.ValueCount.ToString() + " arguments\r\n";
					ReturnValue = ReturnValue + "    Description: " + PD.Description + "\r\n";
					// Found status and collected arguments are listed only after an analysis has
					// marked the parameter as found.
					if (PD.IsFound)
					{
						ReturnValue = ReturnValue + "    --------------------------------------\r\n";
						ReturnValue = ReturnValue + "    => PARAMETER '" + PD.Name +
						              "' WAS FOUND ON COMMAND LINE\r\n";
						if (PD.Values.Count > 0)
						{
							ReturnValue = ReturnValue + "    Arguments: ";
							foreach (string PV in PD.Values)
								ReturnValue = ReturnValue + PV + ";";
							ReturnValue = ReturnValue + "\r\n";
						}
					}
					ReturnValue = ReturnValue + "\r\n";
				}
			}
			catch
				(Exception)
			{
				ReturnValue = "<INTERNAL ERROR/STRING REPRESENTATION PARAMETERS>";
			}
			return
				ReturnValue;
		}


		public
			bool
				Analyze_CommandLineArgs(string[] CmdArgs, ref string AnalysisResults)
		{
			bool
					ReturnValue = false;

			// With no definitions registered, analysis fails at once without touching the
			// arguments.
			if (NamedParameters.Count() == 0)
			{
				AnalysisResults = "WARNING - There are no NAMED parameters defined! Why do you call Analysis already???";
				ReturnValue = false;
				return
					ReturnValue;
			}

			// Each analysis starts from no found marks and no collected values.
			foreach (ASAP_Configurator.Pages.CommandLine.CommandlineParameter PD in NamedParameters)
			{
				PD.IsFound = false;
				PD.Values.Clear();
			}

			//empty commandline?

			if (CmdArgs.Count() == 0)
			{
				bool
						NoMandParam = true;
				foreach (ASAP_Configurator.Pages.CommandLine.CommandlineParameter PD in NamedParameters)
				{
					if (PD.IsMandatory)
						NoMandParam = false;
				}
				if (NoMandParam)
				{
					AnalysisResults = "OK - Commandline empty and no mandatory parameters";
					ReturnValue = true;
				}
				else
				{
					AnalysisResults =
						"ERROR - Commandline empty - some mandatory parameters are not specified";
					ReturnValue = false;
				}
				return
					ReturnValue;
			}

			//non empty commandline - run it

			int
					A = 1;
			bool
					ParsingOK = true;

			// The scan stops at the first token that is not a registered name, leaving A short of
			// the array length.
			while ((A <= (CmdArgs.Count() - 1)) && (check_NamedSupportedParameter(CmdArgs[A])))
			{
				try
				{
					if (!ParsingOK)
						break;
					int
							PIndex = -1;
					ASAP_Configurator.Pages.CommandLine.CommandlineParameter
							TNE;
					TNE =
						get_SupportedParameterDefinition(CmdArgs[A],
						                                 ref
						                                 	PIndex);
					if (TNE.ValueCount > 0)
					{
						int
								CurryOn = 1;
						while ((CurryOn <= TNE.ValueCount) && (A + CurryOn <= CmdArgs.Count() - 1))
						{
							if (ParsingOK)
							{
								NamedParameters[PIndex].Values.
									Add(CmdArgs[A + CurryOn]);
								NamedParameters[PIndex].IsFound = true;
								CurryOn = CurryOn + 1;
							}
							else
								ParsingOK = false;
						}
						// Fewer values than declared, because the command line ended first, is a
						// parsing error.
						if (CurryOn <= TNE.ValueCount)
							ParsingOK = false;
						// A skips the declared number of values even when fewer were present,
						// which moves it past the end; ParsingOK is already false in that case.
						A = A + TNE.ValueCount + 1;
					}
					else
						A = A + 1;
				}
				catch
					(Exception)
				{
					ParsingOK = false;
					A = CmdArgs.Count() + 1;
					// After an exception, the whole definition list is emptied, so parameters must
					// be registered again before the next analysis.
					Clear_SupportedParameters();
				}
			}
			// Reaching A equal to or beyond the length with no parsing error means every token
			// after index 0 was consumed as a name or a value.
			if (ParsingOK && (A >= (CmdArgs.Count()))) //successfully parsed entire string
			{
				bool
						HaveMandatories = true;
				foreach (
					ASAP_Configurator.Pages.CommandLine.CommandlineParameter PD in NamedParameters)
				{
					if (PD.IsMandatory && !PD.IsFound)
						HaveMandatories = false;
				}
				if (HaveMandatories)
				{
					AnalysisResults = "OK All mandatory parameters found and analyzed successfully";
					ReturnValue = true;
				}
				else
				{
					AnalysisResults =
						"ERROR Some parameters but not all mandatory parameters have been found and/or analyzed successfully";
					ReturnValue = false;
				}
			}
			else
			{
				AnalysisResults = "ERROR An Error occured while parsing the specified commandline\r\n";
				if (!ParsingOK)
					AnalysisResults = AnalysisResults +
					                  " - PARSING ERROR - incorrect order, number of values or brackets / hyphens\r\n";
				// A still inside the array means the scan halted on an unrecognised token rather
				// than running out of input.
				if (A < CmdArgs.Count())
					AnalysisResults = AnalysisResults +
					                  " - PARSING ERROR - probably some parameters on the commandline do not match any named parameter or are not named at all.\r\n";
				// The failure text appends the readable listing, which shows which parameters were
				// marked found and the values they collected.
				AnalysisResults = AnalysisResults + "Details:\r\n" + StringRepresentation();
				ReturnValue = false;
			}
			return
				ReturnValue;
		}
	}
}
