/*
 * Decrypts text saved as Base64 of AES under a key and initial vector.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class EncryptionProvider
{
    /// <summary>
    /// The key's UTF-8 bytes are used as they are, or hashed to 16 bytes with MD5 when hashKey is
    /// true; the vector's UTF-8 bytes are the initial vector.
    /// </summary>
    public string Decrypt(string text, bool hashKey, string key, string vector)
    {
        string result = string.Empty;
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);

        if (hashKey)
        {
            keyBytes = MD5.HashData(keyBytes);
        }

        using (Aes aes = Aes.Create())
        {
            aes.Key = keyBytes;
            byte[] plain = aes.DecryptCbc(Convert.FromBase64String(text), Encoding.UTF8.GetBytes(vector));
            result = Encoding.UTF8.GetString(plain);
        }

        return result;
    }
}
