// Stand-in for the game's activity reward server (ProxyPlayer.ActivitySendRewards): the body comes encrypted as
// Crypt.DESEncrypt gives it (DES, hex text); the answer names the player and server the rewards were sent to, or
// result 1 where the body does not read or names no player.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Servers
{
	public sealed partial class HttpServer
	{
		// The key Crypt.DESEncrypt uses (key and IV).
		const string RewardsKey = "YOUR_KEY";

		[Route("/sendRewards")]
		string SendRewards(string body)
		{
			string json;
			try
			{
				json = DesDecrypt(body.Trim());
			}
			catch (Exception)
			{
				return "{\"result\":1}";
			}
			Match uid = Regex.Match(json, "\"uid\"\\s*:\\s*\"?(\\d+)");
			Match sid = Regex.Match(json, "\"sid\"\\s*:\\s*\"?(\\d+)");
			if (!uid.Success)
				return "{\"result\":1}";
			return string.Format("{{\"result\":0,\"uid\":{0},\"sid\":{1}}}", uid.Groups[1].Value, sid.Success ? sid.Groups[1].Value : "0");
		}

		static string DesDecrypt(string hex)
		{
			byte[] input = new byte[hex.Length / 2];
			for (int i = 0; i < input.Length; i++)
				input[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			des.Key = Encoding.ASCII.GetBytes(RewardsKey);
			des.IV = Encoding.ASCII.GetBytes(RewardsKey);
			using (MemoryStream ms = new MemoryStream())
			{
				using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
					cs.Write(input, 0, input.Length);
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}
	}
}
