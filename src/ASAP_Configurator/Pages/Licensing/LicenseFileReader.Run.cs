using System;
using System.IO;
using ASAP_Configurator.Classes;
using unsafe CheckStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref string[], ref System.Exception, ref bool, ref long, ref string, string, bool>;
using unsafe ReadStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref string, ref string[], ref long, ref string[], ref int,
	ref string, ref System.Exception, ref bool, ref System.DateTime, ref string, ref System.Exception, ref string, string, bool>;

namespace ASAP_Configurator.Pages.Licensing;

internal partial class LicenseFileReader
{
	/// <summary>
	/// The licence file, looked for beside the executable. None is shipped.
	/// </summary>
	public const string LicenseFileName = "ASAP_Configurator.lic";

	/// <summary>
	/// The code of the licence last read; a valid licence's code becomes the configuration's key.
	/// </summary>
	public static string LicenseCode => licenseCode;

	/// <summary>
	/// Fills the step table: the licence read takes states 0 to 34, the file check 35 to 49.
	/// </summary>
	static unsafe LicenseFileReader()
	{
		offsets = new nint[50];
		offsets[0] = (nint)(ReadStep)(&ReadFileContent);
		offsets[1] = (nint)(ReadStep)(&ReturnValid);
		offsets[2] = (nint)(ReadStep)(&ReadContent);
		offsets[3] = (nint)(ReadStep)(&InitializeFields);
		offsets[5] = (nint)(ReadStep)(&SplitContent);
		offsets[6] = (nint)(ReadStep)(&ReadCurrentLine);
		offsets[7] = (nint)(ReadStep)(&StoreField);
		offsets[8] = (nint)(ReadStep)(&ContinueToNextField);
		offsets[9] = (nint)(ReadStep)(&AdvanceLine);
		offsets[10] = (nint)(ReadStep)(&CheckMoreLines);
		offsets[11] = (nint)(ReadStep)(&TakeExpiryField);
		offsets[12] = (nint)(ReadStep)(&CheckSeparatorValue);
		offsets[13] = (nint)(ReadStep)(&ReturnValid);
		offsets[14] = (nint)(ReadStep)(&TakeExpiryField);
		offsets[17] = (nint)(ReadStep)(&ParseLicenseDetails);
		offsets[18] = (nint)(ReadStep)(&PrepareNextStep);
		offsets[19] = (nint)(ReadStep)(&CheckLevelBelowFive);
		offsets[25] = (nint)(ReadStep)(&CheckLevelIsOne);
		offsets[27] = (nint)(ReadStep)(&ParseLicenseFields);
		offsets[28] = (nint)(ReadStep)(&ExtendExpiryByYear);
		offsets[29] = (nint)(ReadStep)(&ContinueToCheck);
		offsets[30] = (nint)(ReadStep)(&MarkValid);
		offsets[31] = (nint)(ReadStep)(&ContinueToCheck);
		offsets[32] = (nint)(ReadStep)(&CatchReadFailure);
		offsets[33] = (nint)(ReadStep)(&ReturnValid);
		offsets[34] = (nint)(ReadStep)(&PrepareFinalStep);
		offsets[35] = (nint)(CheckStep)(&CheckPathEmpty);
		offsets[36] = (nint)(CheckStep)(&FinishWithFalse);
		offsets[37] = (nint)(CheckStep)(&CheckFileExists);
		offsets[40] = (nint)(CheckStep)(&CompleteWithFalse);
		offsets[41] = (nint)(CheckStep)(&ReadFileLines);
		offsets[42] = (nint)(CheckStep)(&CompleteWithTrue);
		offsets[43] = (nint)(CheckStep)(&StopWithFalse);
		offsets[44] = (nint)(CheckStep)(&ResetIndex);
		offsets[45] = (nint)(CheckStep)(&CheckLineEmpty);
		offsets[46] = (nint)(CheckStep)(&ContinueAfterRead);
		offsets[47] = (nint)(CheckStep)(&AdvanceIndex);
		offsets[48] = (nint)(CheckStep)(&CheckIndexPastEnd);
		offsets[49] = (nint)(CheckStep)(&ReturnValidResult);
	}

	/// <summary>
	/// The file check: true when the path is not blank, the file exists, reads, and has a line
	/// that is not blank. ReadFileLines (41) is inside a block whose handler StopWithFalse (43)
	/// ends in false.
	/// </summary>
	private static unsafe bool GetPrimaryInteropAssemblyGetMaxByteCount(string path, string text)
	{
		var blocks = new ProtectedBlocks((41, 41, 43, true));
		int state = 35, next, exit = 0;
		Exception exception = null, error = null;
		object temp = null;
		string[] lines = null;
		bool valid = false;
		long index = 0;
		while (true)
		{
			int current = state;
			next = -1;
			bool result;
			try
			{
				result = ((CheckStep)offsets[current])(ref state, ref next, ref exit, exception, ref temp, ref lines, ref error, ref valid, ref index, ref text, path);
			}
			catch (Exception thrown)
			{
				state = blocks.Throw(current, thrown, ref exception);
				continue;
			}
			if (next == 0)
			{
				return result;
			}
			if (next == 4)
			{
				state = blocks.Leave(current, exit);
			}
		}
	}

	/// <summary>
	/// Reads the licence file at <paramref name="path"/>: true only for a file that passes the
	/// check, holds the fields [3] expiry (yyyy-MM-dd), [4] level, [5] code and [6] name, and has
	/// not expired. From the content read (2) to the level checks everything is inside a block
	/// whose handler (32) ends in not valid.
	/// </summary>
	public static unsafe bool ReadLicenseFile(string path)
	{
		var blocks = new ProtectedBlocks((2, 12, 32, true), (14, 31, 32, true));
		int state = 0, next, exit = 0, lineIndex = 0;
		Exception exception = null, error = null, failure = null;
		object temp = null;
		string content = null, line = null, value = null, output = null;
		string[] fields = null, lines = null;
		long fieldIndex = 0;
		bool valid = false;
		DateTime now = default;
		while (true)
		{
			int current = state;
			next = -1;
			bool result;
			try
			{
				result = ((ReadStep)offsets[current])(ref state, ref next, ref exit, exception, ref temp, ref content, ref fields, ref fieldIndex,
					ref lines, ref lineIndex, ref line, ref error, ref valid, ref now, ref value, ref failure, ref output, path);
			}
			catch (Exception thrown)
			{
				state = blocks.Throw(current, thrown, ref exception);
				continue;
			}
			if (next == 36)
			{
				return result;
			}
			if (next == 38)
			{
				state = blocks.Leave(current, exit);
			}
		}
	}

	/// <summary>
	/// The content read after the file check.
	/// </summary>
	private static bool ReadContent(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		content = File.ReadAllText(path);
		state = 3;
		return default;
	}

	/// <summary>
	/// Keeps the expiry field in separatorValue for CheckSeparatorValue.
	/// </summary>
	private static bool TakeExpiryField(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		separatorValue = fields[3];
		state = 12;
		return default;
	}

	/// <summary>
	/// The catch of the protected block: keeps the exception and goes on to PrepareFinalStep.
	/// </summary>
	private static bool CatchReadFailure(ref int state, ref int next, ref int exit, Exception exception, ref object temp, ref string content, ref string[] fields, ref long fieldIndex, ref string[] lines, ref int lineIndex, ref string line, ref Exception error, ref bool valid, ref DateTime now, ref string value, ref Exception failure, ref string output, string path)
	{
		failure = exception;
		state = 34;
		return default;
	}
}
