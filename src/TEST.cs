/*
 * Encrypts a string with AES in CBC mode and PKCS7 padding, then decrypts it back. The output is
 * Base64 of the IV followed by the ciphertext. decipherClick reads strEncryption, which only
 * encryptionClick sets, so encryptionClick must run first.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
public class TEST : MonoBehaviour
{
    string inputText;
    string strEncryption;
    string strkeyValue;
    void Start()
    {

        strkeyValue = "REPLACE_WITH_32_BYTE_AES_KEY_000";
    }
    public void encryptionClick(string value)
    {
        inputText = value;
        strkeyValue = "REPLACE_WITH_32_BYTE_AES_KEY_000";
        strEncryption = encryptionContent(inputText, strkeyValue);
    }
    public void decipherClick()
    {
        inputText = decipheringContent(strEncryption, strkeyValue);
    }

    public string encryptionContent(string ContentInfo, string strkey)
    {
        byte[] key = Encoding.UTF8.GetBytes(strkey);
        RijndaelManaged rijAlg = new RijndaelManaged();

        // The UTF-8 bytes of the key string must number 16, 24 or 32, or this setter throws.
        rijAlg.Key = key;
        rijAlg.Mode = CipherMode.CBC;
        rijAlg.Padding = PaddingMode.PKCS7;

        ICryptoTransform encryptor = rijAlg.CreateEncryptor();
        byte[] thisData = Encoding.UTF8.GetBytes(ContentInfo);
        byte[] results = encryptor.TransformFinalBlock(thisData, 0, thisData.Length);
        // The IV is prepended so decryption can recover it. For example, 5 bytes of text pad to
        // one 16-byte block, giving 32 bytes in total, or 44 Base64 characters.
        return Convert.ToBase64String(rijAlg.IV.Concat(results).ToArray());
    }

    public string decipheringContent(string encryptionContent, string strkey)
    {
        byte[] key = Encoding.UTF8.GetBytes(strkey);
        RijndaelManaged rijAlg = new RijndaelManaged();

        rijAlg.Key = key;
        rijAlg.Mode = CipherMode.CBC;
        rijAlg.Padding = PaddingMode.PKCS7;
        byte[] thisData = Convert.FromBase64String(encryptionContent);
        // The first 16 bytes are the IV that encryptionContent prepended, and the rest is the
        // ciphertext.
        rijAlg.IV = thisData.Take(16).ToArray();
        ICryptoTransform decryptor = rijAlg.CreateDecryptor();
        byte[] results = decryptor.TransformFinalBlock(thisData, 16, thisData.Length - 16);
        return Encoding.UTF8.GetString(results);
    }
}
