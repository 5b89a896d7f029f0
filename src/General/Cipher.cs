/*
 * Turns strings into reversible text forms in two separate ways: DES encryption with Base64
 * output, and a hex encoding read back by decryptString. CipherEncrypt and CipherDecrypt use the
 * same key and IV, so each can read only what the other produced. encryptString and decryptString
 * form a second pair. GetRegisteryValue in GeneralFunctions passes each registry value it reads
 * through decryptString, so those values must be stored in encryptString's form.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
 
namespace FinancialLibrary.General
{
    public class Cipher
    {

        //for encryption
        public static string CipherEncrypt(string text)
        {
            // DES takes an 8-byte key and IV; the 8-character ASCII literal gives exactly 8 UTF-8
            // bytes, and the same bytes serve as both.
            SymmetricAlgorithm algorithm = new DESCryptoServiceProvider();
            algorithm.Key = System.Text.Encoding.UTF8.GetBytes("CHANGEME");
            algorithm.IV = System.Text.Encoding.UTF8.GetBytes("CHANGEME");

            ICryptoTransform transform = algorithm.CreateEncryptor(algorithm.Key, algorithm.IV);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            byte[] plainBytes = System.Text.Encoding.UTF8.GetBytes(text);
            cryptoStream.Write(plainBytes, 0, plainBytes.Length);
            // FlushFinalBlock pads and writes the last partial block; without it the tail of the
            // text would stay in the transform and be lost.
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();
            // Base64 turns the binary cipher bytes into text; ToArray still returns the bytes
            // after Close has closed the MemoryStream.
            return Convert.ToBase64String(memoryStream.ToArray());
        }

        //For decryption
        public static string CipherDecrypt(string text)
        {
            SymmetricAlgorithm algorithm = new DESCryptoServiceProvider();
            algorithm.Key = System.Text.Encoding.UTF8.GetBytes("CHANGEME");
            algorithm.IV = System.Text.Encoding.UTF8.GetBytes("CHANGEME");

            ICryptoTransform transform = algorithm.CreateDecryptor(algorithm.Key, algorithm.IV);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            // Input must be Base64 of bytes made with the same key and IV; bad Base64 throws
            // FormatException here, and wrong bytes or padding make FlushFinalBlock throw a
            // CryptographicException.
            byte[] cypherBytes = Convert.FromBase64String(text);
            cryptoStream.Write(cypherBytes, 0, cypherBytes.Length);
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();
            return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
        }

        public static string encryptString(string strString)
        {
            int lng, longitem;
            string strResult = "";
            longitem = strString.Length;
            // two hex digits; past 120 characters they wrap, so decryptString reads to the end instead
            strResult = ((120 - longitem) & 0xFF).ToString("X2");
            for (int i = 0; i < longitem; i++)
            {
                // A character with code up to 127 becomes four hex digits: twice its code, then
                // 255 minus that. For example, 'A' (65) gives 130 = 82 and 125 = 7D, so "A"
                // encodes as header 77 (120 - 1) followed by 827D.
                lng = 2 * strString[i];
                if (lng > 255)
                {
                    // above code 127 twice the code needs more than two hex digits:
                    // FF, which no even 2 * code gives, then the code in four
                    strResult += "FF" + ((int)strString[i]).ToString("X4");
                    continue;
                }
                strResult += lng.ToString("X2");
                // The complement only fills the group out to four digits; decryptString never
                // reads it.
                lng = 255 - lng;
                string str = lng.ToString("X");
                // lng is even, so 255 - lng is odd and at least 1; values below 16, such as 1 for
                // code 127, need the leading zero to stay two digits.
                if (str.Length == 1)
                {
                    str = "0" + str;
                }
                strResult += str;
            }
            return strResult;
        }
        public static string decryptString(string strString)
        {
            int lng, charcode;
            string strResult = "", strtemp;
            // Skips the two-digit header and steps one four-digit group at a time, reading only
            // the first two digits. Input must come from encryptString, since a group cut short
            // throws on the index or in Substring; an empty input or the header alone returns an
            // empty string.
            for (lng = 2; lng < strString.Length; lng += 4)
            {
                strtemp = strString[lng].ToString() + strString[lng + 1].ToString();
                charcode = int.Parse(strtemp, System.Globalization.NumberStyles.HexNumber);
                if (charcode == 255)
                {
                    // FF: the character's code follows in four hex digits
                    strResult += (Convert.ToChar(int.Parse(strString.Substring(lng + 2, 4), System.Globalization.NumberStyles.HexNumber))).ToString();
                    // Together with the loop's step of 4, this moves past six digits: FF plus the
                    // four-digit code.
                    lng += 2;
                    continue;
                }
                // Halving undoes the doubling: 82 hex is 130, giving 65, which is 'A'.
                strResult += (Convert.ToChar(charcode / 2)).ToString();
            }
            return strResult;
        }

        // Encrypt the string
        private static string Encrypt(string stringToEncrypt, string SEncryptionKey)
        {
            try
            {
                byte[] key = new byte[0];
                byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };
                key = System.Text.Encoding.UTF8.GetBytes(SEncryptionKey.Substring(0, 8));
                DESCryptoServiceProvider DESEncrypt = new DESCryptoServiceProvider();
                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, DESEncrypt.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());

            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        // Decrypt the string
        private static string Decrypt(string stringToDecrypt, string sEncryptionKey)
        {
            byte[] inputByteArray = new byte[stringToDecrypt.Length + 1];
            try
            {
                byte[] key = new byte[0];
                byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };
                key = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(stringToDecrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
