/*
 * Encrypts a fixed string with the product's encryption, checks that the result differs from it
 * and that decrypting gives it back, after first creating a common app data folder.
 */
using System;
using System.IO;
using TELLERA.Encryption;
using Xunit;

namespace ProductTests
{
    public class EncryptionTests
    {
        [Fact]
        public void FileKeyEncryptDecryptRoundTrip()
        {
            string keyFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObviVan");
            Directory.CreateDirectory(keyFolder);
            string cipher = Encryption.TelleraEncrypt("secret text");
            Assert.NotEqual("secret text", cipher);
            Assert.Equal("secret text", Encryption.TelleraDecrypt(cipher));
        }
    }
}
