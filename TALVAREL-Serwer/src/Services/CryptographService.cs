/*
 * Encrypts text to Base64 and back with RijndaelManaged, using the same key and IV fields on every
 * call, so DecryptIt(EncryptIt(x)) returns x.
 */
namespace Services
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class CryptographService
    {
        //CS key 16 bytes
        private byte[] rijnKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER!");

        //CS iv 16 bytes
        private byte[] rijnIV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER!!");

        /// <summary>
        /// Text flows from StreamWriter to CryptoStream to MemoryStream. With a 16-byte key and the
        /// RijndaelManaged defaults, this is AES-128 in CBC mode with PKCS7 padding.
        /// </summary>
        public string EncryptIt(string s)
        {
            if (String.IsNullOrEmpty(s))
            {
                return String.Empty;
            }

            string encryptedString;
            var rijndael = new RijndaelManaged();

            using (var memStream = new MemoryStream())
            {
                using (var transform = rijndael.CreateEncryptor(rijnKey, rijnIV))
                {
                    using (var crStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write))
                    {
                        using (var sw = new StreamWriter(crStream))
                        {
                            sw.Write(s);
                        }
                    }
                }

                // ToArray runs only after the writer and CryptoStream are disposed, because
                // disposing them writes the final padded block.
                encryptedString = Convert.ToBase64String(memStream.ToArray());
            }

            rijndael.Clear();
            return encryptedString;
        }

        public string DecryptIt(string s)
        {
            // As in EncryptIt, null and empty input both give an empty string.
            if (String.IsNullOrEmpty(s))
            {
                return String.Empty;
            }

            string decryptedString;
            var rijndael = new RijndaelManaged();

            // Input that is not Base64 throws FormatException. A wrong key or IV, or altered
            // bytes, usually fail as CryptographicException during unpadding.
            using (var memStream = new MemoryStream(Convert.FromBase64String(s)))
            {
                using (var transform = rijndael.CreateDecryptor(rijnKey, rijnIV))
                {
                    using (var crStream = new CryptoStream(memStream, transform, CryptoStreamMode.Read))
                    {
                        using (var sr = new StreamReader(crStream))
                        {
                            decryptedString = sr.ReadToEnd();
                        }
                    }
                }
            }

            rijndael.Clear();
            return decryptedString;
        }
    }
}
