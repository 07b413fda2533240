/*
 * Reads a license text file, splits it on '\n', collects the trimmed non-empty lines into a
 * 20-slot field array, and parses the expiry date (field 3), level (field 4), code (field 5) and
 * name (field 6) into static fields. Each method is one small step, and working values such as
 * lines, indexes and the field array pass between steps through the shared ref parameters. Most
 * steps write the next step's number into state. Others set next, and sometimes exit, instead, and
 * the steps that end a run return the bool outcome. Results live in static fields, so each parse
 * overwrites the previous one.
 */
using System;
using System.IO;
using System.Net.Mail;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ASAP_Configurator.Pages.Licensing;

internal partial class LicenseFileReader
{
	#pragma warning disable 414
	/// <summary>
	/// Decides whether StoreField goes to step 8 (true) or step 9 (false) after a store.
	/// </summary>
	private static readonly bool stopAfterStore;
	private static string licenseSignature;
	private static string licenseText;
	private static string licenseCode;
	private static string licenseName;
	/// <summary>
	/// Set either from field 3 of the file or, by ExtendExpiryByYear, to one year from now.
	/// </summary>
	private static DateTime expiryDate;
	private static readonly bool optionFlag;
	private static readonly int integrityLevel;
	private static readonly int itemCount;
	private static readonly string category;
	private static long licenseLevel;
	private static string separatorValue;
	/// <summary>
	/// Written only by MarkValid here, which sets it to true and returns it.
	/// </summary>
	private static bool isValid;
	private static nint[] offsets;
	#pragma warning restore 414

	/// <summary>
	/// Ends a run with true. Setting next to 0 matches the other steps that end a run.
	/// </summary>
	private static bool CompleteWithTrue(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		bool flag = true;
		next = 0;
		return flag;
	}

	private static void ResetNext(ref int state, ref int next, ref int exit)
	{
		next = 0;
	}

	/// <summary>
	/// Records success in the static isValid flag, so the result is also visible after this run,
	/// and returns it with next set to 36.
	/// </summary>
	private static bool MarkValid(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		isValid = true;
		bool result = isValid;
		next = 36;
		return result;
	}

	/// <summary>
	/// Reads fields[3] as year-month-day split on '-'. For example, "2030-06-15" gives year 2030,
	/// month 6 and day 15. A part that is not a number throws FormatException, fewer than three
	/// parts throws IndexOutOfRangeException, and a null slot throws NullReferenceException on
	/// Trim.
	/// </summary>
	private static bool ParseLicenseFields(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		expiryDate = new DateTime(Convert.ToInt32(fields[3].Trim().Split('-', StringSplitOptions.None)[0]), Convert.ToInt32(fields[3].Trim().Split('-', StringSplitOptions.None)[1]), Convert.ToInt32(fields[3].Trim().Split('-', StringSplitOptions.None)[2]));
		licenseLevel = Convert.ToInt64(fields[4].Trim());
		licenseCode = fields[5].Trim();
		licenseName = fields[6].Trim();
		// Chooses step 18 when the license has already expired and step 19 otherwise. An expiry
		// equal to now counts as not expired.
		int result = ((expiryDate < DateTime.Now) ? 0 : 1) * 1 + 18;
		state = result;
		return default;
	}

	private static bool CheckFileExists(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		// Chooses step 41 when the file exists and step 40 when it does not.
		int result = (File.Exists(path) ? 1 : 0) * 1 + 40;
		state = result;
		return default;
	}

	/// <summary>
	/// Starts both output and content as empty strings before the read helper is called with path
	/// and content.
	/// </summary>
	private static bool ReadFileContent(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		char[] first = new char[0];
		temp = first;
		output = new string(first);
		char[] second = new char[0];
		temp = second;
		content = new string(second);
		// Chooses step 2 when the helper returns true and step 1 otherwise.
		int result = (GetPrimaryInteropAssemblyGetMaxByteCount(path, content) ? 1 : 0) * 1 + 1;
		state = result;
		return default;
	}

	/// <summary>
	/// Increments fieldIndex before writing, so the first store after InitializeFields lands in
	/// slot 0. A 21st stored line throws IndexOutOfRangeException because the array has only 20
	/// slots.
	/// </summary>
	private static bool StoreField(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		long result = fieldIndex + 1;
		fieldIndex = result;
		// Trim also removes the '\r' that remains at each line end of a CRLF file after splitting
		// on '\n'.
		fields[fieldIndex] = line.Trim();
		int result2 = (stopAfterStore ? 0 : 1) * 1 + 8;
		state = result2;
		return default;
	}

	/// <summary>
	/// For a past-end index, (1 - 1) * -1 * -4 + 49 gives 49. Otherwise (0 - 1) * -1 * -4 + 49
	/// gives 45. Split always returns at least one element, so lines.Length - 1 is never negative.
	/// </summary>
	private static bool CheckIndexPastEnd(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		int result = (((index > lines.Length - 1) ? 1 : 0) + -1) * -1 * -4 + 49;
		state = result;
		return default;
	}

	/// <summary>
	/// Ends with the caller's valid flag as it stands, with next set to 36, rather than touching
	/// the static isValid.
	/// </summary>
	private static bool ReturnValid(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		bool result = valid;
		next = 36;
		return result;
	}

	/// <summary>
	/// Chooses step 47 for a blank or whitespace-only line and step 46 for a line with content.
	/// </summary>
	private static bool CheckLineEmpty(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		string current = lines[index].Trim();
		char[] empty = new char[0];
		temp = empty;
		int result = ((current != new string(empty)) ? 0 : 1) * 1 + 46;
		state = result;
		return default;
	}

	/// <summary>
	/// Replaces any parsed expiry with today plus one year. AddYears clamps Feb 29 to Feb 28 in a
	/// non-leap year. The result is left in now as well.
	/// </summary>
	private static bool ExtendExpiryByYear(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		DateTime current = Convert.ToDateTime(DateTime.Now);
		now = current;
		expiryDate = now.AddYears(1);
		state = 17;
		return default;
	}

	private static bool CompleteWithFalse(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		bool result = false;
		next = 0;
		return result;
	}

	/// <summary>
	/// Allocates the 20-slot field array, whose unused slots stay null. Setting fieldIndex to -1 is
	/// what lets the pre-increment in StoreField start at slot 0.
	/// </summary>
	private static bool InitializeFields(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		string[] array = new string[20];
		fields = array;
		long result = -1L;
		fieldIndex = result;
		state = 5;
		return default;
	}

	/// <summary>
	/// Reads the whole file in one call and splits on '\n' only, so each element keeps any '\r'.
	/// Steps that compare lines trim them first.
	/// </summary>
	private static bool ReadFileLines(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		string[] result = File.ReadAllText(path).Split('\n', StringSplitOptions.None);
		lines = result;
		next = 4;
		exit = 44;
		return default;
	}

	/// <summary>
	/// Splits content into lines and starts lineIndex at 0, as AdvanceLine and CheckMoreLines
	/// expect.
	/// </summary>
	private static bool SplitContent(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		string[] result = content.Split('\n', StringSplitOptions.None);
		lines = result;
		lineIndex = 0;
		state = 10;
		return default;
	}

	private static bool ContinueToCheck(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		state = 30;
		return default;
	}

	/// <summary>
	/// Compares the static separatorValue with a one-character string built from a constant. Equal
	/// gives step 28, and anything else, including null, gives step 27.
	/// </summary>
	private static bool CheckSeparatorValue(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		string separator = separatorValue;
		char[] chars = new char[1];
		temp = chars;
		((char[])temp)[0] = (char)(138 ^ 0xA7);
		int result = ((separator != new string(chars)) ? 0 : 1) * 1 + 27;
		state = result;
		return default;
	}

	/// <summary>
	/// Sets next to 38 with exit 13. PrepareFinalStep sets the same next value but exit 33, so the
	/// two differ only in exit.
	/// </summary>
	private static bool PrepareNextStep(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		next = 38;
		exit = 13;
		return default;
	}

	private static bool PrepareFinalStep(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		next = 38;
		exit = 33;
		return default;
	}

	/// <summary>
	/// Moves to the next line, then chooses step 6 while lines remain and step 11 once lineIndex
	/// reaches lines.Length.
	/// </summary>
	private static bool AdvanceLine(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		int result = lineIndex + 1;
		lineIndex = result;
		// With 3 lines and lineIndex now 2, the test is true, so 1 * -5 + 11 gives 6. At lineIndex
		// 3 it gives 0 * -5 + 11 = 11.
		int result2 = ((lineIndex < lines.Length) ? 1 : 0) * -5 + 11;
		state = result2;
		return default;
	}

	/// <summary>
	/// A level below 5 gives (1 - 1) * -1 * 6 + 25 = 25. A level of 5 or more gives (0 - 1) * -1 *
	/// 6 + 25 = 31.
	/// </summary>
	private static bool CheckLevelBelowFive(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		int result = (((licenseLevel < 5L) ? 1 : 0) + -1) * -1 * 6 + 25;
		state = result;
		return default;
	}

	/// <summary>
	/// Resets text to empty first. A null path throws NullReferenceException on Trim before any
	/// state is chosen.
	/// </summary>
	private static bool CheckPathEmpty(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		char[] first = new char[0];
		temp = first;
		text = new string(first);
		string trimmed = path.Trim();
		char[] second = new char[0];
		temp = second;
		// An empty or whitespace-only path gives step 36, and any other path gives step 37.
		int result = ((trimmed == new string(second)) ? 0 : 1) * 1 + 36;
		state = result;
		return default;
	}

	private static bool CheckLevelIsOne(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		// Level exactly 1 gives 1 * 2 + 29 = 31, so it joins the same step CheckLevelBelowFive
		// uses for levels of 5 or more. Every other level gives 29.
		int result = ((licenseLevel == 1L) ? 1 : 0) * 2 + 29;
		state = result;
		return default;
	}

	private static bool ContinueToNextField(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		state = 14;
		return default;
	}

	private static bool FinishWithFalse(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		bool result = false;
		next = 0;
		return result;
	}

	private static bool ReturnValidResult(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		bool result = valid;
		next = 0;
		return result;
	}

	private static bool StopWithFalse(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		bool result = false;
		next = 0;
		return result;
	}

	/// <summary>
	/// Same branch formula as CheckIndexPastEnd, applied after stepping the index. With 4 lines,
	/// index 3 goes to 4 and gives step 49, while index 2 goes to 3 and gives 45.
	/// </summary>
	private static bool AdvanceIndex(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		long result = index + 1L;
		index = result;
		state = (((index > lines.Length - 1) ? 1 : 0) + -1) * -1 * -4 + 49;
		return default;
	}

	/// <summary>
	/// Starts the line walk at 0. Step 48 follows.
	/// </summary>
	private static bool ResetIndex(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		index = 0L;
		state = 48;
		return default;
	}

	/// <summary>
	/// Keeps the untrimmed line in line, which StoreField trims later. A line with content gives
	/// step 7, and a blank one gives 0 * ... no: a blank one gives 1 * 2 + 7 = 9.
	/// </summary>
	private static bool ReadCurrentLine(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		string current = lines[lineIndex];
		line = current;
		string trimmed = line.Trim();
		char[] empty = new char[0];
		temp = empty;
		int result = ((trimmed != new string(empty)) ? 0 : 1) * 2 + 7;
		state = result;
		return default;
	}

	/// <summary>
	/// Same as ParseLicenseFields except that expiryDate is kept as already set, for example by
	/// ExtendExpiryByYear, before the expiry test.
	/// </summary>
	private static bool ParseLicenseDetails(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		licenseLevel = Convert.ToInt64(fields[4].Trim());
		licenseCode = fields[5].Trim();
		licenseName = fields[6].Trim();
		int result = ((expiryDate < DateTime.Now) ? 0 : 1) * 1 + 18;
		state = result;
		return default;
	}

	private static bool ContinueAfterRead(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string[] lines, ref Exception error, ref bool valid, ref long index, ref string text, string path)
	{
		state = 42;
		return default;
	}

	/// <summary>
	/// Same test as the end of AdvanceLine without incrementing, so an empty content string, which
	/// splits into one element, still goes to step 6 once.
	/// </summary>
	private static bool CheckMoreLines(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		int result = ((lineIndex < lines.Length) ? 1 : 0) * -5 + 11;
		state = result;
		return default;
	}
}
