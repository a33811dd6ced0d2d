/*
 * String and character helpers: random alphanumeric text, splitting keywords on a fixed set of
 * separators and then at changes of letter case, readable labels for member levels, offline time
 * and file sizes, and ASCII-only letter and digit tests. SplitCaseWord uses IndexOfChar to find
 * each case change, and IsAllNum uses the IsNumber extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalnoLia
{
    /// <summary>
    /// MailRegexMark needs at least two word characters before "@", a 2–3 letter suffix and an
    /// optional 0–2 letter second suffix. CommonBrokenSymbols, which includes the space, is the
    /// separator set used by both split methods.
    /// </summary>
    public static class StringTool
    {
        /// <summary>
        ///   邮箱正则表达式
        /// </summary>
        public static readonly string MailRegexMark = @"^\w(\w+)@(\w+)\.([A-Za-z]{2,3})(\.?)([A-Za-z]{0,2})$";

        /// <summary>
        /// 常见的  分割字符
        /// </summary>
        public static readonly string CommonBrokenSymbols = " ,.'‘“\"，。；;、/\\?？、~~!@&#$*++--_—|";

        /// <summary>
        /// 随机 n位字符串
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string GetRandString(int len)
        {
            // Each call seeds a new Random from a Guid hash, so separate calls are unlikely to
            // share a seed.
            var rd = new Random(Guid.NewGuid().GetHashCode());
            var rds = new char[len];
            for (var x = 0; x < len; x++) rds[x] = (char)NextRandChar(rd);
            return new string(rds);
        }

        /// <summary>
        ///   返回随机bit
        /// </summary>
        /// <param name="rd"></param>
        /// <returns></returns>
        public static int NextRandChar(this Random rd)
        {
            rd = rd ?? new Random(Guid.NewGuid().GetHashCode());
            // Picks digit, lower case or upper case with equal odds, then a code in that range.
            // Next's upper bound is exclusive, so 48–57 is '0'–'9', 97–122 is 'a'–'z' and 65–90 is
            // 'A'–'Z'.
            switch (rd.Next(0, 3))
            {
                case 0: return rd.Next(48, 58);    //数字
                case 1: return rd.Next(97, 123);    //小写
                default: return rd.Next(65, 91);    //大写
            }
        }

        /// <summary>
        /// 分割关键词
        /// </summary>
        /// <param name="kw"></param>
        /// <returns></returns>
        public static string[] SplitKeyword(this string kw)
        {
            return kw?.Split(CommonBrokenSymbols.ToArray(), StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();
        }

        /// <summary>
        /// 进行分割，会按大小写切分词语，例如"ABongC"，会返回 "AB","ong","C"
        /// </summary>
        /// <param name="kw"></param>
        /// <param name="take">-1表示全取，正值表示多少个</param>
        /// <returns></returns>
        public static string[] SplitCaseWord(this string kw, int take = -1)
        {
            var lsts = string.IsNullOrWhiteSpace(kw) ? Array.Empty<string>() : kw.Split(CommonBrokenSymbols.ToArray(), StringSplitOptions.RemoveEmptyEntries);
            var lsto = new List<string>();
            foreach (var sig in lsts) sig.SplitCaseWord(lsto);
            // A negative take means all pieces; take is applied only after every word has been
            // split.
            take = take < 0 ? lsto.Count : take;
            return lsto.Take(take).ToArray();
        }

        /// <summary>
        /// 进行大小写分割
        /// </summary>
        /// <param name="wd"></param>
        /// <param name="lst"></param>
        public static void SplitCaseWord(this string wd, List<string> lst)
        {
            if (wd.Length < 1) return;
            // Any character below 'a' counts as upper case here, digits and symbols included.
            var isUp = wd[0] < 'a';

            var st = 0;
            while (true)
            {
                // Finds the next index where the case class flips. For "ABongC": 'o' at index 2
                // gives "AB", then 'C' at index 5 gives "ong", then no flip remains and "C" is
                // added.
                var ind = wd.IndexOfChar(c => isUp ^ c < 'a', st);
                if (ind < 0)
                {
                    lst.Add(wd.Substring(st));
                    return;
                }

                lst.Add(wd.Substring(st, ind - st));

                st = ind;
                isUp = wd[st] < 'a';

                if (ind == 0) return;
            }
        }

        /// <summary>
        ///   通过数字获取等级字符串
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static string GetLevelStr(this int level)
        {
            // Below 20 gives 普通会员 V1–V20 (0 gives V1), 20–39 Vip V1–V20, 40–79 高级Vip V1–V40, 80–89
            // 普通管理 V1–V10, 90–99 高级管理 V1–V10, and 100 or more 站长; 45 gives 高级Vip会员V6.
            return level < 100 ? level < 90 ? level < 80 ? level < 40 ? level < 20 ? "普通会员V" + (level + 1) :

                "Vip会员V" + (level - 19) : "高级Vip会员V" + (level - 39) : "普通管理V" + (level - 79) : "高级管理V" + (level - 89) : "站长";
        }

        /// <summary>
        ///   获取离线状态
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string GetOffStr(this DateTime? dt)
        {
            if (!dt.HasValue) return "未知";
            var dif = DateTime.Now - dt.Value;
            // Under 30 minutes reads as online and under an hour as just offline. After that come
            // whole hours, days, 30-day months and 365-day years, so 50 days gives 离线1个月. A future
            // time gives a negative gap and reads as online.
            return dif.TotalMinutes < 30
                ? "在线"
                : dif.TotalHours < 1
                    ? "刚刚离线"
                    : dif.TotalHours < 24
                        ? "离线" + dif.Hours + "个小时"
                        : dif.TotalDays < 30
                            ? "离线" + dif.Days + "天"
                            : dif.TotalDays < 365 ? "离线" + (int)(dif.TotalDays / 30) + "个月" : "离线" + (int)(dif.TotalDays / 365) + "年";
        }

        /// <summary>
        ///  将sz规范化，添加kB，MB，GB
        /// </summary>
        /// <param name="sz"></param>
        /// <returns></returns>
        public static string GetFileSizeStr(this long? sz)
        {
            if (!sz.HasValue || sz < 0) return "未知";
            // Uses steps of 1000, not 1024, with up to two decimals: 1536 gives "1.54KB" and
            // 1536000 gives "1.54MB". Null or negative gives 未知.
            return sz.Value < 1000 ? sz.Value + "B" :
                sz.Value < 1000000 ? (sz / 1000f)?.ToString("0.##") + "KB" :
                sz.Value < 1000000000 ? (sz / 1000000f)?.ToString("0.##") + "MB" : (sz / 1000000000f)?.ToString("0.##") + "GB";
        }

        /// <summary>
        ///  将array组合成一个字符串
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string GetString(this IEnumerable<string> array)
        {
            return string.Join("", array);
        }

        /// <summary>
        /// 字符串里是否有其他非法字符
        /// </summary>
        /// <param name="str"></param>
        /// <param name="regEx"></param>
        /// <returns></returns>
        public static bool HaveOtherChar(this string str, string regEx = ":*?<>|\"'")
        {
            // True when any character of regEx occurs in str; regEx is a plain list of characters,
            // not a regular expression.
            return str.IndexOfAny(regEx.ToCharArray()) >= 0;
        }

        /// <summary>
        /// 返回索引值（没有值就是-1)
        /// </summary>
        /// <param name="str"></param>
        /// <param name="func"></param>
        /// <param name="st"></param>
        /// <returns></returns>
        public static int IndexOfChar(this string str, Func<char, bool> func, int st = 0)
        {
            // Starts at st; if st is at or beyond the length, it returns -1 without calling func.
            for (var x = st; x < str.Length; x++)
            {
                if (func(str[x])) return x;
            }

            return -1;
        }

        /// <summary>
        ///   字符串是否全是数字
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsAllNum(this string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            // Only ASCII '0'–'9' count, through the char extension below; null or empty gives
            // false.
            return s.All(c => c.IsNumber());
        }

        /// <summary>
        ///   字符串是否为大小字母或者数字组成
        /// </summary>
        /// <param name="c"></param>
        /// <param name="oc"></param>
        /// <returns></returns>
        public static bool IsCharOrNumberAnd(this char c, char[] oc)
        {
            // Letters and digits are ASCII only; oc adds further allowed characters.
            return (c <= 'z' && c >= 'a') || (c <= 'Z' && c >= 'A') || (c <= '9' && c >= '0') || oc.Contains(c);
        }

        /// <summary>
        ///   判断是否是字符或者数字
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsCharOrNumber(this char c)
        {
            return (c <= 'z' && c >= 'a') || (c <= 'Z' && c >= 'A') || (c <= '9' && c >= '0');
        }

        /// <summary>
        /// 是否是大小写字母
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsAZChar(this char c)
        {
            return (c <= 'z' && c >= 'a') || (c <= 'Z' && c >= 'A');
        }

        /// <summary>
        ///   判断是否是数字
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsNumber(this char c)
        {
            return c <= '9' && c >= '0';
        }
    }
}
