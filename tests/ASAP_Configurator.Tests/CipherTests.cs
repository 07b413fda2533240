/*
 * Tests AesCipher, which takes a key and IV from the caller, and StringCipher, which takes no key
 * argument. The AES tests cover a round trip of non-ASCII text, an empty key, and Base64 text
 * whose plus signs became spaces. The StringCipher tests cover a round trip, empty input and text
 * that was never encrypted.
 */
using System;
using System.Linq;
using System.Text;
using ASAP_Configurator.Pages.Security;
using ASAP_Suite.Cryptography;
using Xunit;

namespace ASAP_Configurator.Tests
{
    public class CipherTests
    {
        /// <summary>
        /// The 32 ASCII characters give a 32-byte key, and the IV below is 16 bytes, the AES block
        /// size.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("0123456789abcdef0123456789abcdef");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("fedcba9876543210");

        [Fact]
        public void AesRoundTrip()
        {
            string cipherText = AesCipher.Encrypt("Grüße, world", Key, IV);
            Assert.NotEqual("Grüße, world", cipherText);
            Assert.Equal("Grüße, world", AesCipher.Decrypt(cipherText, Key, IV));
        }

        [Fact]
        public void AesRejectsEmptyKey()
        {
            var error = Assert.Throws<ArgumentNullException>(() => AesCipher.Encrypt("text", new byte[0], IV));
            Assert.Equal("Key", error.ParamName);
        }

        [Fact]
        public void AesAcceptsBase64WhosePlusBecameSpace()
        {
            // Tries "text 0" to "text 99" and keeps the first whose cipher text has a '+'. With a
            // fixed key and IV, the call below is expected to give that same text. First throws if
            // none of the 100 does.
            string plainText = Enumerable.Range(0, 100).Select(i => "text " + i)
                .First(text => AesCipher.Encrypt(text, Key, IV).Contains('+'));
            string formDecoded = AesCipher.Encrypt(plainText, Key, IV).Replace('+', ' ');
            Assert.Equal(plainText, AesCipher.Decrypt(formDecoded, Key, IV));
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
