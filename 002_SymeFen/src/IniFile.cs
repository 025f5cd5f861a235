/*
 * Reads and writes single values in an INI-style text file, matching section and key names without
 * regard to case or surrounding spaces. Every call reads the whole file again and nothing is
 * cached, so edits by other writers show up on the next call. Write rewrites the complete file and
 * creates its folder if needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// INI 配置文件读写：[节] 下的 键=值，文件以 UTF-8 存储。
/// </summary>
public class IniFile
{
    private string fileName;

    public IniFile(string fileName)
    {
        this.fileName = fileName;
    }

    public string GetFileName()
    {
        return fileName;
    }

    /// <summary>
    /// 读取一个值，节或键不存在时返回默认值
    /// </summary>
    public string Read(string section, string key, string defaultValue)
    {
        return IniFile.ReadString(fileName, section, key, defaultValue);
    }

    /// <summary>
    /// 写入一个值，节或键不存在时新建
    /// </summary>
    public void Write(string section, string key, string value)
    {
        List<string> lines = File.Exists(fileName) ? new List<string>(File.ReadAllLines(fileName, Encoding.UTF8)) : new List<string>();
        string line = key + "=" + value;
        int sectionIndex = lines.FindIndex(l => IsSection(l, section));
        if (sectionIndex == -1)
        {
            lines.Add("[" + section + "]");
            lines.Add(line);
        }
        else
        {
            int index = sectionIndex + 1;
            // Scans the section body until it meets the next header or the key. Stopping at the
            // header makes a new key go at the bottom of its own section: writing b under [A]
            // holding a=1, followed by [B], inserts b=... just before [B].
            while (index < lines.Count && !lines[index].TrimStart().StartsWith("[") && !IsKey(lines[index], key))
            {
                index++;
            }
            if (index < lines.Count && IsKey(lines[index], key))
            {
                lines[index] = line;
            }
            else
            {
                lines.Insert(index, line);
            }
        }
        // GetFullPath resolves a bare file name against the current directory, so GetDirectoryName
        // gets a real folder to check.
        string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        // UTF8Encoding(false) writes the file without a byte order mark.
        File.WriteAllLines(fileName, lines.ToArray(), new UTF8Encoding(false));
    }

    public static string ReadString(string fileName, string section, string key, string defaultValue)
    {
        if (!File.Exists(fileName))
        {
            return defaultValue;
        }
        bool inSection = false;
        foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
        {
            if (line.TrimStart().StartsWith("["))
            {
                // Every header line resets the flag, so the first matching key under any header of
                // that name is returned, even when the section appears more than once.
                inSection = IsSection(line, section);
            }
            else if (inSection && IsKey(line, key))
            {
                // Everything after the first '=' is the value, so a value may itself contain '='.
                // Example: a=b=c gives b=c.
                return line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }
        return defaultValue;
    }

    private static bool IsSection(string line, string section)
    {
        return string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsKey(string line, string key)
    {
        int index = line.IndexOf('=');
        // index > 0 rejects lines without '=' and lines whose key part is empty.
        return index > 0 && string.Equals(line.Substring(0, index).Trim(), key, StringComparison.OrdinalIgnoreCase);
    }
}
