/*
 * Implements string encryption, decryption and reversal as small step methods that share their
 * working values through ref parameters. Each step either writes the next step's number into state
 * or sets next and exit, and returns default; the terminal steps return the finished string
 * instead. EncodeInput and DecodeInput pass the class-wide pass phrase, salt, hash name, iteration
 * count, IV and key size to EncryptWithPassPhrase and DecryptWithPassPhrase. Encrypt does the
 * AES-CBC work and Base64 output itself, and the cleanup steps call ClearSecrets before moving on.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Net.Mail;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace ASAP_Configurator.Pages.Security;

internal partial class StringCipher
{
	#pragma warning disable 414
	/// <summary>
	/// Pass phrase, salt and IV text are shared by every encode and decode call; unlike the three
	/// readonly settings below, they can be reassigned after type initialisation.
	/// </summary>
	private static string passPhrase;
	private static string saltValue;
	private static string initVector;
	private static readonly string hashAlgorithm;
	private static readonly int passwordIterations;
	private static readonly int keySize;
	private static nint[] offsets;
	#pragma warning restore 414

	/// <summary>
	/// Copies the working result into output and sets next 2 and exit 19, the same pair ClearOutput
	/// uses, so the filled and cleared paths continue the same way.
	/// </summary>
	private static string CopyResultToOutput(ref int state, ref int next, ref int exit, Exception exception, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform transform, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref int count, ref string result, ref object temp, ref string output, ref Exception error, string vectorText, string saltText, string passwordText, string hashName, string text, int iterations, int bits)
	{
		string value = result;
		output = value;
		next = 2;
		exit = 19;
		return default;
	}

	/// <summary>
	/// Encrypts with the class-wide settings; next 8 and exit 3 match ResetResult, so encoded and
	/// emptied results leave through the same continuation.
	/// </summary>
	private static string EncodeInput(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		string encoded = EncryptWithPassPhrase(input, passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
		result = encoded;
		next = 8;
		exit = 3;
		return default;
	}

	/// <summary>
	/// Chooses state 24 when plainText is null and 25 otherwise, e.g. "x" gives 1*1+24 = 25.
	/// </summary>
	private static string CheckPlainTextNull(ref int state, ref int next, ref int exit, ref object temp, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform encryptor, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref string plainText, string vectorText, string saltText, string passwordText, string hashName, int iterations, int bits)
	{
		int result = ((plainText == null) ? 0 : 1) * 1 + 24;
		state = result;
		return default;
	}

	/// <summary>
	/// Sets result to an empty string rather than null, with next 9 and exit 7, the same pair
	/// DecodeInput uses.
	/// </summary>
	private static string ClearResult(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		char[] empty = new char[0];
		temp = empty;
		result = new string(empty);
		next = 9;
		exit = 7;
		return default;
	}

	/// <summary>
	/// Terminal step: hands back output, which is null if ClearOutput ran, and sets next to 0.
	/// </summary>
	private static string ReturnOutput(ref int state, ref int next, ref int exit, Exception exception, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform transform, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref int count, ref string result, ref object temp, ref string output, ref Exception error, string vectorText, string saltText, string passwordText, string hashName, string text, int iterations, int bits)
	{
		string value = output;
		next = 0;
		return value;
	}

	private static string DecodeInput(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		string decoded = DecryptWithPassPhrase(input, passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
		result = decoded;
		next = 9;
		exit = 7;
		return default;
	}

	/// <summary>
	/// Returns result but sets next to 4 rather than the 0 the other returning steps use.
	/// </summary>
	private static string ReturnResult(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		string value = result;
		next = 4;
		return value;
	}

	/// <summary>
	/// Leaves output null rather than empty, so a later ReturnOutput yields null.
	/// </summary>
	private static string ClearOutput(ref int state, ref int next, ref int exit, Exception exception, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform transform, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref int count, ref string result, ref object temp, ref string output, ref Exception error, string vectorText, string saltText, string passwordText, string hashName, string text, int iterations, int bits)
	{
		result = null;
		output = result;
		next = 2;
		exit = 19;
		return default;
	}

	/// <summary>
	/// Uses ordinal equality with string.Empty, so null counts as not empty here and goes to 23,
	/// while "" goes to 22.
	/// </summary>
	private static string CheckPlainTextEmpty(ref int state, ref int next, ref int exit, ref object temp, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform encryptor, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref string plainText, string vectorText, string saltText, string passwordText, string hashName, int iterations, int bits)
	{
		int result = ((plainText == string.Empty) ? 0 : 1) * 1 + 22;
		state = result;
		return default;
	}

	/// <summary>
	/// Puts source[position] in front of reversed, so the result builds up backwards: for "ab", ""
	/// becomes "a" and then "ba". After advancing, state is 10 while characters remain and 12 once
	/// position reaches the length.
	/// </summary>
	private static string PrependNextChar(ref int state, ref int next, ref int exit, ref object temp, ref string reversed, ref string source, ref int position, ref char current, string input)
	{
		char value = source[position];
		current = value;
		reversed = string.Concat(new ReadOnlySpan<char>(in current), reversed.AsSpan());
		position = position + 1;
		state = ((position < source.Length) ? 1 : 0) * -2 + 12;
		return default;
	}

	/// <summary>
	/// Applies the same test PrependNextChar ends with, so an empty source goes straight to 12
	/// without indexing past its end.
	/// </summary>
	private static string CheckMoreChars(ref int state, ref int next, ref int exit, ref object temp, ref string reversed, ref string source, ref int position, ref char current, string input)
	{
		int result = ((position < source.Length) ? 1 : 0) * -2 + 12;
		state = result;
		return default;
	}

	/// <summary>
	/// Both cleanup steps call ClearSecrets first; this one continues at state 5, RunCleanupAndStop
	/// at state 1.
	/// </summary>
	private static string RunCleanup(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		ClearSecrets();
		state = 5;
		return default;
	}

	private static string RunCleanupAndStop(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		ClearSecrets();
		state = 1;
		return default;
	}

	private static string ReturnResultValue(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		string value = result;
		next = 0;
		return value;
	}

	/// <summary>
	/// Null or empty text goes to 21, anything else to 25 (1*4+21), the same target
	/// CheckPlainTextNull picks for non-null text.
	/// </summary>
	private static string CheckPlainTextNullOrEmpty(ref int state, ref int next, ref int exit, ref object temp, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform encryptor, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref string plainText, string vectorText, string saltText, string passwordText, string hashName, int iterations, int bits)
	{
		int result = (string.IsNullOrEmpty(plainText) ? 0 : 1) * 4 + 21;
		state = result;
		return default;
	}

	/// <summary>
	/// Starts reversal with an empty accumulator at position 0 and moves to state 11.
	/// </summary>
	private static string BeginReverse(ref int state, ref int next, ref int exit, ref object temp, ref string reversed, ref string source, ref int position, ref char current, string input)
	{
		char[] empty = new char[0];
		temp = empty;
		reversed = new string(empty);
		source = input;
		position = 0;
		state = 11;
		return default;
	}

	private static string ResetResult(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		char[] empty = new char[0];
		temp = empty;
		result = new string(empty);
		next = 8;
		exit = 3;
		return default;
	}

	private static string ReturnReversed(ref int state, ref int next, ref int exit, ref object temp, ref string reversed, ref string source, ref int position, ref char current, string input)
	{
		string value = reversed;
		next = 0;
		return value;
	}

	/// <summary>
	/// Derives a key of bits/8 bytes (256 gives 32, an AES-256 key) from the password and salt with
	/// PasswordDeriveBytes, then encrypts in CBC mode; vectorText must yield exactly 16 ASCII
	/// bytes, or CreateEncryptor throws.
	/// </summary>
	private static string Encrypt(ref int state, ref int next, ref int exit, ref object temp, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform encryptor, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref string plainText, string vectorText, string saltText, string passwordText, string hashName, int iterations, int bits)
	{
		ivBytes = Encoding.ASCII.GetBytes(vectorText);
		saltBytes = Encoding.ASCII.GetBytes(saltText);
		plainBytes = Encoding.UTF8.GetBytes(plainText);
		keyBytes = new PasswordDeriveBytes(passwordText, saltBytes, hashName, iterations).GetBytes(bits / 8);
		Aes aes = Aes.Create();
		aes.Mode = CipherMode.CBC;
		encryptor = aes.CreateEncryptor(keyBytes, ivBytes);
		memoryStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
		cryptoStream.Write(plainBytes, 0, plainBytes.Length);
		// FlushFinalBlock pads and writes the last block (PKCS7 by default), so 5 plain bytes
		// become 16 cipher bytes and then 24 Base64 characters; without it, the final block would
		// never be written.
		cryptoStream.FlushFinalBlock();
		cipherBytes = memoryStream.ToArray();
		memoryStream.Close();
		cryptoStream.Close();
		string result = Convert.ToBase64String(cipherBytes);
		next = 0;
		return result;
	}
}
