// Stand-in for the maker's framework library SYMETEC_COMMON_LIB (not available here): file
// encryption, written from its caller (Z010_BukenUtility's export).
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SYMETEC_COMMON_LIB.Utility
{
    public static class FileUtility
    {
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("SYMETEC_COMMON_LIB.FileUtility");

        /// <summary>
        /// Encrypts the file's bytes with AES-256 (CBC, PKCS7; key from the library's passphrase,
        /// the random IV before the cipher text), reading bufferSize bytes at a time.
        /// </summary>
        public static byte[] EncryptFile(FileInfo file, int bufferSize)
        {
            using (var aes = Aes.Create())
            using (var key = new Rfc2898DeriveBytes("K_FN file encryption", salt, 10000))
            using (var output = new MemoryStream())
            {
                aes.Key = key.GetBytes(32);
                aes.GenerateIV();
                output.Write(aes.IV, 0, aes.IV.Length);
                using (var input = file.OpenRead())
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    input.CopyTo(crypto, bufferSize > 0 ? bufferSize : 81920);
                    crypto.FlushFinalBlock();
                    return output.ToArray();
                }
            }
        }
    }
}
