/*
 * Static helpers for text width, number and date parsing, full-width to half-width conversion, and
 * paths. GetStringLength and CutByteString share one width rule: any char above 0xff counts as
 * two. Most parsing methods first pass input through ToDBC, so full-width digits parse like ASCII
 * ones. They also return the caller's default instead of throwing. MapPath resolves relative paths
 * against the program folder.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Dalreria.Common
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 字符串的字节长度 (汉字按2计)
        /// </summary>
        public static int GetStringLength(string str)
        {
            if (string.IsNullOrEmpty(str))
                return 0;
            int len = 0;
            foreach (char c in str)
                len += c > 0xff ? 2 : 1;
            return len;
        }

        /// <summary>
        /// 按字节长度截取字符串 (汉字按2计)
        /// </summary>
        public static string CutByteString(string str, int length)
        {
            return CutByteString(str, 0, length);
        }

        /// <summary>
        /// 从字节位置startIndex起按字节长度截取字符串
        /// </summary>
        public static string CutByteString(string str, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            foreach (char c in str)
            {
                int w = c > 0xff ? 2 : 1;
                if (pos >= startIndex)
                {
                    // Stops at the first char that would pass the limit. For example, "ab中文" with
                    // start 0 and length 3 gives "ab", since 中 would reach 4. A wide char
                    // beginning one byte before startIndex is skipped entirely.
                    if (pos + w - startIndex > length)
                        break;
                    sb.Append(c);
                }
                pos += w;
            }
            return sb.ToString();
        }

        public static bool StrIsNullOrEmpty(string str)
        {
            return str == null || str.Trim() == string.Empty;
        }

        public static int StrToInt(object expression, int defValue)
        {
            return expression == null ? defValue : StrToInt(expression.ToString(), defValue);
        }

        public static int StrToInt(string str, int defValue)
        {
            decimal d;
            // Parses as decimal so "12.7" is accepted; the cast truncates toward zero, giving 12,
            // and -3.9 gives -3. Values outside the int range return the default.
            if (string.IsNullOrEmpty(str) || !decimal.TryParse(ToDBC(str).Trim(), out d) || d > int.MaxValue || d < int.MinValue)
                return defValue;
            return (int)d;
        }

        public static decimal StrToDecimal(object expression, decimal defValue)
        {
            return expression == null ? defValue : StrToDecimal(expression.ToString(), defValue);
        }

        /// <summary>
        /// 转为货币数值, 可带￥与千分位
        /// </summary>
        public static decimal StrToDecimal(string str, decimal defValue)
        {
            decimal d;
            if (string.IsNullOrEmpty(str))
                return defValue;
            // Full-width chars are normalised first, so a full-width comma becomes ","; both yen
            // signs are then removed. "￥1,234.50" gives 1234.50.
            str = ToDBC(str).Replace("￥", "").Replace("¥", "").Replace(",", "").Trim();
            return decimal.TryParse(str, out d) ? d : defValue;
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        public static string ToDBC(string input)
        {
            if (input == null)
                return null;
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is the full-width space, mapped to 32. Chars 65281 to 65374 shift down by
                // 65248 to ASCII 33 to 126; for example, full-width "１" becomes "1".
                if (c[i] == 12288)
                    c[i] = (char)32;
                else if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 是否含有全角字符
        /// </summary>
        public static bool isSBC(string input)
        {
            // True when ToDBC changes anything, meaning the input holds a full-width space or a
            // char in that shifted range.
            return input != null && input != ToDBC(input);
        }

        /// <summary>
        /// 是否全为数字 (可为全角)
        /// </summary>
        public static bool isNumber(string input)
        {
            return !string.IsNullOrEmpty(input) && Regex.IsMatch(ToDBC(input), @"^[0-9]+$");
        }

        /// <summary>
        /// 全角数字转为半角数字
        /// </summary>
        public static string SBCCaseToNumberic(string input)
        {
            return ToDBC(input);
        }

        public static bool IsDouble(object expression)
        {
            double d;
            return expression != null && double.TryParse(ToDBC(expression.ToString()).Trim(), out d);
        }

        /// <summary>
        /// 是否为非负数
        /// </summary>
        public static bool IsDoublePlus(string str)
        {
            // Parses only after IsDouble confirms it will succeed, then requires the value to be
            // zero or more.
            return IsDouble(str) && double.Parse(ToDBC(str).Trim()) >= 0;
        }

        /// <summary>
        /// 是否为非负整数
        /// </summary>
        public static bool IsIntegerPlus(string str)
        {
            // Does not call ToDBC, so full-width digits fail here, unlike isNumber.
            return str != null && Regex.IsMatch(str.Trim(), @"^[0-9]+$");
        }

        /// <summary>
        /// 在程序目录下建立目录
        /// </summary>
        public static bool CreateDir(string name)
        {
            Directory.CreateDirectory(MapPath(name));
            return true;
        }

        /// <summary>
        /// 程序目录下的相对路径或Windows路径转为本机路径
        /// </summary>
        public static string MapPath(string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            // Backslashes become the platform separator before the rooted check, so a relative
            // "a\b.xls" resolves under the program folder.
            return Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        public static string GetDate()
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 转为 yyyy-MM-dd, 不是日期时返回replacestr
        /// </summary>
        public static string GetDate(string datetimestr, string replacestr)
        {
            DateTime dt;
            // Parses with the current culture; null, empty or unparseable text returns replacestr
            // unchanged.
            if (string.IsNullOrEmpty(datetimestr) || !DateTime.TryParse(datetimestr, out dt))
                return replacestr;
            return dt.ToString("yyyy-MM-dd");
        }
    }
}
