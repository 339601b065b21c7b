/*
 * Static helpers that return lowercase hex strings: MD5 digests of a stream, a file or a UTF-8
 * string, and DES encryption and decryption of strings with a built-in key. The public DES methods
 * create an instance and call the private overloads. Those use the key's ASCII bytes as both Key
 * and IV, write hex on encryption and parse hex on decryption.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

public class Crypt
{
	public Crypt()
	{}


	//获取文件md5值
	public static string MD5EncryptFromFile(MemoryStream ms)
	{
		try
		{
			byte[] retVal = null;
			MD5 md5 = new MD5CryptoServiceProvider(); 
			// Hashes from the stream's current position to its end, so the caller must rewind the
			// MemoryStream before calling.
			retVal = md5.ComputeHash(ms);

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < retVal.Length; i++)
			{
				// x2 writes two lowercase hex digits per byte, so the 16-byte digest becomes 32
				// characters.
				sb.Append(retVal[i].ToString("x2"));
			}
			return sb.ToString();
		}
		catch (Exception ex)
		{
			// Any failure is rethrown as a plain Exception carrying only the inner message.
			throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
		} 
	}

	//获取文件md5值
	public static string MD5EncryptFromFile(string fileName, ref int size)
	{
		try
		{
			byte[] retVal = null;
			size = 0;
			using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				// size gets the file length cast to int; it stays 0 if the file cannot be opened,
				// and the method then throws.
				size = (int)file.Length;
				MD5 md5 = new MD5CryptoServiceProvider(); 
				retVal = md5.ComputeHash(file);
				file.Close();
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < retVal.Length; i++)
			{
				sb.Append(retVal[i].ToString("x2"));
			}
			return sb.ToString();
		}
		catch (Exception ex)
		{
			throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
		} 
	}

	/// <summary>
    /// 使用MD5进行加密
    /// </summary>
    public static string MD5Encrypt(string encrypt)
    {
        // Hashing UTF-8 bytes makes the digest independent of the platform's default encoding.
        byte[] bytValue = System.Text.Encoding.UTF8.GetBytes(encrypt);
		MD5 md5 = new MD5CryptoServiceProvider(); 
		byte[] retVal = md5.ComputeHash(bytValue);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < retVal.Length; i++)
        {
            sb.Append(retVal[i].ToString("x2"));
        }
        return sb.ToString();
    }	
	
	
	// 跟JAVA交互 
	/// <summary>  
	/// DES方式加密数据，解密请调用DESDecrypt方法
	/// 和解密方法一起用于跟JAVA交互  
	/// </summary>  
	/// <param name="encrypt">需要加密的字符串</param> 
	/// <returns>加密后的数据</returns> 
	public static string DESEncrypt(string encrypt)
	{
		string key = "YOUR_KEY";
		Crypt crypt = new Crypt();
		return crypt.DESEncrypt(encrypt, key);
	}

	/// <summary>  
	/// DES方式解密数据，加密请调用DESEncrypt方法
	/// 和加密方法一起用于跟JAVA交互  
	/// </summary>  
	/// <param name="decrypt">需要解密的字符串</param> 
	/// <returns>解密后的数据</returns> 
	public static string DESDecrypt(string decrypt)
	{
		string key = "YOUR_KEY";
		Crypt crypt = new Crypt();
		return crypt.DESDecrypt(decrypt, key);
	}

	/// <summary>  
	/// DES方式加密数据  
	/// </summary>  
	/// <param name="pToEncrypt">需要加密的串</param>  
	/// <returns>加密后的字符串</returns>  
    private string DESEncrypt(string pToEncrypt, string sKey) 
	{ 
		//创建一个des算法的实例
		DESCryptoServiceProvider des =new DESCryptoServiceProvider(); 
		
		// Plaintext uses Encoding.Default, and decryption decodes with Encoding.Default too, so
		// both ends must share that encoding.
		byte[] inputByteArray =System.Text.Encoding.Default.GetBytes(pToEncrypt);
		// DES needs exactly 8 key and IV bytes; a key string of any other ASCII length makes these
		// setters throw.
		des.Key =System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
		des.IV =System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);

		System.IO.MemoryStream ms =new System.IO.MemoryStream(); 
		CryptoStream cs =new CryptoStream(ms,des.CreateEncryptor(),System.Security.Cryptography.CryptoStreamMode.Write); 
		cs.Write(inputByteArray,0,inputByteArray.Length); 
		// FlushFinalBlock writes the padded last block; the output is incomplete until it runs.
		cs.FlushFinalBlock(); 
      
        StringBuilder ret = new StringBuilder();
        
        // Output is twice the ciphertext length; for example, 8 plaintext bytes pad to 16 cipher
        // bytes and 32 hex characters.
        foreach (byte b in ms.ToArray())
        {
          ret.AppendFormat("{0:x2}",b);
        }
        return (ret.ToString());
	}
	
	/// <summary>  
	/// DES方式解密数据  
	/// </summary>  
	/// <param name="pToDecrypt">需要解密的串</param>  
	/// <returns>解密后的字符串</returns>  
    private string DESDecrypt(string pToDecrypt, string sKey) 
	{
		//创建一个des算法的实例
		DESCryptoServiceProvider des = new DESCryptoServiceProvider(); 
		
		///把字符串放到byte数组中 
        var temp=pToDecrypt.Length / 2;
        // Each pair of hex characters becomes one byte; an odd trailing character is ignored, and
        // non-hex pairs make Convert.ToInt32 throw.
        byte[] inputByteArray = new byte[temp ];

        for (int x = 0; x < pToDecrypt.Length / 2; x++)
        {
            int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
            inputByteArray[x] = (byte)i;
        }
		
		des.Key =System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
		des.IV =System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);

		System.IO.MemoryStream ms =new System.IO.MemoryStream(); 
		
		
       
        CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
		cs.Write(inputByteArray,0,inputByteArray.Length); 
		// Removing the padding here throws CryptographicException when it is invalid, as with a
		// different key or truncated input.
		cs.FlushFinalBlock(); 
          
		return System.Text.Encoding.Default.GetString(ms.ToArray());
	}
}
