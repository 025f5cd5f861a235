/*
 * Base class of the options. The constructor names the settings section after the runtime type and
 * calls the virtual InitData to set defaults. Load and Save then copy each public, read-write,
 * non-indexed instance property (SectionName and MediaInfo excepted) to or from that section
 * through AppSettings, converting with ToText and FromText. Subclasses override Build to return an
 * ffmpeg filter fragment, which stays empty when the option does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SymeFen
{
    /// <summary>
    /// 选项基类：公共可读写属性保存在配置文件中以 SectionName 命名的节
    /// </summary>
    public class OptionBase
    {
        public const string DefaultFontName = "WenQuanYi Micro Hei";

        private bool enabled;

        public OptionBase()
        {
            // InitData is virtual and runs here, before any subclass constructor body, so subclass
            // defaults must not rely on state set in those bodies.
            SectionName = GetType().Name;
            InitData();
        }

        /// <summary>
        /// 配置文件中的节名
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// 当前处理的媒体文件
        /// </summary>
        public MediaFile MediaInfo { get; set; }

        /// <summary>
        /// Being public and read-write, Enabled is itself saved and loaded with the other settings.
        /// </summary>
        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// 没有可做的处理
        /// </summary>
        public virtual bool IsEmpty
        {
            get { return !Enabled; }
        }

        /// <summary>
        /// 初始化选项（默认值）
        /// </summary>
        public virtual void InitData()
        {
            Enabled = false;
        }

        /// <summary>
        /// 从配置文件载入选项
        /// </summary>
        public virtual void Load()
        {
            foreach (PropertyInfo property in GetSettingProperties())
            {
                string text = AppSettings.ReadValue(SectionName, property.Name);
                // A missing key keeps the InitData default. An empty string is not missing:
                // FromText turns it into the type's default value or null.
                if (text == null)
                {
                    continue;
                }
                try
                {
                    // A value that fails to convert is swallowed, so one bad entry does not stop
                    // the remaining properties from loading.
                    property.SetValue(this, FromText(text, property.PropertyType), null);
                }
                catch
                {
                    // 无法识别的值保留默认值
                }
            }
        }

        /// <summary>
        /// 保存选项到配置文件
        /// </summary>
        public void Save()
        {
            foreach (PropertyInfo property in GetSettingProperties())
            {
                AppSettings.WriteValue(SectionName, property.Name, ToText(property.GetValue(this, null), property.PropertyType));
            }
        }

        /// <summary>
        /// 生成 ffmpeg 参数
        /// </summary>
        public virtual string Build(object data = null, bool preview = false)
        {
            return string.Empty;
        }

        /// <summary>
        /// 颜色名转为 ASS 字幕颜色 &amp;HAABBGGRR（AA 为透明度，00 不透明）
        /// </summary>
        protected string ColorToHGBR(string color, double alpha)
        {
            Color c = Color.FromName(color);
            // Alpha is clamped to 0..1 and inverted, because ASS counts transparency: alpha 1
            // gives 00 (opaque) and alpha 0.5 gives Round(127.5) = 128, or 80 in hex.
            int a = (int)Math.Round((1 - Math.Max(0, Math.Min(1, alpha))) * 255);
            // Channels are written in blue, green, red order. For example, Red at alpha 1 gives
            // &H000000FF.
            return string.Format("&H{0:X2}{1:X2}{2:X2}{3:X2}", a, c.B, c.G, c.R);
        }

        private PropertyInfo[] GetSettingProperties()
        {
            return Array.FindAll(GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance),
                p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name != "SectionName" && p.Name != "MediaInfo");
        }

        private static string ToText(object value, Type type)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (type == typeof(string))
            {
                // 换行与反斜杠转义，使一个值占一行
                return ((string)value).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
            }
            // A Range is stored as "start,end" in invariant culture, so Range(24, 30) becomes
            // "24,30".
            if (type == typeof(Range))
            {
                Range range = (Range)value;
                return string.Format(CultureInfo.InvariantCulture, "{0},{1}", range.Start, range.End);
            }
            // All other types go through their TypeConverter in invariant form, so numbers always
            // use a dot.
            return TypeDescriptor.GetConverter(type).ConvertToInvariantString(value);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(string))
            {
                // Reverses ToText. Only a backslash followed by a backslash, r or n is unescaped;
                // any other backslash stays as it is.
                return Regex.Replace(text, @"\\([\\rn])", m => m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value == "n" ? "\n" : "\\");
            }
            if (type == typeof(Range))
            {
                string[] parts = text.Split(',');
                // Only the first and last comma parts are used, so "5" gives Range(5, 5). An
                // unparsable part becomes 0.
                return new Range(NumberParser.ParseDouble(parts[0], 0), NumberParser.ParseDouble(parts[parts.Length - 1], 0));
            }
            if (text.Length == 0)
            {
                // This is reached only by types other than string and Range. Empty text gives 0,
                // false or the zero enum value for value types, and null otherwise.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
