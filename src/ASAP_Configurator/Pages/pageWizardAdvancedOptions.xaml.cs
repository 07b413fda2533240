/*
 * Holds the step logic behind the wizard's advanced-options page: each static method performs one
 * small action on `Settings.SettingsFile` or on the page's controls, then reports where control
 * goes next. Every step receives the same shared state by reference. `next` picks the successor
 * step. `exit` and `resume` are set instead when a run ends or hands off. `flag` keeps the last
 * checkbox or dialog result, `text` carries a program path between steps, and `buffer` holds the
 * last character array built. Branches are encoded as `branch * stride + base`, where `branch` is
 * 0 or 1, so each decision yields one of two step numbers. Steps that read `text` depend on an
 * earlier step having filled it with a path.
 */
using ASAP_Suite.ProgramFiles;
using System.Windows;
using System.Windows.Controls;

namespace ASAP_Configurator.Pages
{
	/// <summary>
	/// Interaction logic for pageWizardAdvancedOptions.xaml
	/// </summary>
	public partial class pageWizardAdvancedOptions : Page
	{
		/// <summary>
		/// Table of native-sized entries shared by all instances; it is filled once by the static
		/// constructor before any step can run.
		/// </summary>
		private static nint[] stepTable;

		/// <summary>
		/// Static constructor semantics guarantee `FillStepTable` runs once, before the first
		/// static access or instance creation.
		/// </summary>
		static pageWizardAdvancedOptions() => FillStepTable();

		/// <summary>
		/// Tests whether a program hash was recorded. `!=` compares string values, so a null hash
		/// also counts as present. A hash that is present gives 1 * 1 + 39 = 40; a zero-length hash
		/// gives 39.
		/// </summary>
		private static void BranchOnHashForCheck(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramHash;
			char[] empty = new char[0];
			int branch = (value != new string(empty)) ? 1 : 0;
			// Leaves the zero-length array in the shared buffer, replacing whatever an earlier
			// step stored there.
			buffer = empty;
			next = branch * 1 + 39;
		}

		/// <summary>
		/// Error step for a failed page change: it shows only the exception's message, then ends
		/// the run by setting `exit` and `resume` rather than `next`.
		/// </summary>
		private static void ShowPageChangeError(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, pageWizardAdvancedOptions page)
		{
			MessageBox.Show(error.Message);
			exit = 4;
			resume = 65;
		}

		/// <summary>
		/// Ends the run with `exit` 0 and ignores the dialog result in `flag`, as does
		/// `EndDialogWithFlag`.
		/// </summary>
		private static void EndDialogWithoutFlag(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			exit = 0;
		}

		/// <summary>
		/// Puts the relative-path checkbox back in line with a stored relative setting, then
		/// continues unconditionally at step 21.
		/// </summary>
		private static void TickRelativePath(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.chkConvertProgramPathRelativeECFFile.IsChecked = true;
			next = 21;
		}

		/// <summary>
		/// Branches on the signature of the chosen program file: signed gives 1 * 3 + 53 = 56,
		/// unsigned gives 53.
		/// </summary>
		private static void BranchOnProgramSigned(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			next = (ProgramSignature.SignatureCheck.IsSigned(Settings.SettingsFile.ChosenProgramPath) ? 1 : 0) * 3 + 53;
		}

		/// <summary>
		/// Final step of one branch of the once-per-computer choice; `exit` 0 stops the run after
		/// the setting is written.
		/// </summary>
		private static void SetOncePerComputer(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.ExecuteOnlyOncePerComputer = true;
			exit = 0;
		}

		/// <summary>
		/// Collapsed, unlike Hidden, removes the restriction panel from layout, so the space it
		/// took is reclaimed.
		/// </summary>
		private static void HideRestrictionControls(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			page.stkRestrictionAccessInfo.Visibility = Visibility.Collapsed;
			exit = 0;
		}

		/// <summary>
		/// Fills the security summary, including the application path text box, from the
		/// chosen-program fields. It ticks the security checkbox so the summary and checkbox agree,
		/// then ends the run.
		/// </summary>
		private static void FillSummaryWithPath(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			page.chkSecurity.IsChecked = true;
			page.txtChoosenApplication.Text = Settings.SettingsFile.ChosenProgramPath;
			page.lblAppSize.Content = Settings.SettingsFile.ChosenProgramSize;
			page.lblAppVersion.Content = Settings.SettingsFile.ChosenProgramVersion;
			page.lblAppCompany.Content = Settings.SettingsFile.ChosenProgramPublisher;
			exit = 0;
		}

		/// <summary>
		/// Sets the signing requirement and ends the run without touching the checkbox.
		/// </summary>
		private static void RequireSignatureAnyway(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.ProgramMustBeSigned = true;
			exit = 0;
		}

		/// <summary>
		/// Reads program details for the path already held in `text` into the settings, then
		/// branches on the version those details produced: non-empty (or null) gives 34,
		/// zero-length gives 33.
		/// </summary>
		private static void ReadStoredProgram(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			ProgramFileDetails.Reader.ReadIntoSettings(text);
			string value = Settings.SettingsFile.ChosenProgramVersion;
			char[] empty = new char[0];
			int branch = (value != new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 33;
		}

		/// <summary>
		/// Unticks the relative-path checkbox first, then branches on the stored flag: relative
		/// gives 23 and lets a later step tick it again; otherwise 22.
		/// </summary>
		private static void RestoreRelativePath(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.chkConvertProgramPathRelativeECFFile.IsChecked = false;
			next = (Settings.SettingsFile.ProgramPathRelative ? 1 : 0) * 1 + 22;
		}

		/// <summary>
		/// Clears the signing requirement in settings only; the signing checkbox keeps its current
		/// state.
		/// </summary>
		private static void DropSignatureRequirement(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.ProgramMustBeSigned = false;
			exit = 0;
		}

		/// <summary>
		/// Makes the security and relative-path options usable, then branches on
		/// `ClientChannelSinkStackgetSequencePointCount`: false gives 1 * 13 + 4 = 17, true gives
		/// 4.
		/// </summary>
		private static void EnableProgramOptions(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.chkSecurity.IsEnabled = true;
			page.chkConvertProgramPathRelativeECFFile.IsEnabled = true;
			int branch = (!Settings.SettingsFile.ClientChannelSinkStackgetSequencePointCount) ? 1 : 0;
			next = branch * 13 + 4;
		}

		/// <summary>
		/// `GetValueOrDefault` treats an indeterminate (null) checkbox as unchecked. Unchecked
		/// gives 1 * 12 + 29 = 41; checked gives 29.
		/// </summary>
		private static void BranchOnSecurityChecked(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			flag = page.chkSecurity.IsChecked;
			int branch = (!flag.GetValueOrDefault()) ? 1 : 0;
			next = branch * 12 + 29;
		}

		/// <summary>
		/// Records that the program must be signed and ends the run; the checkbox state is left as
		/// it is.
		/// </summary>
		private static void RequireSignature(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.ProgramMustBeSigned = true;
			exit = 0;
		}

		/// <summary>
		/// Branches on the recorded program size: zero-length gives 1 * 2 + 37 = 39, any other
		/// value, null included, gives 37.
		/// </summary>
		private static void BranchOnProgramSize(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramSize;
			char[] empty = new char[0];
			int branch = (value == new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 2 + 37;
		}

		/// <summary>
		/// Hides the user and group status images without collapsing them, so the layout keeps
		/// their space, then exits with code 28.
		/// </summary>
		private static void HideStatusImages(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.picRestrictAccessToUsers.Visibility = Visibility.Hidden;
			page.picRestrictAccessToGroups.Visibility = Visibility.Hidden;
			exit = 28;
		}

		/// <summary>
		/// Sets `NotElevated` unconditionally and ends the run; compare `StoreNotElevated`, which
		/// copies the checkbox.
		/// </summary>
		private static void SetNotElevated(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.NotElevated = true;
			exit = 0;
		}

		/// <summary>
		/// Branches on the once-per-computer checkbox, with null treated as unchecked: unchecked
		/// gives 47, checked gives 46.
		/// </summary>
		private static void BranchOnOncePerComputerChecked(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			flag = page.chkExecuteOnlyOncePerPC.IsChecked;
			int branch = (!flag.GetValueOrDefault()) ? 1 : 0;
			next = branch * 1 + 46;
		}

		/// <summary>
		/// Same as `FillSummaryWithPath` except it leaves the application path text box alone and
		/// continues to step 18 instead of ending the run.
		/// </summary>
		private static void FillSummary(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.chkSecurity.IsChecked = true;
			page.lblAppSize.Content = Settings.SettingsFile.ChosenProgramSize;
			page.lblAppVersion.Content = Settings.SettingsFile.ChosenProgramVersion;
			page.lblAppCompany.Content = Settings.SettingsFile.ChosenProgramPublisher;
			next = 18;
		}

		/// <summary>
		/// Clears the signing requirement and also unticks its checkbox, so the page does not go on
		/// showing a requirement that is no longer stored.
		/// </summary>
		private static void RefuseSignatureRequirement(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.ProgramMustBeSigned = false;
			page.chkApplicationMustBeSigned.IsChecked = false;
			exit = 0;
		}

		/// <summary>
		/// Branches on the restrict-access checkbox: unchecked or null gives 1 * 3 + 59 = 62,
		/// checked gives 59.
		/// </summary>
		private static void BranchOnRestrictChecked(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			flag = page.chkRestrictAccess.IsChecked;
			int branch = (!flag.GetValueOrDefault()) ? 1 : 0;
			next = branch * 3 + 59;
		}

		/// <summary>
		/// Same decision as the tail of `RestoreRelativePath`, but without unticking the checkbox
		/// first: relative gives 23, otherwise 22.
		/// </summary>
		private static void BranchOnRelativePath(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			next = (Settings.SettingsFile.ProgramPathRelative ? 1 : 0) * 1 + 22;
		}

		/// <summary>
		/// Opens the user list modally. `ShowDialog` returns a nullable bool, so both false and
		/// null count as refused (70), and true counts as accepted (68).
		/// </summary>
		private static void EditUsers(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			flag = new UserListDialog().ShowDialog();
			int branch = (!flag.GetValueOrDefault()) ? 1 : 0;
			next = branch * 2 + 68;
		}

		/// <summary>
		/// Resets `text` to a zero-length string before any path is copied in, so a path from an
		/// earlier run cannot leak into this one. It then branches on the stored program path:
		/// zero-length gives 6, anything else 5.
		/// </summary>
		private static void BranchOnStoredProgramPath(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.stkSecurityInfo.Visibility = Visibility.Visible;
			char[] blank = new char[0];
			buffer = blank;
			text = new string(blank);
			string value = Settings.SettingsFile.ProgramPath;
			char[] empty = new char[0];
			int branch = (value == new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 5;
		}

		/// <summary>
		/// Follows a refused group dialog; it branches on
		/// `TypeLoadExceptionHolderCreateMessageSink`, where false gives 78 and true gives 77.
		/// </summary>
		private static void BranchAfterGroupsRefused(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			int branch = (!Settings.SettingsFile.TypeLoadExceptionHolderCreateMessageSink) ? 1 : 0;
			next = branch * 1 + 77;
		}

		/// <summary>
		/// Follows an accepted group dialog on the same flag, with a wider stride: false gives 1 *
		/// 3 + 75 = 78, true gives 75.
		/// </summary>
		private static void BranchAfterGroupsAccepted(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			int branch = (!Settings.SettingsFile.TypeLoadExceptionHolderCreateMessageSink) ? 1 : 0;
			next = branch * 3 + 75;
		}

		/// <summary>
		/// Branches on whether a program was chosen: a non-empty or null path gives 52, a
		/// zero-length path gives 51.
		/// </summary>
		private static void BranchOnChosenProgram(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramPath;
			char[] empty = new char[0];
			int branch = (value != new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 51;
		}

		/// <summary>
		/// Follows an accepted user dialog: false gives 1 * 3 + 69 = 72, true gives 69.
		/// </summary>
		private static void BranchAfterUsersAccepted(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			int branch = (!Settings.SettingsFile.TypeLoadExceptionHolderCreateMessageSink) ? 1 : 0;
			next = branch * 3 + 69;
		}

		/// <summary>
		/// Shows both restriction status images and exits with the same code 28 as
		/// `HideStatusImages`.
		/// </summary>
		private static void ShowStatusImages(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.picRestrictAccessToUsers.Visibility = Visibility.Visible;
			page.picRestrictAccessToGroups.Visibility = Visibility.Visible;
			exit = 28;
		}

		/// <summary>
		/// Branches on the signing checkbox: unchecked or null gives 1 * 7 + 50 = 57, checked gives
		/// 50.
		/// </summary>
		private static void BranchOnSignedChecked(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			flag = page.chkApplicationMustBeSigned.IsChecked;
			int branch = (!flag.GetValueOrDefault()) ? 1 : 0;
			next = branch * 7 + 50;
		}

		/// <summary>
		/// Ticks the restriction checkbox and shows its panel together, keeping the two consistent,
		/// then continues at step 25.
		/// </summary>
		private static void TickRestriction(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.chkRestrictAccess.IsChecked = true;
			page.stkRestrictionAccessInfo.Visibility = Visibility.Visible;
			next = 25;
		}

		/// <summary>
		/// Branches on `LdvirtftnSerialNumber`: true gives 15, false gives 14.
		/// </summary>
		private static void BranchOnStatusImages(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			next = (Settings.SettingsFile.LdvirtftnSerialNumber ? 1 : 0) * 1 + 14;
		}

		/// <summary>
		/// Expands `%NAME%` environment variables inside the stored path held in `text`, before the
		/// program file is read. Undefined variables are left as written.
		/// </summary>
		private static void ExpandProgramPath(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			text = System.Environment.ExpandEnvironmentVariables(text);
			exit = 33;
			resume = 10;
		}

		/// <summary>
		/// Copies the checkbox into settings; an indeterminate checkbox stores false.
		/// </summary>
		private static void StoreNotElevated(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			flag = page.chkNotElevated.IsChecked;
			Settings.SettingsFile.NotElevated = flag.GetValueOrDefault();
			exit = 0;
		}

		/// <summary>
		/// Ends the run with `exit` 0, ignoring the dialog result in `flag`.
		/// </summary>
		private static void EndDialogWithFlag(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			exit = 0;
		}

		/// <summary>
		/// Loads the stored program path into `text` for the expansion and read steps that follow,
		/// then continues at step 7.
		/// </summary>
		private static void TakeStoredProgramPath(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			text = Settings.SettingsFile.ProgramPath;
			next = 7;
		}

		/// <summary>
		/// Same as `BranchOnStoredProgramPath` but with base 30: a zero-length stored path gives
		/// 31, otherwise 30.
		/// </summary>
		private static void ShowSecuritySummary(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			page.stkSecurityInfo.Visibility = Visibility.Visible;
			char[] blank = new char[0];
			buffer = blank;
			text = new string(blank);
			string value = Settings.SettingsFile.ProgramPath;
			char[] empty = new char[0];
			int branch = (value == new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 30;
		}

		/// <summary>
		/// Makes the restriction panel visible and ends the run.
		/// </summary>
		private static void ShowRestrictionControls(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			page.stkRestrictionAccessInfo.Visibility = Visibility.Visible;
			exit = 0;
		}

		/// <summary>
		/// Branches on the recorded hash: present or null gives 1 * 3 + 13 = 16, zero-length gives
		/// 13.
		/// </summary>
		private static void BranchOnProgramHash(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramHash;
			char[] empty = new char[0];
			int branch = (value != new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 3 + 13;
		}

		/// <summary>
		/// Same test as the end of `EnableProgramOptions`, without enabling controls: false gives
		/// 17, true gives 4.
		/// </summary>
		private static void BranchBeforeOncePerComputer(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			int branch = (!Settings.SettingsFile.ClientChannelSinkStackgetSequencePointCount) ? 1 : 0;
			next = branch * 13 + 4;
		}

		/// <summary>
		/// Clears `NotElevated` unconditionally and ends the run.
		/// </summary>
		private static void ClearNotElevated(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.NotElevated = false;
			exit = 0;
		}

		/// <summary>
		/// Copies the stored program path into `text` so a later read step can use it, then
		/// continues at step 32.
		/// </summary>
		private static void TakeStoredPathForCheck(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			text = Settings.SettingsFile.ProgramPath;
			next = 32;
		}

		/// <summary>
		/// Branches on the recorded version: zero-length gives 13, anything else gives 12.
		/// </summary>
		private static void BranchOnProgramVersion(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramVersion;
			char[] empty = new char[0];
			int branch = (value == new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 12;
		}

		/// <summary>
		/// Branches on the relative-path checkbox: unchecked or null gives 44, checked gives 43.
		/// </summary>
		private static void BranchOnRelativePathChecked(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			flag = page.chkConvertProgramPathRelativeECFFile.IsChecked;
			int branch = (!flag.GetValueOrDefault()) ? 1 : 0;
			next = branch * 1 + 43;
		}

		/// <summary>
		/// Opens the group list modally; false or null counts as refused (1 * 2 + 74 = 76), and
		/// true counts as accepted (74).
		/// </summary>
		private static void EditGroups(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			flag = new GroupListDialog().ShowDialog();
			int branch = (!flag.GetValueOrDefault()) ? 1 : 0;
			next = branch * 2 + 74;
		}

		/// <summary>
		/// Clears the once-per-computer setting and ends the run.
		/// </summary>
		private static void ClearOncePerComputer(ref int next, ref int exit, ref int resume, ref bool? flag, pageWizardAdvancedOptions page)
		{
			Settings.SettingsFile.ExecuteOnlyOncePerComputer = false;
			exit = 0;
		}

		/// <summary>
		/// Branches on the stored restriction setting without changing the checkbox: not restricted
		/// gives 27, restricted gives 26.
		/// </summary>
		private static void BranchOnRestriction(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			int branch = (!Settings.SettingsFile.RestrictAccess) ? 1 : 0;
			next = branch * 1 + 26;
		}

		/// <summary>
		/// Keeps the chosen path in `text` while reading it, so later steps still have it. It then
		/// branches on the version read: non-empty or null gives 34, zero-length gives 33.
		/// </summary>
		private static void ReadChosenProgram(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramPath;
			ProgramFileDetails.Reader.ReadIntoSettings(text = value);
			string version = Settings.SettingsFile.ChosenProgramVersion;
			char[] empty = new char[0];
			int branch = (version != new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 33;
		}

		/// <summary>
		/// Branches on the stored once-per-computer flag: false gives 20, true gives 19.
		/// </summary>
		private static void BranchOnOncePerComputer(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			int branch = (!Settings.SettingsFile.ExecuteOnlyOncePerComputer) ? 1 : 0;
			next = branch * 1 + 19;
		}

		/// <summary>
		/// Branches on the version for the check path: zero-length gives 39, otherwise 38.
		/// </summary>
		private static void BranchOnVersionForCheck(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramVersion;
			char[] empty = new char[0];
			int branch = (value == new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 38;
		}

		/// <summary>
		/// Unticks the restriction checkbox before branching on the stored setting, so a later step
		/// re-ticks it only when restriction is stored (26); otherwise the step gives 27.
		/// </summary>
		private static void RestoreRestriction(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			page.chkRestrictAccess.IsChecked = false;
			int branch = (!Settings.SettingsFile.RestrictAccess) ? 1 : 0;
			next = branch * 1 + 26;
		}

		/// <summary>
		/// Branches on the stored restriction: false gives 61, true gives 60.
		/// </summary>
		private static void BranchOnRestrictSetting(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, pageWizardAdvancedOptions page)
		{
			int branch = (!Settings.SettingsFile.RestrictAccess) ? 1 : 0;
			next = branch * 1 + 60;
		}

		/// <summary>
		/// Branches on the recorded publisher: non-empty or null gives 36, zero-length gives 35.
		/// </summary>
		private static void BranchOnPublisher(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			string value = Settings.SettingsFile.ChosenProgramPublisher;
			char[] empty = new char[0];
			int branch = (value != new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 35;
		}

		/// <summary>
		/// Reads details for the path in `text`, which must already be filled and expanded, then
		/// branches on the size: zero-length gives 1 * 2 + 11 = 13, otherwise 11.
		/// </summary>
		private static void ReadProgramFile(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			ProgramFileDetails.Reader.ReadIntoSettings(text);
			string value = Settings.SettingsFile.ChosenProgramSize;
			char[] empty = new char[0];
			int branch = (value == new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 2 + 11;
		}

		/// <summary>
		/// Follows a refused user dialog: false gives 72, true gives 71.
		/// </summary>
		private static void BranchAfterUsersRefused(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer)
		{
			int branch = (!Settings.SettingsFile.TypeLoadExceptionHolderCreateMessageSink) ? 1 : 0;
			next = branch * 1 + 71;
		}

		/// <summary>
		/// Branches on `DiscretionaryAclDefaultedRuntimeTypeCache`: false gives 24, true gives 23.
		/// </summary>
		private static void BranchWhenNotRelative(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string text, ref System.Exception caught, pageWizardAdvancedOptions page)
		{
			int branch = (!Settings.SettingsFile.DiscretionaryAclDefaultedRuntimeTypeCache) ? 1 : 0;
			next = branch * 1 + 23;
		}

		/// <summary>
		/// Builds a fixed four-character array in the shared buffer and stores it as the chosen
		/// version. The version therefore compares as non-empty in later checks.
		/// </summary>
		private static void SetFixedVersion(ref int next, ref int exit, ref int resume, ref bool? flag, ref object buffer, ref string text, pageWizardAdvancedOptions page)
		{
			object chars = (buffer = new char[4]);
			((char[])chars)[0] = (char)(48 ^ 29);
			((char[])chars)[1] = (char)(94 ^ 115);
			((char[])chars)[2] = (char)(246 ^ 219);
			((char[])chars)[3] = (char)(29 ^ 48);
			Settings.SettingsFile.ChosenProgramVersion = new string((char[])chars);
			// The publisher branch matches `BranchOnPublisher`: non-empty or null gives 36,
			// zero-length gives 35.
			string value = Settings.SettingsFile.ChosenProgramPublisher;
			char[] empty = new char[0];
			int branch = (value != new string(empty)) ? 1 : 0;
			buffer = empty;
			next = branch * 1 + 35;
		}

		/// <summary>
		/// Normal end of a page change; `exit` 0, where `ShowPageChangeError` uses 4.
		/// </summary>
		private static void EndPageChange(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, pageWizardAdvancedOptions page)
		{
			exit = 0;
		}
	}
}
