namespace TELLERA.Encryption
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Management;
    using System.Security.Cryptography;
    using System.Text;
    using static System.Text.Encoding;

    /// <summary>
    /// Encryption Utility Module
    /// </summary>
    public class Encryption
    {
        /// <summary>
        /// The input vector
        /// </summary>
        private static readonly byte[] _defaultInitialisationVector = new byte[]
            { 113, 23, 1, 118, 87, 1, 113, 102, 87, 52, 114, 40, 112, 88, 23, 52 };

        /// <summary>
        /// Salt used in combination with the CPU Key to produce the appropriate encryption key for the TELLERA Data Service
        /// </summary>
        private const string TelleraCpuSalt = "CPU_SALT_16CHARS";

        /// <summary>
        /// Salt used in combination with the File Key to produce the appropriate encryption key for the TELLERA Data Service
        /// </summary>
        private const string TelleraSalt = "FILE_SALT_16CHAR";

        /// <summary>
        /// Salt used in combination with the system folder creation date to produce the legacy CPU encryption key
        /// </summary>
        private const string LegacySalt = "LEGACY_SALT_PLACEHOLDER_26";

        /// <summary>
        /// TELLERA flag denoting an encrypted password that uses the File Key
        /// </summary>
        private const string TelleraFlag = "${3]*";

        /// <summary>
        /// TELLERA flag denoting an encrypted password that uses the CPU Key
        /// </summary>
        private const string TelleraCpuFlag = "${2]*";

        /// <summary>
        /// Encrypts the specified plaintext using TELLERA encryption.
        /// </summary>
        /// <param name="plaintext">The plaintext.</param>
        /// <returns>Encrypted String</returns>
        public static string TelleraEncrypt(string plaintext)
        {
            if (string.IsNullOrEmpty(plaintext))
            {
                throw new ArgumentNullException(nameof(plaintext));
            }

            var key = GetFileKey();
            var encoded = EncodeString(Encrypt<AesManaged>(_defaultInitialisationVector, key, plaintext));
            return $"{encoded}{TelleraFlag}";
        }

        /// <summary>
        /// Decrypts the specified encrypted text.
        /// </summary>
        /// <param name="encryptedData">The encrypted data.</param>
        /// <returns>Raw String</returns>
        public static string TelleraDecrypt(string encryptedData)
        {
            if (string.IsNullOrEmpty(encryptedData))
            {
                throw new ArgumentNullException("encryptedText");
            }

            var key = GetTelleraDefaultKey(encryptedData);
            var data = DecodeString(encryptedData.Substring(0, encryptedData.IndexOf('$')));
            return Decrypt<AesManaged>(_defaultInitialisationVector, key, data);
        }

        /// <summary>
        /// Encrypts the specified string.
        /// </summary>
        /// <param name="iv">The input vector.</param>
        /// <param name="key">The key.</param>
        /// <param name="plaintext">The plaintext.</param>
        /// <returns>Byte Array</returns>
        public static byte[] Encrypt<T>(byte[] iv, byte[] key, string plaintext) where T : SymmetricAlgorithm, new()
        {
            using (var cypher = new T())
            {
                try
                {
                    cypher.IV = iv;
                    cypher.Key = key;
                    cypher.Padding = PaddingMode.PKCS7;

                    var transform = cypher.CreateEncryptor(cypher.Key, cypher.IV);

                    using (var ms = new MemoryStream())
                    {
                        using (var cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                        {
                            using (var sw = new StreamWriter(cs))
                            {
                                sw.Write(plaintext);
                            }
                        }
                        return ms.ToArray();
                    }
                }
                finally
                {
                    cypher.Clear();
                }
            }
        }

        /// <summary>
        /// Decrypts the specified string.
        /// </summary>
        /// <param name="iv">The input vector.</param>
        /// <param name="key">The key.</param>
        /// <param name="encryptedData">The encrypted text in a byte array.</param>
        /// <returns>Decrypted String</returns>
        public static string Decrypt<T>(byte[] iv, byte[] key, byte[] encryptedData) where T : SymmetricAlgorithm, new()
        {
            using (var cypher = new T()) 
            {
                try
                {
                    cypher.IV = iv;
                    cypher.Key = key;
                    cypher.Padding = PaddingMode.PKCS7;

                    var transform = cypher.CreateDecryptor(cypher.Key, cypher.IV);

                    using (var ms = new MemoryStream(encryptedData))
                    {
                        using (var cs = new CryptoStream(ms, transform, CryptoStreamMode.Read))
                        {
                            using (var sr = new StreamReader(cs))
                            {
                                return sr.ReadToEnd();
                            }
                        }
                    }
                }
                finally
                {
                    cypher.Clear();
                }
            }
        }

        /// <summary>
        /// Decodes a Base64 encoded string
        /// </summary>
        /// <param name="source">Encoded string</param>
        /// <returns>Decoded string as byte array</returns>
        public static byte[] DecodeString(string source)
        {
            return System.Convert.FromBase64String(source);
        }

        /// <summary>
        /// Encodes a string using Base64
        /// </summary>
        /// <param name="source">Raw string</param>
        /// <returns>Encoded string</returns>
        public static string EncodeString(byte[] source)
        {
            return System.Convert.ToBase64String(source);
        }

        /// <summary>
        /// Encodes a text string using SHA512
        /// </summary>
        /// <param name="text">The text</param>
        /// <param name="salt">The salt</param>
        /// <returns>Encoded password</returns>
        public static string GetPasswordHash(string text, string salt)
        {
            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException(nameof(text));
            }

            if (string.IsNullOrEmpty(salt))
            {
                throw new ArgumentNullException(nameof(salt));
            }

            using (var cryptoProvider = SHA512.Create())
            {
                var binaryHash = cryptoProvider.ComputeHash(UTF8.GetBytes(text + salt));

                var sb = new StringBuilder();
                for (var i = 0; i < binaryHash.Length; i++)
                {
                    sb.Append(binaryHash[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Determines the default key using the TELLERA Encryption flags
        /// </summary>
        /// <returns>TELLERA encryption key</returns>
        private static byte[] GetTelleraDefaultKey(string encryptedText)
        {
            string flag = encryptedText.Substring(encryptedText.IndexOf('$'));

            switch (flag)
            {
                case TelleraCpuFlag:
                    return GetCpuKey(false);

                case TelleraFlag:
                    return GetFileKey();

                default:
                    return GetCpuKey(true);
            }
        }

        /// <summary>
        /// Calculates the CPU key
        /// </summary>
        /// <param name="isLegacy">
        /// if set to <c>true</c> the legacy salt based on the creation
        /// date of the system folder is used.
        /// </param>
        /// <returns>CPU encryption key</returns>
        private static byte[] GetCpuKey(bool isLegacy)
        {
            string cpuId = string.Empty;
            string salt = TelleraCpuSalt;

            using (var mc = new ManagementClass("win32_processor"))
            {
                using (var moc = mc.GetInstances())
                {
                    foreach (var mo in moc)
                    {
                        cpuId = mo.Properties["processorID"].Value.ToString();
                        break;
                    }
                }
            }

            if (isLegacy)
            {
                salt = GetLegacySalt();
            }

            return UTF8.GetBytes(salt + cpuId);
        }

        /// <summary>
        /// Calculates the legacy salt.
        /// </summary>
        /// <returns>Legacy salt for decrypting using the CPU Key</returns>
        private static string GetLegacySalt()
        {
            var creationTime = Directory.GetCreationTime(Environment.SystemDirectory);
            return LegacySalt + creationTime.Second.ToString("D2", CultureInfo.InvariantCulture) + creationTime.Month.ToString("D2", CultureInfo.InvariantCulture) + creationTime.Day.ToString("D2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the file key from the Data Service
        /// </summary>
        /// <returns>File key for decrypting using the File Key</returns>
        private static byte[] GetFileKey()
        {
            var filePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ObviVan\SyPsWebSvUt.txt";
            var fileContent = string.Empty;

            if (!File.Exists(filePath))
            {
                fileContent = Guid.NewGuid().ToString();
                File.AppendAllText(filePath, fileContent);
            }
            else
            {
                fileContent = File.ReadAllText(filePath);
            }

            fileContent = $"{TelleraSalt}{fileContent.Substring(0, 16)}";
            return UTF8.GetBytes(fileContent);
        }
    }
}
