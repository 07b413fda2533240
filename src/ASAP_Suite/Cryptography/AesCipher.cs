/*
 * Encrypts a string with AES in CBC mode and PKCS7 padding, returning Base64, and decrypts such
 * Base64 back to a string, each routine split into small step methods reached through stepTable by
 * step number. Steps pass the routine's locals by ref, so an Aes, stream or reader made in one
 * step is the one later steps use. A step moves on by setting next; exit and resume carry step
 * numbers for the way out, where the writer or reader, the streams and the Aes are disposed. Only
 * ReturnBase64 and ReturnPlainText return anything but default.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace ASAP_Suite.Cryptography
{
    internal static partial class AesCipher
    {
        /// <summary>
        /// A static constructor runs before the first use of any static member, so stepTable is
        /// already filled when the first step is looked up.
        /// </summary>
        static AesCipher()
        {
            FillStepTable();
        }

        /// <summary>
        /// The step methods, one entry per state; FillStepTable fills it and both routines read it.
        /// </summary>
        static nint[] stepTable;

        /// <summary>
        /// Encryption-side steps share one signature: next holds the next step, exit and resume hold
        /// step numbers used on the way out, and plainText, key and iv are the plaintext, key and IV.
        /// </summary>
        static string EndWriterCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Every encryption-side cleanup step sets exit to 31; this one does no disposal of its
            // own.
            exit = 31;
            return default;
        }

        /// <summary>
        /// Decryption-side steps share one signature: cipherText is the Base64 input, key and iv are
        /// key and IV, cipherBytes holds the decoded bytes and plainText the plaintext.
        /// </summary>
        static string EndReaderCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Every decryption-side cleanup step sets exit to 4; this one does no disposal of its
            // own.
            exit = 4;
            return default;
        }

        /// <summary>
        /// Disposes the output MemoryStream. The stream may already be closed by an earlier
        /// CryptoStream or writer dispose, and a second Dispose on a MemoryStream does nothing.
        /// </summary>
        static string DisposeOutputStream(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Closing a MemoryStream does not discard its buffer, so CopyCipherBytes can still
            // call ToArray after this step.
            outputStream.Dispose();
            exit = 31;
            return default;
        }

        /// <summary>
        /// Releases the Aes that CreateEncryptAes made; the encryptor was already created from it,
        /// so the order against stream disposal does not change the output.
        /// </summary>
        static string DisposeEncryptAes(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            aes.Dispose();
            exit = 31;
            return default;
        }

        /// <summary>
        /// StreamWriter uses UTF-8 without a byte order mark by default and buffers text, so
        /// plaintext reaches the encryptor only when the writer is flushed or disposed.
        /// </summary>
        static string OpenWriter(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            writer = new StreamWriter(cryptoStream);
            next = 13;
            return default;
        }

        static string OpenEncryptingStream(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Write mode pushes plaintext through the encryptor into outputStream, which must already exist
            // from the key setup step.
            cryptoStream = new CryptoStream(outputStream, encryptor, CryptoStreamMode.Write);
            // Step 12 comes next and, by the order of construction, must not run before
            // outputStream and encryptor exist.
            next = 12;
            return default;
        }

        static string BranchOnDecryptAesCreated(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // The formula gives 55 when aes was created and 56 when it is null, so cleanup can
            // tell the two cases apart.
            next = ((aes == null ? 1 : 0) * 1) + 55;
            return default;
        }

        /// <summary>
        /// Cleanup marker for the encrypting stream; it only sets the encryption exit value.
        /// </summary>
        static string EndEncryptingStreamCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            exit = 31;
            return default;
        }

        /// <summary>
        /// Releases the decryption Aes after the decryptor has done its work.
        /// </summary>
        static string DisposeDecryptAes(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            aes.Dispose();
            exit = 4;
            return default;
        }

        /// <summary>
        /// StreamReader checks for a byte order mark and otherwise reads UTF-8, which matches the
        /// default encoding the encryption writer uses.
        /// </summary>
        static string OpenReader(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            reader = new StreamReader(cryptoStream);
            // Step 44 follows, after both cryptoStream and reader exist.
            next = 44;
            return default;
        }

        static string ReturnPlainText(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Returns the decrypted text; exit = 0 marks the normal end of the decryption routine.
            exit = 0;
            // plainText was set to null in CreateDecryptAes, so this returns null only if
            // ReadPlainText never ran.
            return plainText;
        }

        /// <summary>
        /// By default a CryptoStream closes the stream it wraps, so this also closes inputStream; a
        /// later DisposeInputStream call is then harmless.
        /// </summary>
        static string DisposeDecryptingStream(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            cryptoStream.Dispose();
            exit = 4;
            return default;
        }

        static string BranchOnDecryptKeyNull(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // A null key leads to step 36 and any other key to 35; BranchOnDecryptKeyEmpty sends
            // an empty key to the same 36.
            next = ((key == null ? 1 : 0) * 1) + 35;
            return default;
        }

        /// <summary>
        /// The last padded block is written to outputStream only when the CryptoStream is disposed
        /// or finalised; taking the bytes before that leaves the ciphertext one block short and it
        /// will not decrypt.
        /// </summary>
        static string CopyCipherBytes(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // ToArray still works after the stream is closed, so the cipher bytes can be taken at
            // any point in cleanup; exit and resume then choose the next steps.
            cipherBytes = outputStream.ToArray();
            // exit 32 with resume 27 is the same exit value WritePlainText uses, but a different
            // resume step.
            exit = 32;
            resume = 27;
            return default;
        }

        static string BranchOnDecryptIVNull(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // A null IV leads to step 39 and any other IV to 38; an empty IV also reaches 39
            // through BranchOnDecryptIVEmpty.
            next = ((iv == null ? 1 : 0) * 1) + 38;
            return default;
        }

        /// <summary>
        /// Cleanup marker for the output stream; it only sets the encryption exit value.
        /// </summary>
        static string EndOutputStreamCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            exit = 31;
            return default;
        }

        static string BranchOnCipherTextNull(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Null input text leads to step 30 and anything else to 29; for example "" goes to 29,
            // where the length check runs.
            next = ((cipherText == null ? 1 : 0) * 1) + 29;
            return default;
        }

        static string BranchOnDecryptKeyEmpty(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // An empty key gives (0 * 1) + 36 = 36 and a 16-byte key gives 37, so null and empty
            // keys both end at step 36.
            next = ((key.Length == 0 ? 0 : 1) * 1) + 36;
            return default;
        }

        static string BranchOnPlainTextEmpty(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Non-empty text gives 3 and "" gives 2, the same step a null plaintext reaches
            // through BranchOnPlainTextNull.
            next = ((plainText.Length > 0 ? 1 : 0) * 1) + 2;
            return default;
        }

        /// <summary>
        /// Base64 length is 4 * ceil(bytes / 3): five UTF-8 bytes of plaintext pad to 16 cipher
        /// bytes and 24 characters, while 16 plaintext bytes get a full padding block, 32 bytes and
        /// 44 characters.
        /// </summary>
        static string ReturnBase64(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            exit = 29;
            return Convert.ToBase64String(cipherBytes);
        }

        static string DisposeInputStream(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Disposes the MemoryStream over the decoded bytes; if the CryptoStream or reader
            // already closed it, this second Dispose does nothing.
            inputStream.Dispose();
            exit = 4;
            return default;
        }

        /// <summary>
        /// The text may still sit in the writer's buffer after Write, so it must not be read back
        /// from outputStream until the writer has been disposed.
        /// </summary>
        static string WritePlainText(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Writes the whole plaintext; exit = 32 and resume = 17 then pick the cleanup order.
            writer.Write(plainText);
            exit = 32;
            resume = 17;
            return default;
        }

        static string CreateEncryptAes(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Aes.Create returns an instance with its own random key and IV; SetUpEncryptor
            // overwrites both, so those values are never used.
            aes = Aes.Create();
            next = 10;
            return default;
        }

        static string BranchOnIVEmpty(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // An empty IV gives 8 and a non-empty one 9, so null and empty IVs both reach step 8.
            next = ((iv.Length == 0 ? 0 : 1) * 1) + 8;
            return default;
        }

        /// <summary>
        /// The Key setter accepts only 16, 24 or 32 bytes and the IV setter only 16 bytes, the AES
        /// block size; other lengths throw CryptographicException from this step, after the null
        /// and empty checks have passed.
        /// </summary>
        static string SetUpEncryptor(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            aes.Key = key;
            aes.IV = iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // CreateEncryptor is given the key and IV just set, so the encryptor does not depend
            // on later changes to aes.
            encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
            // outputStream is expandable and collects all cipher bytes; OpenEncryptingStream
            // writes into it.
            outputStream = new MemoryStream();
            next = 11;
            return default;
        }

        static string BranchOnReaderOpened(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // A created reader leads to step 46 and a null one to 47.
            next = ((reader == null ? 1 : 0) * 1) + 46;
            return default;
        }

        static string OpenDecryptingStream(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Read mode decrypts while the reader pulls bytes out of inputStream.
            cryptoStream = new CryptoStream(inputStream, decryptor, CryptoStreamMode.Read);
            // Step 43 comes next, where OpenReader wraps this stream.
            next = 43;
            return default;
        }

        static string BranchOnKeyEmpty(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // An empty key gives 5 and a non-empty key 6; BranchOnKeyNull also sends a null key to
            // 5.
            next = ((key.Length == 0 ? 0 : 1) * 1) + 5;
            return default;
        }

        static string ReadPlainText(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // The final padding is checked at the end of the stream, so a wrong key or IV, or
            // altered cipher bytes, usually throws CryptographicException here instead of giving
            // wrong text.
            plainText = reader.ReadToEnd();
            // exit 3 and resume 57 hand control to the decryption cleanup steps.
            exit = 3;
            resume = 57;
            return default;
        }

        static string CreateDecryptAes(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Starts the result as null before any reading, so ReturnPlainText has a defined value
            // on every path.
            plainText = null;
            aes = Aes.Create();
            next = 41;
            return default;
        }

        static string DisposeEncryptingStream(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Disposing a write-mode CryptoStream writes the final padded block and closes
            // outputStream; if DisposeWriter has already run, this second Dispose does nothing.
            cryptoStream.Dispose();
            exit = 31;
            return default;
        }

        static string BranchOnKeyNull(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // A null key gives (1 * 1) + 4 = 5 and a non-null key 4, where the length is checked.
            next = ((key == null ? 1 : 0) * 1) + 4;
            return default;
        }

        static string BranchOnDecryptIVEmpty(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // An empty IV gives 39 and a 16-byte IV 40, so null and empty IVs both end at step 39.
            next = ((iv.Length == 0 ? 0 : 1) * 1) + 39;
            return default;
        }

        static string BranchOnIVNull(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // A null IV gives 8 and a non-null one 7, where the empty check on iv.Length is made.
            next = ((iv == null ? 1 : 0) * 1) + 7;
            return default;
        }

        static string DisposeReader(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // A StreamReader closes the stream under it, so this also closes cryptoStream and,
            // through it, inputStream.
            reader.Dispose();
            exit = 4;
            return default;
        }

        static string DecodeBase64(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Every space is turned back into '+', so "ab c" decodes as "ab+c"; text that is still
            // not valid Base64 makes FromBase64String throw FormatException.
            cipherBytes = Convert.FromBase64String(cipherText.Replace(' ', '+'));
            // A null result gives 33, which BranchOnDecodedBytesEmpty also uses for zero bytes;
            // otherwise step 32 follows.
            next = ((cipherBytes == null ? 1 : 0) * 1) + 32;
            return default;
        }

        static string BranchOnCipherTextEmpty(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // "" gives (0 * 1) + 30 = 30 and any non-empty text 31, so null and empty input both
            // reach step 30.
            next = ((cipherText.Length > 0 ? 1 : 0) * 1) + 30;
            return default;
        }

        /// <summary>
        /// The same key, IV, mode and padding as SetUpEncryptor must be used, or the padding check
        /// in ReadPlainText fails; key lengths other than 16, 24 or 32 bytes and IVs other than 16
        /// bytes throw here.
        /// </summary>
        static string SetUpDecryptor(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            aes.Key = key;
            aes.IV = iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
            // The stream wraps cipherBytes and reads from position zero, so the decryptor sees the
            // whole decoded input.
            inputStream = new MemoryStream(cipherBytes);
            next = 42;
            return default;
        }

        /// <summary>
        /// Cleanup marker for the encryption Aes; it only sets the encryption exit value.
        /// </summary>
        static string EndEncryptAesCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            exit = 31;
            return default;
        }

        static string DisposeWriter(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // Flushes buffered text into cryptoStream and then disposes it, which writes the last
            // padded block into outputStream; after this, outputStream holds the full ciphertext.
            writer.Dispose();
            exit = 31;
            return default;
        }

        static string BranchOnEncryptAesCreated(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // A created Aes leads to step 25 and a null one to 26.
            next = ((aes == null ? 1 : 0) * 1) + 25;
            return default;
        }

        static string BranchOnPlainTextNull(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // A null plaintext gives 2 and any other text 1, where its length is checked.
            next = ((plainText == null ? 1 : 0) * 1) + 1;
            return default;
        }

        /// <summary>
        /// Cleanup marker for the decrypting stream; it only sets the decryption exit value.
        /// </summary>
        static string EndDecryptingStreamCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            exit = 4;
            return default;
        }

        static string BranchOnInputStreamOpened(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // An input stream that exists leads to step 52 and a null one to 53.
            next = ((inputStream == null ? 1 : 0) * 1) + 52;
            return default;
        }

        static string BranchOnDecodedBytesEmpty(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Zero decoded bytes give 33 and anything else 34; a cipher input that is not a
            // multiple of 16 bytes passes here and fails later when the padding is checked.
            next = ((cipherBytes.Length == 0 ? 0 : 1) * 1) + 33;
            return default;
        }

        static string EndInputStreamCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // Cleanup marker for the input stream; it only sets the decryption exit value.
            exit = 4;
            return default;
        }

        static string BranchOnDecryptingStreamOpened(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // A created decrypting stream leads to step 49 and a null one to 50.
            next = ((cryptoStream == null ? 1 : 0) * 1) + 49;
            return default;
        }

        /// <summary>
        /// Cleanup marker for the decryption Aes; it only sets the decryption exit value.
        /// </summary>
        static string EndDecryptAesCleanup(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            exit = 4;
            return default;
        }

        static string BranchOnWriterOpened(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // A created writer leads to step 15 and a null one to 16.
            next = ((writer == null ? 1 : 0) * 1) + 15;
            return default;
        }

        static string BranchOnOutputStreamOpened(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // A created output stream leads to step 22 and a null one to 23.
            next = ((outputStream == null ? 1 : 0) * 1) + 22;
            return default;
        }

        static string BranchOnEncryptingStreamOpened(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // A created encrypting stream leads to step 19 and a null one to 20.
            next = ((cryptoStream == null ? 1 : 0) * 1) + 19;
            return default;
        }
    }

}
