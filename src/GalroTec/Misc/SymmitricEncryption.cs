using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace GalroTec.Misc
{
    /// <summary>
    /// For Symmetric Encryption
    /// </summary>
    public class SymmitricEncryption
    {
        private static byte[] EncryptData(byte[] dataToEncrypt, byte[] rijnKey, byte[] rijnIV)
        {
            //create an instance of the Rijndael class
            RijndaelManaged rijn = new RijndaelManaged();

            //create an encryptor using our
            //derived keys
            ICryptoTransform rijndaelEncryptor = rijn.CreateEncryptor(rijnKey, rijnIV);

            //we'll write the encrypted bytes to a chunk of
            //memory
            MemoryStream msEncrypt = new MemoryStream();
            //set up streaming from our memory stream
            //to the memory stream
            CryptoStream csEncrypt = new CryptoStream(msEncrypt,
                rijndaelEncryptor, CryptoStreamMode.Write);

            //write the encrypted data to memory
            csEncrypt.Write(dataToEncrypt, 0,
                dataToEncrypt.Length);
            // Writes the padded final block. Without it the last block is missing from msEncrypt.
            csEncrypt.FlushFinalBlock();

            //return the encrypted data
            return msEncrypt.ToArray();
        }

        private static byte[] DecryptData(byte[] dataToDecrypt, byte[] rijnKey, byte[] rijnIV)
        {
            //create an instance of the Rijndael class
            RijndaelManaged rijn = new RijndaelManaged();

            //create a decryptor using our
            //derived keys
            ICryptoTransform rijndaelDecryptor = rijn.CreateDecryptor(rijnKey, rijnIV);

            //read the encrypted bytes from a chunk of
            //memory
            MemoryStream msDecrypt = new MemoryStream(dataToDecrypt);
            //set up streaming from our memory stream
            //to the memory stream
            CryptoStream csDecrypt = new CryptoStream(msDecrypt,
                rijndaelDecryptor, CryptoStreamMode.Read);

            // Padded plaintext is never longer than its ciphertext, so this buffer size is enough.
            byte[] fromEncrypt = new byte[dataToDecrypt.Length];
            //read in the decrypted bytes

            int read = csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);

            // Trims the buffer to the byte count that Read returned.
            byte[] ret = new byte[read];
            Array.Copy(fromEncrypt, ret, read);
            //return the decrypted bytes
            return ret;
        }

        /// <summary>
        /// The salt and the default iteration count are fixed, so the same password always yields
        /// the same key and IV, and decryption relies on that. The key takes the first 32 derived
        /// bytes and the IV the next 16, so the order of these calls must match on both sides.
        /// </summary>
        private static void GetKeysFromPassword(string pass,
            out byte[] rijnKey, out byte[] rijnIV)
        {
            //set up the salt
            byte[] salt = System.Text.Encoding.ASCII.GetBytes("interesting salt");

            //setup our Key bytes
            Rfc2898DeriveBytes derivedBytes = new Rfc2898DeriveBytes(pass, salt);

            //use 256 bits for our key
            rijnKey = derivedBytes.GetBytes(32);
            //use 128 bits for our IV
            rijnIV = derivedBytes.GetBytes(16);
        }

        /// <summary>
        /// Encrypt string
        /// </summary>
        /// <param name="dataToEncrypt">string to be encrypted.</param>
        /// <param name="password">password</param>
        /// <returns>encrypted string</returns>
        public static string EncryptString(string dataToEncrypt, string password)
        {
            // Any failure here, including a null argument, is reported as a CryptographicException
            // that wraps the cause.
            try
            {
                // UTF-8 here must match the GetString call in DecryptString.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(dataToEncrypt);
                byte[] encrypted = EncryptByteArray(data, password);
                // Base64 lets the ciphertext travel as text. DecryptString decodes it before
                // decrypting.
                string ret = Convert.ToBase64String(encrypted);
                return ret;
            }
            catch (Exception e)
            {
                throw new CryptographicException("Password error", e);
            }
        }

        /// <summary>
        /// Encrpt a byte array
        /// </summary>
        /// <param name="dataToEncrypt">byte array to be encrypted.</param>
        /// <param name="password">password</param>
        /// <returns>encryted byte array</returns>
        public static byte[] EncryptByteArray(byte[] dataToEncrypt, string password)
        {
            try
            {
                byte[] rijnKey, rijnIV;
                GetKeysFromPassword(password, out rijnKey, out rijnIV);
                
                // encrypt
                byte[] encrypted = EncryptData(dataToEncrypt, rijnKey, rijnIV);

                return encrypted;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Decrypt string
        /// </summary>
        /// <param name="dataToDecrypt">string to be decrypted.</param>
        /// <param name="password">password</param>
        /// <returns>decrypted string</returns>
        public static string DecryptString(string dataToDecrypt, string password)
        {
            try
            {
                // Malformed Base64 input also ends up as the wrapped CryptographicException below.
                byte[] data = Convert.FromBase64String(dataToDecrypt);
                byte[] decrypted = DecryptByteArray(data, password);
                string ret = System.Text.Encoding.UTF8.GetString(decrypted);
                return ret;
            }
            catch (Exception e)
            {
                throw new CryptographicException("Password error", e);
            }
        }

        /// <summary>
        /// Decrpt a byte array
        /// </summary>
        /// <param name="dataToDecrypt">byte array to be decrypted.</param>
        /// <param name="password">password</param>
        /// <returns>decrypted byte array</returns>
        public static byte[] DecryptByteArray(byte[] dataToDecrypt, string password)
        {
            try
            {
                byte[] rijnKey, rijnIV;
                GetKeysFromPassword(password, out rijnKey, out rijnIV);

                // decrypt
                byte[] decrypted = DecryptData(dataToDecrypt, rijnKey, rijnIV);

                return decrypted;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Round trip with the same password, which should give back "Hello.".
        /// </summary>
        public void TestSymmitricEncryption()
        {
            string data = "Hello.";
            string password = "pws";

            string encryptedString = SymmitricEncryption.EncryptString(data, password);
            string decryptString = SymmitricEncryption.DecryptString(encryptedString, password);
        }
    }
}
