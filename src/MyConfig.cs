/*
 * Reads and writes single values in a line-based INI file at ConfigFilePath, and every write
 * rewrites the whole file. KeyOf gives both methods the trimmed key part of a line. While the path
 * is still empty, a write does nothing and a read returns an empty string, because File.Exists is
 * false for it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FreeAT
{
    /// <summary>
    /// 配置文件(INI格式: [section] key=value)的读写
    /// </summary>
    public static class MyConfig
    {
        public static string ConfigFilePath { get; set; } = string.Empty;

        /// <summary>
        /// 写入一个键值, 其它键保持不变; 配置文件尚未加载时(启动时更新后关闭窗口)不写
        /// </summary>
        public static void ContentWrite(string section, string key, string value)
        {
            if (ConfigFilePath == string.Empty)
            {
                return;
            }
            List<string> lines = File.Exists(ConfigFilePath) ? new List<string>(File.ReadAllLines(ConfigFilePath, Encoding.UTF8)) : new List<string>();
            // A section header matches only after trimming and only exactly, including case.
            int sectionLine = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (sectionLine < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int i = sectionLine + 1;
                // The scan stops at the next header, at the key, or at the end, so i ends on the
                // key's line or just before the next section. For example, with lines [A], a=1,
                // [B], writing key b in section A inserts b= before [B].
                while (i < lines.Count && !lines[i].Trim().StartsWith("[") && KeyOf(lines[i]) != key)
                {
                    i++;
                }
                if (i < lines.Count && KeyOf(lines[i]) == key)
                {
                    lines[i] = key + "=" + value;
                }
                else
                {
                    lines.Insert(i, key + "=" + value);
                }
            }
            File.WriteAllLines(ConfigFilePath, lines.ToArray(), Encoding.UTF8);
        }

        /// <summary>
        /// 读取一个键值, 键或文件不存在时返回空字符串
        /// </summary>
        public static string ContentReader(string section, string key)
        {
            if (!File.Exists(ConfigFilePath))
            {
                return string.Empty;
            }
            bool inSection = false;
            foreach (string line in File.ReadAllLines(ConfigFilePath, Encoding.UTF8))
            {
                if (line.Trim().StartsWith("["))
                {
                    inSection = line.Trim() == "[" + section + "]";
                }
                else if (inSection && KeyOf(line) == key)
                {
                    // The value is everything after the first '=' and is not trimmed, so "k = v"
                    // gives " v"; the first matching line wins.
                    return line.Substring(line.IndexOf('=') + 1);
                }
            }
            return string.Empty;
        }

        static string KeyOf(string line)
        {
            int index = line.IndexOf('=');
            // A line without '=' gives null, which never equals a non-null key.
            return index < 0 ? null : line.Substring(0, index).Trim();
        }
    }
}
