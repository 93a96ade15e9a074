using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace Speach
{
	// 读写 ini 文件 ([节] 与 键=值 行)，UTF-8。
	public static class IniFileHelper
	{
		// Gives the key's value in [section], or "" when the file, the section or the key is missing.
		public static string GetValue(string section, string key, string path)
		{
			if (File.Exists(path) == false)
				return "";
			List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.UTF8));
			int end;
			int i = Find(lines, section, key, out end);
			return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
		}

		// Replaces the key's value in place, or adds the key (and its section); every other line stays.
		public static void SetValue(string section, string key, string value, string path)
		{
			List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.UTF8));
			int end;
			int i = Find(lines, section, key, out end);
			if (i >= 0)
				lines[i] = key + "=" + value;
			else if (end >= 0)
				lines.Insert(end, key + "=" + value);
			else
			{
				lines.Add("[" + section + "]");
				lines.Add(key + "=" + value);
			}
			File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
		}

		// The key's line in [section], or -1. end is the line after the section's last non-blank
		// line, or -1 when the section is missing.
		private static int Find(List<string> lines, string section, string key, out int end)
		{
			end = -1;
			bool inSection = false;
			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					if (inSection)
						return -1;
					inSection = line.Substring(1, line.Length - 2).Trim() == section;
					if (inSection)
						end = i + 1;
				}
				else if (inSection && line.Length > 0)
				{
					end = i + 1;
					int eq = line.IndexOf('=');
					if (eq > 0 && line.Substring(0, eq).Trim() == key)
						return i;
				}
			}
			return -1;
		}
	}
}
