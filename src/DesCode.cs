using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES encryption of the save file: UTF-8 text in, base64 text out, the key doubling as the IV.
/// </summary>
public class DesCode
{
    // The save file's 8-character key.
    public static string PassWord = "Rn8Kq2Wz";

    public static string EncryptDES(string encryptString, string encryptKey)
    {
        using (DES des = DES.Create())
        {
            byte[] key = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            byte[] input = Encoding.UTF8.GetBytes(encryptString);
            using (ICryptoTransform encryptor = des.CreateEncryptor(key, key))
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }
    }

    public static string DecryptDES(string decryptString, string decryptKey)
    {
        using (DES des = DES.Create())
        {
            byte[] key = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
            byte[] input = Convert.FromBase64String(decryptString);
            using (ICryptoTransform decryptor = des.CreateDecryptor(key, key))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }
    }
}
