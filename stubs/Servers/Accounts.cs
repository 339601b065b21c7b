// Stand-in for the game server's account store: each account (by the uid the SDK signed in) in a file of its own under
// the data folder (Account-<uid>.xml, each field of Account as DataContractSerializer writes it), read when the uid logs
// in and written when it changes, so a restart with the same folder goes on with it. A uid it doesn't hold gets a new
// account (the forced tutorial at step 0, the drone guide not seen, level 1, the first loadout); the room and the raid
// team last a session.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Servers
{
	public static class Accounts
	{
		const int GuideStep = 7;
		const int UavGuideStep = 9;
		static readonly string[] SessionOnly = { "RoomId", "RaidTeam", "RaidReady", "RaidTeamLevel", "RaidFighting", "RaidRecruited", "RaidChestPrices" };

		static string PathOf(string folder, string uid)
		{
			return Path.Combine(folder, "Account-" + uid + ".xml");
		}

		public static Account Load(string folder, string uid)
		{
			Account account = new Account();
			account.Uid = uid;
			string path = PathOf(folder, uid);
			if (!File.Exists(path))
			{
				if (uid == TestAccount.Uid)
					return account;
				int id;
				account.UserId = int.TryParse(uid, out id) ? id : TestAccount.UserId;
				account.Name = "Player" + uid;
				account.ServerValues[GuideStep] = 0;
				account.ServerValues[UavGuideStep] = 0;
				account.Level = 1;
				return account;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			foreach (XmlElement e in doc.DocumentElement.ChildNodes)
			{
				FieldInfo field = typeof(Account).GetField(e.Name, BindingFlags.Instance | BindingFlags.Public);
				if (field == null)
					continue;
				using (XmlReader reader = new XmlNodeReader(e.FirstChild))
					field.SetValue(account, new DataContractSerializer(field.FieldType).ReadObject(reader));
			}
			return account;
		}

		// The account as its file holds it.
		public static string Text(Account account)
		{
			StringBuilder text = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement("Account");
				foreach (FieldInfo field in typeof(Account).GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (Array.IndexOf(SessionOnly, field.Name) >= 0)
						continue;
					writer.WriteStartElement(field.Name);
					new DataContractSerializer(field.FieldType).WriteObject(writer, field.GetValue(account));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		public static void Save(string folder, Account account, string text)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(PathOf(folder, account.Uid), text);
		}
	}
}
