/*
 * Encrypts and decrypts strings with AES in CBC mode and PKCS7 padding, returning and taking
 * Base64 text, using a table of step methods run by a loop. Encrypt and Decrypt keep every working
 * value in locals and call the step at stepTable[next], passing those locals by ref. Each step
 * either sets next to the following step or sets exit to ask the loop to return, leave a protected
 * block, or end a clean-up block. ProtectedBlocks gets the state and resume values to pick where
 * to go after a failure, a leave, or a finished clean-up. The table has to be filled before either
 * routine runs.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ASAP_Configurator.Classes;
using unsafe EncryptStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref System.Security.Cryptography.Aes,
    ref System.Security.Cryptography.ICryptoTransform, ref System.IO.MemoryStream, ref System.Security.Cryptography.CryptoStream,
    ref System.IO.StreamWriter, ref byte[], string, byte[], byte[], string>;
using unsafe DecryptStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref byte[], ref string,
    ref System.Security.Cryptography.Aes, ref System.Security.Cryptography.ICryptoTransform, ref System.IO.MemoryStream,
    ref System.Security.Cryptography.CryptoStream, ref System.IO.StreamReader, string, byte[], byte[], string>;

namespace ASAP_Suite.Cryptography
{
    internal static partial class AesCipher
    {
        /// <summary>
        /// Encrypts <paramref name="plainText"/> with AES (CBC, PKCS7) and gives the cipher bytes
        /// as Base64 text.
        /// </summary>
        public static unsafe string Encrypt(string plainText, byte[] Key, byte[] IV)
        {
            // The writer (13), the CryptoStream (12..17), the MemoryStream (11..20) and the Aes
            // (10..23) each have a clean-up block.
            var blocks = new ProtectedBlocks((13, 13, 14, false), (12, 17, 18, false), (11, 20, 21, false), (10, 23, 24, false));
            // next starts at 0, the first Encrypt state. resume holds the state to reach once the
            // protected blocks being left have been cleaned up.
            int next = 0, exit, resume = 0;
            Exception exception = null;
            object temp = null;
            Aes aes = null;
            ICryptoTransform encryptor = null;
            MemoryStream outputStream = null;
            CryptoStream cryptoStream = null;
            StreamWriter writer = null;
            // Filled by CopyCipherBytes after the writer block has been left, then read by
            // ReturnBase64.
            byte[] cipherBytes = null;
            while (true)
            {
                int state = next;
                // exit is reset every round, so a step that only sets next matches no exit check
                // and the loop moves straight on.
                exit = -1;
                // Only read when exit is 29; every other step returns default.
                string result;
                try
                {
                    // Entries 0 to 27 were stored as EncryptStep, so the signature matches here.
                    // Sending next into the Decrypt range would call a method with a different
                    // signature.
                    result = ((EncryptStep)stepTable[state])(ref next, ref exit, ref resume, exception, ref temp, ref aes, ref encryptor, ref outputStream, ref cryptoStream, ref writer, ref cipherBytes, plainText, Key, IV);
                }
                catch (Exception error)
                {
                    // Any exception from a step lands here, including the argument rejections and
                    // AES key or IV errors. blocks.Throw gets the failing state and the exception
                    // variable and returns the state to go to next.
                    next = blocks.Throw(state, error, ref exception);
                    // Skips the exit checks, since exit and result mean nothing after a throw.
                    continue;
                }
                // Only ReturnBase64 sets 29.
                if (exit == 29)
                {
                    return result;
                }
                // 32 comes from WritePlainText (resume 17) and CopyCipherBytes (resume 27).
                if (exit == 32)
                {
                    next = blocks.Leave(state, resume);
                }
                else if (exit == 31)
                {
                    // 31 is set by each encryption Dispose step and End...Cleanup step.
                    next = blocks.EndCleanup();
                }
            }
        }

        /// <summary>
        /// Decrypts Base64 text made by Encrypt with the same key and IV.
        /// </summary>
        public static unsafe string Decrypt(string cipherText, byte[] Key, byte[] IV)
        {
            // The reader (44), the CryptoStream (43..47), the MemoryStream (42..50) and the Aes
            // (41..53) each have a clean-up block.
            var blocks = new ProtectedBlocks((44, 44, 45, false), (43, 47, 48, false), (42, 50, 51, false), (41, 53, 54, false));
            // Decrypt states start at 28. Example: an empty cipherText goes from 28 to 29, then to
            // 30, which throws for "cipherText".
            int next = 28, exit, resume = 0;
            Exception exception = null;
            object temp = null;
            // Holds the decoded Base64 bytes; an empty result is rejected at state 32 before the
            // bytes are wrapped in inputStream.
            byte[] cipherBytes = null;
            // Set by ReadPlainText and returned by state 57.
            string plainText = null;
            Aes aes = null;
            ICryptoTransform decryptor = null;
            MemoryStream inputStream = null;
            CryptoStream cryptoStream = null;
            StreamReader reader = null;
            while (true)
            {
                int state = next;
                exit = -1;
                string result;
                try
                {
                    // Entries 28 to 57 were stored as DecryptStep, which matches this cast.
                    result = ((DecryptStep)stepTable[state])(ref next, ref exit, ref resume, exception, ref temp, ref cipherBytes, ref plainText, ref aes, ref decryptor, ref inputStream, ref cryptoStream, ref reader, cipherText, Key, IV);
                }
                catch (Exception error)
                {
                    // Works as in Encrypt: the step's exception goes to blocks.Throw, which
                    // returns the state to go to next.
                    next = blocks.Throw(state, error, ref exception);
                    continue;
                }
                // Only ReturnPlainText sets 0.
                if (exit == 0)
                {
                    return result;
                }
                // 3 comes from ReadPlainText, with resume 57, the return step.
                if (exit == 3)
                {
                    next = blocks.Leave(state, resume);
                }
                else if (exit == 4)
                {
                    // 4 is set by each decryption Dispose step and End...Cleanup step.
                    next = blocks.EndCleanup();
                }
            }
        }

        /// <summary>
        /// Fills the step table: Encrypt takes states 0 to 27, Decrypt 28 to 57.
        /// </summary>
        static unsafe void FillStepTable()
        {
            // An entry's index is its state number. Inserting or removing an entry shifts every
            // number hard-coded in the branch steps, the exit and resume values, and the
            // ProtectedBlocks tuples.
            stepTable = new nint[]
            {
                (nint)(EncryptStep)(&BranchOnPlainTextNull),
                (nint)(EncryptStep)(&BranchOnPlainTextEmpty),
                (nint)(EncryptStep)(&RejectEncryptArgument),
                (nint)(EncryptStep)(&BranchOnKeyNull),
                (nint)(EncryptStep)(&BranchOnKeyEmpty),
                (nint)(EncryptStep)(&RejectEncryptArgument),
                (nint)(EncryptStep)(&BranchOnIVNull),
                (nint)(EncryptStep)(&BranchOnIVEmpty),
                (nint)(EncryptStep)(&RejectEncryptArgument),
                (nint)(EncryptStep)(&CreateEncryptAes),
                (nint)(EncryptStep)(&SetUpEncryptor),
                (nint)(EncryptStep)(&OpenEncryptingStream),
                (nint)(EncryptStep)(&OpenWriter),
                (nint)(EncryptStep)(&WritePlainText),
                (nint)(EncryptStep)(&BranchOnWriterOpened),
                (nint)(EncryptStep)(&DisposeWriter),
                (nint)(EncryptStep)(&EndWriterCleanup),
                (nint)(EncryptStep)(&CopyCipherBytes),
                (nint)(EncryptStep)(&BranchOnEncryptingStreamOpened),
                (nint)(EncryptStep)(&DisposeEncryptingStream),
                (nint)(EncryptStep)(&EndEncryptingStreamCleanup),
                (nint)(EncryptStep)(&BranchOnOutputStreamOpened),
                (nint)(EncryptStep)(&DisposeOutputStream),
                (nint)(EncryptStep)(&EndOutputStreamCleanup),
                (nint)(EncryptStep)(&BranchOnEncryptAesCreated),
                (nint)(EncryptStep)(&DisposeEncryptAes),
                (nint)(EncryptStep)(&EndEncryptAesCleanup),
                (nint)(EncryptStep)(&ReturnBase64),
                (nint)(DecryptStep)(&BranchOnCipherTextNull),
                (nint)(DecryptStep)(&BranchOnCipherTextEmpty),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&DecodeBase64),
                (nint)(DecryptStep)(&BranchOnDecodedBytesEmpty),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&BranchOnDecryptKeyNull),
                (nint)(DecryptStep)(&BranchOnDecryptKeyEmpty),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&BranchOnDecryptIVNull),
                (nint)(DecryptStep)(&BranchOnDecryptIVEmpty),
                (nint)(DecryptStep)(&RejectDecryptArgument),
                (nint)(DecryptStep)(&CreateDecryptAes),
                (nint)(DecryptStep)(&SetUpDecryptor),
                (nint)(DecryptStep)(&OpenDecryptingStream),
                (nint)(DecryptStep)(&OpenReader),
                (nint)(DecryptStep)(&ReadPlainText),
                (nint)(DecryptStep)(&BranchOnReaderOpened),
                (nint)(DecryptStep)(&DisposeReader),
                (nint)(DecryptStep)(&EndReaderCleanup),
                (nint)(DecryptStep)(&BranchOnDecryptingStreamOpened),
                (nint)(DecryptStep)(&DisposeDecryptingStream),
                (nint)(DecryptStep)(&EndDecryptingStreamCleanup),
                (nint)(DecryptStep)(&BranchOnInputStreamOpened),
                (nint)(DecryptStep)(&DisposeInputStream),
                (nint)(DecryptStep)(&EndInputStreamCleanup),
                (nint)(DecryptStep)(&BranchOnDecryptAesCreated),
                (nint)(DecryptStep)(&DisposeDecryptAes),
                (nint)(DecryptStep)(&EndDecryptAesCleanup),
                (nint)(DecryptStep)(&ReturnPlainText),
            };
        }

        /// <summary>
        /// States 2, 5 and 8: the plain text, the key or the IV is missing or empty.
        /// </summary>
        static string RejectEncryptArgument(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref Aes aes, ref ICryptoTransform encryptor, ref MemoryStream outputStream, ref CryptoStream cryptoStream, ref StreamWriter writer, ref byte[] cipherBytes, string plainText, byte[] key, byte[] iv)
        {
            // next still holds this step's own state, because the loop reached it through next.
            // State 2 names plainText, state 5 names Key, and state 8 falls through to IV.
            throw new ArgumentNullException(next == 2 ? "plainText" : next == 5 ? "Key" : "IV");
        }

        /// <summary>
        /// States 30, 33, 36 and 39: the cipher text (or the bytes it decodes to), the key or the
        /// IV is missing or empty.
        /// </summary>
        static string RejectDecryptArgument(ref int next, ref int exit, ref int resume, Exception exception, ref object temp, ref byte[] cipherBytes, ref string plainText, ref Aes aes, ref ICryptoTransform decryptor, ref MemoryStream inputStream, ref CryptoStream cryptoStream, ref StreamReader reader, string cipherText, byte[] key, byte[] iv)
        {
            // next <= 33 covers both 30 (null or empty text) and 33 (empty decoded bytes), and
            // both report cipherText. State 36 reports Key and 39 reports IV.
            throw new ArgumentNullException(next <= 33 ? "cipherText" : next == 36 ? "Key" : "IV");
        }
    }
}
