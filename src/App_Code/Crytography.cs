/*
 * Turns a string into Base64 text and back using Rijndael with a 256-bit key, in CBC mode with
 * PKCS7 padding. Encrypt goes from UTF-8 bytes to cipher bytes to Base64, and Decrypt reverses
 * each step. Both catch any failure, show the error form and return an empty string, so an empty
 * result from Decrypt can mean a failure or an empty original.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace OBLARIA.App_Code
{
    public class Crytography
    {
        public static string Encrypt(string toEncrypt)
        {
            try
            {
                // Declare a UTF8Encoding object so we may use the GetByte 
                // method to transform the plainText into a Byte array.
                UTF8Encoding utf8encoder = new UTF8Encoding();
                byte[] inputInBytes = utf8encoder.GetBytes(toEncrypt);

                RijndaelManaged rijndaelManaged = new RijndaelManaged();

                rijndaelManaged.Mode = CipherMode.CBC;
                rijndaelManaged.Padding = PaddingMode.PKCS7;
                // The 32-byte key array matches this 256-bit size, and the 16-byte IV matches
                // Rijndael's default 128-bit block.
                rijndaelManaged.KeySize = 256;

                byte[] key1 = new byte[32]; // key placeholder
                byte[] IV1 = new byte[16]; // IV placeholder

                ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor(key1, IV1);

                MemoryStream memoryStream = new MemoryStream();

                CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                cryptoStream.Write(inputInBytes, 0, inputInBytes.Length);
                // FlushFinalBlock writes the padded last block, and without it ToArray would miss
                // it. A 5-byte input encrypts to exactly 16 bytes.
                cryptoStream.FlushFinalBlock();

                return Convert.ToBase64String(memoryStream.ToArray());
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return "";
            }
        }

        public static string Decrypt(string toDecrypt)
        {
            try
            {
                RijndaelManaged rijndaelManaged = new RijndaelManaged();

                rijndaelManaged.Mode = CipherMode.CBC;
                rijndaelManaged.Padding = PaddingMode.PKCS7;
                // Mode, padding and sizes must match Encrypt, or the padding check on the final
                // block fails.
                rijndaelManaged.KeySize = 256;

                byte[] key1 = new byte[32]; // key placeholder
                byte[] IV1 = new byte[16]; // IV placeholder

                ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor(key1, IV1);

                // The input must be valid Base64 of whole 16-byte blocks. Otherwise
                // FromBase64String or the padding check throws, and the catch returns an empty
                // string.
                byte[] inputInBytes = Convert.FromBase64String(toDecrypt);

                byte[] outBytes = decryptor.TransformFinalBlock(inputInBytes, 0,
                    inputInBytes.Length);
                string output = System.Text.Encoding.UTF8.GetString(outBytes);

                return output;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return "";
            }
        }
    }
}
