/*
 * Tests the AES helper for a round trip, rejection of an empty key and acceptance of Base64 whose
 * '+' signs became spaces. They also test the pass-phrase StringCipher for a round trip, empty
 * output on empty input and a null result for text it did not make.
 */
using System;
using System.Linq;
using System.Text;
using ASAP_Configurator.Pages.Security;
using ASAP_Suite.ILGeneratorIReference;
using Xunit;

namespace ASAP_Configurator.Tests
{
    public class CipherTests
    {
        /// <summary>
        /// The 32 ASCII characters give a 32-byte key, which is AES-256, and the IV has 16 bytes,
        /// the AES block size.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("0123456789abcdef0123456789abcdef");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("fedcba9876543210");

        [Fact]
        public void AesRoundTrip()
        {
            string cipherText = CompletedTaskInAttribute.Encrypt("Grüße, world", Key, IV);
            Assert.NotEqual("Grüße, world", cipherText);
            Assert.Equal("Grüße, world", CompletedTaskInAttribute.Decrypt(cipherText, Key, IV));
        }

        [Fact]
        public void AesRejectsEmptyKey()
        {
            var error = Assert.Throws<ArgumentNullException>(() => CompletedTaskInAttribute.Encrypt("text", new byte[0], IV));
            Assert.Equal("Key", error.ParamName);
        }

        [Fact]
        public void AesAcceptsBase64WhosePlusBecameSpace()
        {
            // Tries "text 0" to "text 99" until one encrypts to Base64 containing '+', so that the
            // replacement below really changes the text. First throws if none of the 100 does.
            string plainText = Enumerable.Range(0, 100).Select(i => "text " + i)
                .First(text => CompletedTaskInAttribute.Encrypt(text, Key, IV).Contains('+'));
            // Imitates form decoding, which turns '+' into a space. The test expects Decrypt to
            // still return the plain text.
            string formDecoded = CompletedTaskInAttribute.Encrypt(plainText, Key, IV).Replace('+', ' ');
            Assert.Equal(plainText, CompletedTaskInAttribute.Decrypt(formDecoded, Key, IV));
        }

        [Fact]
        public void PassPhraseRoundTrip()
        {
            string cipherText = StringCipher.EncryptString("Grüße, world");
            Assert.NotEqual("Grüße, world", cipherText);
            Assert.Equal("Grüße, world", StringCipher.DecryptString(cipherText));
        }

        [Fact]
        public void PassPhraseGivesEmptyForEmptyInput()
        {
            Assert.Equal("", StringCipher.EncryptString(""));
        }

        [Fact]
        public void PassPhraseFailsWithoutThrowingOnForeignText()
        {
            Assert.Null(StringCipher.DecryptString("this is not cipher text"));
        }
    }
}
