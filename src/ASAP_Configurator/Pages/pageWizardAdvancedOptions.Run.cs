using ASAP_Configurator.Classes;
using ASAP_Configurator.Pages.Settings;
using System;
using System.Windows;
using System.Windows.Controls;
using unsafe StartStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref string, ref System.Exception,
	ASAP_Configurator.Pages.pageWizardAdvancedOptions, void>;
using unsafe SecurityStep = delegate*<ref int, ref int, ref int, ref bool?, ref object, ref string, ASAP_Configurator.Pages.pageWizardAdvancedOptions, void>;
using unsafe BufferStep = delegate*<ref int, ref int, ref int, ref bool?, ref object, ASAP_Configurator.Pages.pageWizardAdvancedOptions, void>;
using unsafe FlagStep = delegate*<ref int, ref int, ref int, ref bool?, ASAP_Configurator.Pages.pageWizardAdvancedOptions, void>;
using unsafe DialogStep = delegate*<ref int, ref int, ref int, ref bool?, ref object, void>;
using unsafe PageChangeStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ASAP_Configurator.Pages.pageWizardAdvancedOptions, void>;

namespace ASAP_Configurator.Pages
{
	public partial class pageWizardAdvancedOptions
	{
		/// <summary>
		/// Builds the page, hands its view to the page on screen (through DataContext, as the other
		/// wizard pages do) and restores the boxes from the loaded settings.
		/// </summary>
		public pageWizardAdvancedOptions()
		{
			InitializeComponent();
			DataContext = Content;
			Content = null;
			RunStartUp();
		}

		/// <summary>
		/// Fills the step table. Start-up 0 to 27, the program check 28 to 41, the relative path
		/// 42 to 44, once per computer 45 to 47, not elevated 48, signed only 49 to 57, the
		/// restriction 58 to 62, Back 63 and Next 66 (with 64 and 65), users 67 to 72, groups 73 to
		/// 78.
		/// </summary>
		private static unsafe void FillStepTable()
		{
			nint[] table = new nint[79];
			table[0] = (nint)(StartStep)(&BranchOnStoredProgramPath);
			table[3] = (nint)(StartStep)(&RestoreRestriction);
			table[4] = (nint)(StartStep)(&ContinueToOncePerComputer);
			table[5] = (nint)(StartStep)(&TakeStoredProgramPath);
			table[6] = (nint)(StartStep)(&ContinueToProgramFile);
			table[7] = (nint)(StartStep)(&ExpandProgramPath);
			table[8] = (nint)(StartStep)(&KeepExpansionError);
			table[10] = (nint)(StartStep)(&ReadProgramFile);
			table[11] = (nint)(StartStep)(&BranchOnProgramVersion);
			table[12] = (nint)(StartStep)(&BranchOnProgramHash);
			table[13] = (nint)(StartStep)(&ContinueToRelativePath);
			table[14] = (nint)(StartStep)(&HideStatusImages);
			table[15] = (nint)(StartStep)(&ShowStatusImages);
			table[16] = (nint)(StartStep)(&FillSummary);
			table[17] = (nint)(StartStep)(&BranchOnOncePerComputer);
			table[18] = (nint)(StartStep)(&RestoreRelativePath);
			table[19] = (nint)(StartStep)(&RestoreOncePerComputer);
			table[20] = (nint)(StartStep)(&BranchOnRestriction);
			table[21] = (nint)(StartStep)(&EnableProgramOptions);
			table[22] = (nint)(StartStep)(&BranchWhenNotRelative);
			table[23] = (nint)(StartStep)(&TickRelativePath);
			table[24] = (nint)(StartStep)(&BranchBeforeOncePerComputer);
			table[25] = (nint)(StartStep)(&BranchOnStatusImages);
			table[26] = (nint)(StartStep)(&TickRestriction);
			table[27] = (nint)(StartStep)(&HideRestriction);
			table[28] = (nint)(SecurityStep)(&BranchOnSecurityChecked);
			table[29] = (nint)(SecurityStep)(&ShowSecuritySummary);
			table[30] = (nint)(SecurityStep)(&TakeStoredPathForCheck);
			table[31] = (nint)(SecurityStep)(&ReadChosenProgram);
			table[32] = (nint)(SecurityStep)(&ReadStoredProgram);
			table[33] = (nint)(SecurityStep)(&SetFixedVersion);
			table[34] = (nint)(SecurityStep)(&BranchOnPublisher);
			table[35] = (nint)(SecurityStep)(&ContinueWithoutPublisher);
			table[36] = (nint)(SecurityStep)(&BranchOnProgramSize);
			table[37] = (nint)(SecurityStep)(&BranchOnVersionForCheck);
			table[38] = (nint)(SecurityStep)(&BranchOnHashForCheck);
			table[39] = (nint)(SecurityStep)(&UntickIncompleteCheck);
			table[40] = (nint)(SecurityStep)(&FillSummaryWithPath);
			table[41] = (nint)(SecurityStep)(&HideSecuritySummary);
			table[42] = (nint)(FlagStep)(&BranchOnRelativePathChecked);
			table[43] = (nint)(FlagStep)(&SetProgramPathRelative);
			table[44] = (nint)(FlagStep)(&ClearProgramPathRelative);
			table[45] = (nint)(FlagStep)(&BranchOnOncePerComputerChecked);
			table[46] = (nint)(FlagStep)(&SetOncePerComputer);
			table[47] = (nint)(FlagStep)(&ClearOncePerComputer);
			table[48] = (nint)(FlagStep)(&StoreNotElevated);
			table[49] = (nint)(BufferStep)(&BranchOnSignedChecked);
			table[50] = (nint)(BufferStep)(&BranchOnChosenProgram);
			table[51] = (nint)(BufferStep)(&RefuseWithoutProgram);
			table[52] = (nint)(BufferStep)(&BranchOnProgramSigned);
			table[53] = (nint)(BufferStep)(&AskForUnsignedProgram);
			table[54] = (nint)(BufferStep)(&RefuseSignatureRequirement);
			table[55] = (nint)(BufferStep)(&RequireSignatureAnyway);
			table[56] = (nint)(BufferStep)(&RequireSignature);
			table[57] = (nint)(BufferStep)(&DropSignatureRequirement);
			table[58] = (nint)(BufferStep)(&BranchOnRestrictChecked);
			table[59] = (nint)(BufferStep)(&BranchOnRestrictSetting);
			table[60] = (nint)(BufferStep)(&ShowRestrictionControls);
			table[61] = (nint)(BufferStep)(&SetRestriction);
			table[62] = (nint)(BufferStep)(&HideRestrictionControls);
			table[63] = (nint)(PageChangeStep)(&ShowCentralizeAgain);
			table[64] = (nint)(PageChangeStep)(&ShowPageChangeError);
			table[65] = (nint)(PageChangeStep)(&EndPageChange);
			table[66] = (nint)(PageChangeStep)(&ShowDescription);
			table[67] = (nint)(DialogStep)(&EditUsers);
			table[68] = (nint)(DialogStep)(&BranchAfterUsersAccepted);
			table[69] = (nint)(DialogStep)(&EndDialogWithFlag);
			table[70] = (nint)(DialogStep)(&BranchAfterUsersRefused);
			table[71] = (nint)(DialogStep)(&EndDialogWithFlag);
			table[72] = (nint)(DialogStep)(&EndDialogWithoutFlag);
			table[73] = (nint)(DialogStep)(&EditGroups);
			table[74] = (nint)(DialogStep)(&BranchAfterGroupsAccepted);
			table[75] = (nint)(DialogStep)(&EndDialogWithFlag);
			table[76] = (nint)(DialogStep)(&BranchAfterGroupsRefused);
			table[77] = (nint)(DialogStep)(&EndDialogWithFlag);
			table[78] = (nint)(DialogStep)(&EndDialogWithoutFlag);
			stepTable = table;
		}

		private void chkSecurity_CheckedChanged(object sender, RoutedEventArgs e) => RunSecuritySteps(28);

		private void chkConvertProgramPathRelativeECFFile_CheckedChanged(object sender, RoutedEventArgs e) => RunFlagSteps(42);

		private void chkExecuteOnlyOncePerPC_CheckedChanged(object sender, RoutedEventArgs e) => RunFlagSteps(45);

		private void chkNotElevated_Checked(object sender, RoutedEventArgs e) => RunFlagSteps(48);

		private void chkOnlySigned_CheckedChanged(object sender, RoutedEventArgs e) => RunBufferSteps(49);

		private void chkRestrictAccess_CheckedChanged(object sender, RoutedEventArgs e) => RunBufferSteps(58);

		private void btnBack_Click(object sender, RoutedEventArgs e) => RunPageChange(63);

		private void btnNext_Click(object sender, RoutedEventArgs e) => RunPageChange(66);

		private void btnRestrictAccessToUser_Click(object sender, RoutedEventArgs e) => RunDialogSteps(67);

		private void btnRestrictedAccessToGroups_Click(object sender, RoutedEventArgs e) => RunDialogSteps(73);

		/// <summary>
		/// The start-up routine: exit 33 leaves for resume, 28 ends. The %NAME% expansion (7) is
		/// inside a block whose handler (8) keeps the exception.
		/// </summary>
		private unsafe void RunStartUp()
		{
			var blocks = new ProtectedBlocks((7, 7, 8, true));
			int next = 0, exit, resume = 0;
			Exception error = null, caught = null;
			object buffer = null;
			string text = null;
			while (true)
			{
				int state = next;
				exit = -1;
				try
				{
					((StartStep)stepTable[state])(ref next, ref exit, ref resume, error, ref buffer, ref text, ref caught, this);
				}
				catch (Exception thrown)
				{
					next = blocks.Throw(state, thrown, ref error);
					continue;
				}
				if (exit == 28)
				{
					return;
				}
				if (exit == 33)
				{
					next = blocks.Leave(state, resume);
				}
			}
		}

		/// <summary>
		/// Back and Next: the page change is inside a block whose handler shows the message; exit
		/// 4 leaves for resume, 0 ends.
		/// </summary>
		private unsafe void RunPageChange(int next)
		{
			var blocks = new ProtectedBlocks((63, 63, 64, true), (66, 66, 64, true));
			int exit, resume = 0;
			Exception error = null;
			object buffer = null;
			while (true)
			{
				int state = next;
				exit = -1;
				try
				{
					((PageChangeStep)stepTable[state])(ref next, ref exit, ref resume, error, ref buffer, this);
				}
				catch (Exception thrown)
				{
					next = blocks.Throw(state, thrown, ref error);
					continue;
				}
				if (exit == 0)
				{
					return;
				}
				if (exit == 4)
				{
					next = blocks.Leave(state, resume);
				}
			}
		}

		/// <summary>
		/// The routines without protected blocks run until a step sets exit 0.
		/// </summary>
		private unsafe void RunSecuritySteps(int next)
		{
			int exit, resume = 0;
			bool? flag = null;
			object buffer = null;
			string text = null;
			do
			{
				exit = -1;
				((SecurityStep)stepTable[next])(ref next, ref exit, ref resume, ref flag, ref buffer, ref text, this);
			}
			while (exit != 0);
		}

		private unsafe void RunBufferSteps(int next)
		{
			int exit, resume = 0;
			bool? flag = null;
			object buffer = null;
			do
			{
				exit = -1;
				((BufferStep)stepTable[next])(ref next, ref exit, ref resume, ref flag, ref buffer, this);
			}
			while (exit != 0);
		}

		private unsafe void RunFlagSteps(int next)
		{
			int exit, resume = 0;
			bool? flag = null;
			do
			{
				exit = -1;
				((FlagStep)stepTable[next])(ref next, ref exit, ref resume, ref flag, this);
			}
			while (exit != 0);
		}

		private static unsafe void RunDialogSteps(int next)
		{
			int exit, resume = 0;
			bool? flag = null;
			object buffer = null;
			do
			{
				exit = -1;
				((DialogStep)stepTable[next])(ref next, ref exit, ref resume, ref flag, ref buffer);
			}
			while (exit != 0);
		}

		/// <summary>
		/// The handler of the %NAME% expansion: keeps the exception and leaves for state 10.
		/// </summary>
		private static void KeepExpansionError(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, ref string text, ref Exception caught, pageWizardAdvancedOptions page)
		{
			caught = error;
			exit = 33;
			resume = 10;
		}

		/// <summary>
		/// No stored path: the program fields are read (10) for the empty text state 0 set, so
		/// they end empty as they do for a missing file.
		/// </summary>
		private static void ContinueToProgramFile(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, ref string text, ref Exception caught, pageWizardAdvancedOptions page)
		{
			next = 10;
		}

		/// <summary>
		/// Too little known of the program for the summary: on to the relative-path box (18).
		/// </summary>
		private static void ContinueToRelativePath(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, ref string text, ref Exception caught, pageWizardAdvancedOptions page)
		{
			next = 18;
		}

		private static void ContinueToOncePerComputer(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, ref string text, ref Exception caught, pageWizardAdvancedOptions page)
		{
			next = 17;
		}

		/// <summary>
		/// Ticks the once-per-computer box for the stored setting, then the restriction (3).
		/// </summary>
		private static void RestoreOncePerComputer(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, ref string text, ref Exception caught, pageWizardAdvancedOptions page)
		{
			page.chkExecuteOnlyOncePerPC.IsChecked = true;
			next = 3;
		}

		/// <summary>
		/// Access is not restricted: hides the user and group controls, then goes on at 25.
		/// </summary>
		private static void HideRestriction(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, ref string text, ref Exception caught, pageWizardAdvancedOptions page)
		{
			page.stkRestrictionAccessInfo.Visibility = Visibility.Collapsed;
			next = 25;
		}

		/// <summary>
		/// The program names no publisher: the check goes on with its size (36).
		/// </summary>
		private static void ContinueWithoutPublisher(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			next = 36;
		}

		/// <summary>
		/// Too little is known of the program to check it: the box is unticked.
		/// </summary>
		private static void UntickIncompleteCheck(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			page.chkSecurity.IsChecked = false;
			exit = 0;
		}

		/// <summary>
		/// The program is not checked: hides its summary.
		/// </summary>
		private static void HideSecuritySummary(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			page.stkSecurityInfo.Visibility = Visibility.Collapsed;
			exit = 0;
		}

		private static void SetProgramPathRelative(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			SettingsFile.ProgramPathRelative = true;
			exit = 0;
		}

		private static void ClearProgramPathRelative(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			SettingsFile.ProgramPathRelative = false;
			exit = 0;
		}

		/// <summary>
		/// No program is chosen, so none can be required to be signed: refused (54).
		/// </summary>
		private static void RefuseWithoutProgram(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			MessageBox.Show("No program has been chosen.", FunctionClassCode.applicationName, MessageBoxButton.OK, MessageBoxImage.Warning);
			next = 54;
		}

		/// <summary>
		/// The chosen program is not signed: the user decides whether a signature is required all
		/// the same (55) or not (54).
		/// </summary>
		private static void AskForUnsignedProgram(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			MessageBoxResult answer = MessageBox.Show("The chosen program is not signed. Require a signed program all the same?", FunctionClassCode.applicationName, MessageBoxButton.YesNo, MessageBoxImage.Question);
			next = answer == MessageBoxResult.Yes ? 55 : 54;
		}

		/// <summary>
		/// Restricting access is ticked while the setting is off: keeps it on, then shows the
		/// user and group controls (60).
		/// </summary>
		private static void SetRestriction(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			SettingsFile.RestrictAccess = true;
			next = 60;
		}

		/// <summary>
		/// Back: the page on screen shows pageWizardCentralize again, then leaves for 65.
		/// </summary>
		private static void ShowCentralizeAgain(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, pageWizardAdvancedOptions page)
		{
			Page host = (Page)((FrameworkElement)page.DataContext).Parent;
			Asap.currentPageControl = host.Content as Control;
			host.Content = Asap.pgWizardCentralize.DataContext;
			Animation.State.Transition(Asap.currentPageControl, Asap.pgWizardCentralize.DataContext as Control, Animation.Direction.Backward);
			exit = 4;
			resume = 65;
		}

		/// <summary>
		/// Next: the wizard ends with the description step in a MainWindow, then leaves for 65.
		/// </summary>
		private static void ShowDescription(ref int next, ref int exit, ref int resume, Exception error, ref object buffer, pageWizardAdvancedOptions page)
		{
			Window wizard = Window.GetWindow((FrameworkElement)page.DataContext);
			new MainWindow(new pageWizardDescription()).Show();
			wizard.Close();
			exit = 4;
			resume = 65;
		}
	}
}
