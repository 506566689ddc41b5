/*
 * Encrypts and decrypts byte arrays with AES under one key and IV that stay fixed for the life of
 * the process. The static constructor sets the key to the SHA-256 hash of a constant string and
 * the IV to a constant 16-byte string, then copies both into Key and IV. Both public methods are
 * extension methods on byte[] and build a new AesManaged from those shared fields on every call.
 * DecryptString restores the input of EncryptString only when it is given that method's exact
 * output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Weldavex.Domain.Helpers
{
    public static class CryptHelper
    {
        private static AesManaged myAes;
        private static byte[] Key;
        private static byte[] IV;

        static CryptHelper()
        {
            myAes = new AesManaged();
            SHA256Managed sha256 = new SHA256Managed();
            myAes.KeySize = 256;
            // SHA-256 yields 32 bytes, which matches the 256-bit KeySize set just before.
            myAes.Key = sha256.ComputeHash(Encoding.UTF8.GetBytes("CryptHelper"));
            myAes.IV = Encoding.UTF8.GetBytes("1234567890123456");
            Key = myAes.Key;
            IV = myAes.IV;
        }

        /// <summary>
        /// Reads the input as UTF-16 text but writes it into the cipher as UTF-8. For example, 5
        /// ASCII characters (10 input bytes) become 5 plaintext bytes and, after AES's default
        /// PKCS7 padding, one 16-byte block. Empty input throws ArgumentNullException.
        /// </summary>
        public static byte[] EncryptString(this byte[] data)
        {
            string plainText = Encoding.Unicode.GetString(data);
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("Key");
            byte[] encrypted;

            using (var aesAlg = new AesManaged())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer closes the CryptoStream, which writes the final
                        // padded block; ToArray must run after that, or the last block is missing.
                        using (StreamWriter sw = new StreamWriter(cs))
                            sw.Write(plainText);
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }


            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        /// <summary>
        /// Expects ciphertext produced by EncryptString; a wrong length or bad padding makes the
        /// CryptoStream throw CryptographicException while reading.
        /// </summary>
        public static byte[] DecryptString(this byte[] cipherText)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length == 0)
                throw new ArgumentNullException("cipherText");
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("Key");

            // Declare the string used to hold
            // the decrypted text.
            string? plaintext = null;

            // Create an AesManaged object
            // with the specified key and IV.
            using (AesManaged aesAlg = new AesManaged())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;
                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))

                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                    }
                }

            }

            // Turns the UTF-8 decoded text back into UTF-16 bytes, which is the form EncryptString
            // was given.
            return Encoding.Unicode.GetBytes(plaintext);
        }
    }
}
