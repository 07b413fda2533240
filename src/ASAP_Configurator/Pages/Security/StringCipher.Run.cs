using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ASAP_Configurator.Classes;
using unsafe OuterStep = delegate*<ref int, ref int, ref int, System.Exception, ref string, ref object, string, string>;
using unsafe EncryptStep = delegate*<ref int, ref int, ref int, ref object, ref byte[], ref byte[], ref byte[], ref byte[],
	ref System.Security.Cryptography.ICryptoTransform, ref System.IO.MemoryStream, ref byte[], ref string, string, string, string, string, int, int, string>;
using unsafe DecryptStep = delegate*<ref int, ref int, ref int, System.Exception, ref byte[], ref byte[], ref byte[], ref byte[],
	ref System.Security.Cryptography.ICryptoTransform, ref System.IO.MemoryStream, ref byte[], ref int, ref string, ref object, ref string,
	ref System.Exception, string, string, string, string, string, int, int, string>;

namespace ASAP_Configurator.Pages.Security;

internal partial class StringCipher
{
	/// <summary>
	/// Sets the key derivation and fills the step table: encrypt 0 to 5, decrypt 6 to 9 and 1,
	/// the inner encryption 20 to 25, the inner decryption 16 to 19.
	/// </summary>
	static unsafe StringCipher()
	{
		hashAlgorithm = "SHA1";
		passwordIterations = 2;
		keySize = 256;
		offsets = new nint[26];
		offsets[0] = (nint)(OuterStep)(&PutSecretsInPlace);
		offsets[1] = (nint)(OuterStep)(&ReturnResultValue);
		offsets[2] = (nint)(OuterStep)(&EncodeInput);
		offsets[3] = (nint)(OuterStep)(&RunCleanup);
		offsets[4] = (nint)(OuterStep)(&ResetResult);
		offsets[5] = (nint)(OuterStep)(&ReturnResult);
		offsets[6] = (nint)(OuterStep)(&PutSecretsInPlace);
		offsets[7] = (nint)(OuterStep)(&RunCleanupAndStop);
		offsets[8] = (nint)(OuterStep)(&DecodeInput);
		offsets[9] = (nint)(OuterStep)(&ClearResult);
		offsets[16] = (nint)(DecryptStep)(&Decrypt);
		offsets[17] = (nint)(DecryptStep)(&CopyResultToOutput);
		offsets[18] = (nint)(DecryptStep)(&ClearOutput);
		offsets[19] = (nint)(DecryptStep)(&ReturnOutput);
		offsets[20] = (nint)(EncryptStep)(&CheckPlainTextNullOrEmpty);
		offsets[21] = (nint)(EncryptStep)(&CheckPlainTextEmpty);
		offsets[22] = (nint)(EncryptStep)(&ReturnPlainText);
		offsets[23] = (nint)(EncryptStep)(&CheckPlainTextNull);
		offsets[24] = (nint)(EncryptStep)(&EmptyPlainText);
		offsets[25] = (nint)(EncryptStep)(&Encrypt);
	}

	/// <summary>
	/// Encrypts <paramref name="input"/> with the class's own pass phrase to Base64 text; an
	/// encryption that fails gives an empty string.
	/// </summary>
	public static string EncryptString(string input)
	{
		return RunOuter(0, 8, 4, new ProtectedBlocks((2, 2, 4, true)), input);
	}

	/// <summary>
	/// Decrypts Base64 text made by EncryptString; text that is not such cipher text gives null.
	/// </summary>
	public static string DecryptString(string input)
	{
		return RunOuter(6, 9, 0, new ProtectedBlocks((8, 8, 9, true)), input);
	}

	/// <summary>
	/// Runs an outer routine from <paramref name="state"/>; a step writes
	/// <paramref name="leaveCode"/> to leave for exit, <paramref name="returnCode"/> to return.
	/// </summary>
	private static unsafe string RunOuter(int state, int leaveCode, int returnCode, ProtectedBlocks blocks, string input)
	{
		int next, exit = 0;
		Exception exception = null;
		string result = null;
		object temp = null;
		while (true)
		{
			int current = state;
			next = -1;
			string value;
			try
			{
				value = ((OuterStep)offsets[current])(ref state, ref next, ref exit, exception, ref result, ref temp, input);
			}
			catch (Exception thrown)
			{
				state = blocks.Throw(current, thrown, ref exception);
				continue;
			}
			if (next == returnCode)
			{
				return value;
			}
			if (next == leaveCode)
			{
				state = blocks.Leave(current, exit);
			}
		}
	}

	private static unsafe string EncryptWithPassPhrase(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
	{
		int state = 20, next, exit = 0;
		object temp = null;
		byte[] ivBytes = null, saltBytes = null, plainBytes = null, keyBytes = null, cipherBytes = null;
		ICryptoTransform encryptor = null;
		MemoryStream memoryStream = null;
		while (true)
		{
			next = -1;
			string value = ((EncryptStep)offsets[state])(ref state, ref next, ref exit, ref temp, ref ivBytes, ref saltBytes, ref plainBytes, ref keyBytes,
				ref encryptor, ref memoryStream, ref cipherBytes, ref plainText, initVector, saltValue, passPhrase, hashAlgorithm, passwordIterations, keySize);
			if (next == 0)
			{
				return value;
			}
		}
	}

	private static unsafe string DecryptWithPassPhrase(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
	{
		// The decrypt step and CopyResultToOutput (16, 17) are inside a block whose handler is
		// ClearOutput (18).
		var blocks = new ProtectedBlocks((16, 17, 18, true));
		int state = 16, next, exit = 0, count = 0;
		Exception exception = null, error = null;
		byte[] ivBytes = null, saltBytes = null, plainBytes = null, keyBytes = null, cipherBytes = null;
		ICryptoTransform transform = null;
		MemoryStream memoryStream = null;
		string result = null, output = null;
		object temp = null;
		while (true)
		{
			int current = state;
			next = -1;
			string value;
			try
			{
				value = ((DecryptStep)offsets[current])(ref state, ref next, ref exit, exception, ref ivBytes, ref saltBytes, ref plainBytes, ref keyBytes, ref transform,
					ref memoryStream, ref cipherBytes, ref count, ref result, ref temp, ref output, ref error, initVector, saltValue, passPhrase, hashAlgorithm, cipherText, passwordIterations, keySize);
			}
			catch (Exception thrown)
			{
				state = blocks.Throw(current, thrown, ref exception);
				continue;
			}
			if (next == 0)
			{
				return value;
			}
			if (next == 2)
			{
				state = blocks.Leave(current, exit);
			}
		}
	}

	/// <summary>
	/// The clean-up both outer routines run after every call: wipes the pass phrase, salt and IV.
	/// </summary>
	private static void ClearSecrets()
	{
		passPhrase = null;
		saltValue = null;
		initVector = null;
	}

	/// <summary>
	/// First step of both outer routines: puts the pass phrase, salt and IV in place, then goes
	/// on to the call (state 0 to 2 when encrypting, 6 to 8 when decrypting).
	/// </summary>
	private static string PutSecretsInPlace(ref int state, ref int next, ref int exit, Exception exception, ref string result, ref object temp, string input)
	{
		passPhrase = "ASAP Configurator pass phrase";
		saltValue = "ASAP Configurator salt";
		initVector = "ASAPConfigurator";
		state = state + 2;
		return default;
	}

	/// <summary>
	/// A null plain text is taken as empty.
	/// </summary>
	private static string EmptyPlainText(ref int state, ref int next, ref int exit, ref object temp, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform encryptor, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref string plainText, string vectorText, string saltText, string passwordText, string hashName, int iterations, int bits)
	{
		plainText = string.Empty;
		state = 22;
		return default;
	}

	/// <summary>
	/// An empty plain text gives back an empty string.
	/// </summary>
	private static string ReturnPlainText(ref int state, ref int next, ref int exit, ref object temp, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform encryptor, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref string plainText, string vectorText, string saltText, string passwordText, string hashName, int iterations, int bits)
	{
		next = 0;
		return plainText;
	}

	/// <summary>
	/// The mirror of Encrypt: the same key derivation, AES CBC, Base64 in and UTF-8 out.
	/// </summary>
	private static string Decrypt(ref int state, ref int next, ref int exit, Exception exception, ref byte[] ivBytes, ref byte[] saltBytes, ref byte[] plainBytes, ref byte[] keyBytes, ref ICryptoTransform transform, ref MemoryStream memoryStream, ref byte[] cipherBytes, ref int count, ref string result, ref object temp, ref string output, ref Exception error, string vectorText, string saltText, string passwordText, string hashName, string text, int iterations, int bits)
	{
		ivBytes = Encoding.ASCII.GetBytes(vectorText);
		saltBytes = Encoding.ASCII.GetBytes(saltText);
		cipherBytes = Convert.FromBase64String(text);
		keyBytes = new PasswordDeriveBytes(passwordText, saltBytes, hashName, iterations).GetBytes(bits / 8);
		Aes aes = Aes.Create();
		aes.Mode = CipherMode.CBC;
		transform = aes.CreateDecryptor(keyBytes, ivBytes);
		memoryStream = new MemoryStream(cipherBytes);
		CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read);
		plainBytes = new byte[cipherBytes.Length];
		count = cryptoStream.ReadAtLeast(plainBytes, plainBytes.Length, false);
		memoryStream.Close();
		cryptoStream.Close();
		result = Encoding.UTF8.GetString(plainBytes, 0, count);
		state = 17;
		return default;
	}
}
