// Stand-in for the game server's copy of the game's tables: the rows of Resources/data/<table>.xml (ROWDATA, the first
// ROW its header), each a map of column to value, as the client's own tables hold them.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Servers
{
	public static class Tables
	{
		public static List<Dictionary<string, string>> Rows(string table)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(UnityEngine.Resources.RootPath, "data/" + table + ".xml"));
			List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
			XmlNodeList nodes = doc.DocumentElement.SelectNodes("ROW");
			for (int i = 1; i < nodes.Count; i++)
			{
				Dictionary<string, string> row = new Dictionary<string, string>();
				foreach (XmlNode cell in nodes[i].ChildNodes)
					row[cell.Name] = cell.InnerText;
				rows.Add(row);
			}
			return rows;
		}

		// The row whose column holds the value; null where none does.
		public static Dictionary<string, string> Row(string table, string column, int value)
		{
			return Rows(table).Find(r => r.ContainsKey(column) && r[column] == value.ToString());
		}

		public static int Int(Dictionary<string, string> row, string column)
		{
			int value;
			return row.ContainsKey(column) && int.TryParse(row[column], out value) ? value : 0;
		}
	}
}
