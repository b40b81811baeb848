/*
 * Password-based symmetric encryption for byte arrays, strings and files, built on the framework's
 * Rijndael with its default CBC mode and PKCS7 padding. Each password overload derives the key and
 * IV with PasswordDeriveBytes over the shared Salt, then hands them to the byte-array Encrypt or
 * Decrypt, or streams a file through a CryptoStream. Strings go in as UTF-16 and come out as
 * Base64. Every method catches its own exceptions, hands them to Utilities.Exc, and returns null
 * or writes nothing, so callers must check for null instead of catching.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using CSharpAPI5;
using CSharpAPI5.Utils;


namespace LanneNex
{
    public class EncDec
    {
        /// <summary>
        /// One fixed ASCII salt serves every password overload, so the same password always yields
        /// the same key and IV; encrypt and decrypt stay compatible only while this value is
        /// unchanged.
        /// </summary>
        static readonly byte[] Salt = System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        /// <summary>
        /// Writes the clear bytes through an encrypting CryptoStream into memory. With PKCS7
        /// padding the output is rounded up to the next multiple of 16 bytes, and a full block is
        /// always added: 20 bytes become 32, and 16 bytes also become 32.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                Rijndael alg = Rijndael.Create();

                alg.Key = Key;
                alg.IV = IV;

                CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(clearData, 0, clearData.Length);
                // Close flushes the final padded block into ms; reading ms before this would lose
                // the last block.
                cs.Close();

                byte[] encryptedData = ms.ToArray();

                return encryptedData;
            }
            catch (Exception e) { Utilities.Exc(e); }
            return null;
        }

        public static string Encrypt(string clearText, string Password)
        {
            try
            {
                // Encoding.Unicode is UTF-16LE, and the string Decrypt must decode with the same
                // encoding to get the text back.
                byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
                // GetBytes continues one derived stream, so the key is the first 32 bytes and the
                // IV the next 16; every overload draws them in this order, otherwise encrypt and
                // decrypt would not agree.
                byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
                return Convert.ToBase64String(encryptedData);
            }
            catch (Exception e) { Utilities.Exc(e); }
            return null;
        }

        public static byte[] Encrypt(byte[] clearData, string Password)
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
                return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
            }
            catch (Exception e) { Utilities.Exc(e); }
            return null;
        }

        /// <summary>
        /// Encrypts a file in 4096-byte chunks, so a file of any size is handled without loading it
        /// whole; the output file is created or overwritten.
        /// </summary>
        public static void Encrypt(string fileIn, string fileOut, string Password)
        {
            try
            {
                FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
                FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);

                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);

                Rijndael alg = Rijndael.Create();
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);

                CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);

                int bufferLen = 4096;
                byte[] buffer = new byte[bufferLen];
                int bytesRead;

                do
                {
                    // Read returns 0 at end of file, which ends the loop after one harmless
                    // zero-length write.
                    bytesRead = fsIn.Read(buffer, 0, bufferLen);
                    cs.Write(buffer, 0, bytesRead);
                } while (bytesRead != 0);

                // Closing cs writes the last padded block and also closes fsOut beneath it.
                cs.Close();
                fsIn.Close();
            }
            catch (Exception e) { Utilities.Exc(e); }
        }

        /// <summary>
        /// Reverse of the byte-array Encrypt. A wrong key or IV, or data whose length is not a
        /// multiple of 16, fails when the padding is removed at Close; that failure is caught and
        /// the method returns null.
        /// </summary>
        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                Rijndael alg = Rijndael.Create();

                alg.Key = Key;
                alg.IV = IV;

                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cipherData, 0, cipherData.Length);
                cs.Close();

                byte[] decryptedData = ms.ToArray();

                return decryptedData;
            }
            catch (Exception e) { Utilities.Exc(e); }
            return null;
        }

        public static string Decrypt(string cipherText, string Password)
        {
            try
            {
                // Invalid Base64 throws here. A null from the byte Decrypt makes GetString throw.
                // Both are caught, so the method returns null.
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
                byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
                return System.Text.Encoding.Unicode.GetString(decryptedData);
            }
            catch (Exception e) { Utilities.Exc(e); }
            return null;
        }

        public static byte[] Decrypt(byte[] cipherData, string Password)
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
                return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
            }
            catch (Exception e) { Utilities.Exc(e); }
            return null;
        }

        /// <summary>
        /// Mirror of the file Encrypt: same key and IV derivation, with the decrypting transform
        /// writing plain bytes to fileOut.
        /// </summary>
        public static void Decrypt(string fileIn, string fileOut, string Password)
        {
            try
            {
                FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
                FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);

                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);

                Rijndael alg = Rijndael.Create();
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);

                CryptoStream cs = new CryptoStream(fsOut, alg.CreateDecryptor(), CryptoStreamMode.Write);

                int bufferLen = 4096;
                byte[] buffer = new byte[bufferLen];
                int bytesRead;

                do
                {
                    bytesRead = fsIn.Read(buffer, 0, bufferLen);
                    cs.Write(buffer, 0, bytesRead);
                } while (bytesRead != 0);

                // A wrong password usually shows up here, when padding is checked on the final
                // block. It is caught, leaving fileOut partly written.
                cs.Close();
                fsIn.Close();
            }
            catch (Exception e) { Utilities.Exc(e); }
        }
   
    }
}
