/*
 * URL helpers: reverse DNS for an IP string, resolving relative links, URL-encoding with %20 for
 * spaces, and naming a resource from its path. The equality comparers treat a URL as the same
 * whether it uses http or https, because they compare only the text from the "//" after the scheme
 * onward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;

namespace ZalnoLia
{
    public static class HttpTool
    {
        public static string GetHostNameFromIp(this string ipstr)
        {
            var address = IPAddress.Parse(ipstr);
            // IPAddress.Parse throws on text that is not an IP address; the host name comes from a
            // reverse DNS lookup.
            var entry = Dns.GetHostEntry(address);
            return entry.HostName;
        }

        public static Uri TryGetAbsoluteUrl(this string url, Uri srcurl)
        {
            try
            {
                // An absolute url ignores srcurl; any failure to build the Uri yields null instead
                // of an exception.
                return new Uri(srcurl, url);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        ///     格式化字符串，让其支持http的get字段串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UrlEncode(this string str)
        {
            // HttpUtility.UrlEncode writes a space as "+" and a literal plus as "%2b": "a b+c"
            // becomes "a+b%2bc", then "a%20b%2bc", then "a%20b+c".
            return HttpUtility.UrlEncode(str).Replace("+", "%20").Replace("%2b", "+");
        }

        public static string GetSafeUrlName(this Uri uri)
        {
            var lastseg = uri.Segments
                .Where(x => !string.IsNullOrWhiteSpace(x.Trim('/'))).LastOrDefault();
            if (lastseg != null) return lastseg.Trim('/');

            return uri.Host;
        }

        public static string GetAbsoluteUrlWithOutHttp(this string url)
        {
            return url.Substring(url.IndexOf("://") + 1);
        }

        public class StringUrlEquasComp : IEqualityComparer<string>
        {
            public bool Equals(string x, string y)
            {
                return
                    (x ?? "").GetAbsoluteUrlWithOutHttp() == (y ?? "").GetAbsoluteUrlWithOutHttp();
            }

            public int GetHashCode(string obj)
            {
                return obj.GetAbsoluteUrlWithOutHttp().GetHashCode();
            }
        }

        public class DicStringUrlEquasComp : IEqualityComparer<KeyValuePair<Uri, string>>
        {
            public bool Equals(KeyValuePair<Uri, string> x, KeyValuePair<Uri, string> y)
            {
                return x.Key.AbsoluteUri.GetAbsoluteUrlWithOutHttp() == y.Key.AbsoluteUri.GetAbsoluteUrlWithOutHttp();
            }

            public int GetHashCode(KeyValuePair<Uri, string> obj)
            {
                return obj.Key.AbsoluteUri.GetAbsoluteUrlWithOutHttp().GetHashCode();
            }
        }

        public class UriEquasComp : IEqualityComparer<Uri>
        {
            public bool Equals(Uri x, Uri y)
            {
                return
                    (x?.AbsoluteUri ?? "").GetAbsoluteUrlWithOutHttp() == (y?.AbsoluteUri ?? "").GetAbsoluteUrlWithOutHttp();
            }

            public int GetHashCode(Uri obj)
            {
                return obj.AbsoluteUri.GetAbsoluteUrlWithOutHttp().GetHashCode();
            }
        }
    }
}
