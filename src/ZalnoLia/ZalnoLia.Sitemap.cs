/*
 * Pulls page and sub-sitemap addresses out of sitemap text, either line by line as single XML
 * elements or by walking a parsed SecurityElement tree. Each address found is resolved against the
 * sitemap's own Uri.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace ZalnoLia
{
    public class SiteMapTool : XmlTool
    {
        /// <summary>
        /// Each line must hold one complete element. Lines that fail to parse or resolve are
        /// skipped silently, and the method returns true in every case.
        /// </summary>
        public static bool TryGetUrls(Uri srcurl, string strs, out string[] urls)
        {
            var olst = new List<string>();
            var lsrs = strs.Replace("\r", string.Empty).Split('\n');
            foreach (var lstr in lsrs)
            {
                try
                {
                    Uri luri;
                    var path = SecurityElement.FromString(lstr)?.Text;
                    if (path == null) continue;
                    if (path.Contains(srcurl.Host))
                        luri = new Uri(path.StartsWith("http") ? path : "https://" + path);
                    else
                        luri = new Uri(srcurl, path);

                    olst.Add(luri.AbsoluteUri);
                }
                catch (Exception)
                {

                }
            }

            urls = olst.ToArray();
            return true;
        }

        public static List<string> GetAllUrl(List<string> array, Uri srcurl, SecurityElement ele)
        {
            array = array ?? new List<string>();
            if (ele.Children == null) return array;
            foreach (SecurityElement e in ele.Children)
            {
                // Collects the loc children of every url element at any depth. Links that cannot
                // be resolved are dropped. The same list is passed through the recursion and
                // returned.
                if (e.Tag.ToLower().Equals("url"))
                    array.AddRange(GetElements(e, "loc").Select(x => x.Text.TryGetAbsoluteUrl(srcurl)?.AbsoluteUri ?? string.Empty).Where(x => x != string.Empty));
                array = GetAllUrl(array, srcurl, e);
            }

            return array;
        }

        /// <summary>
        /// 获取出所有的地图
        /// </summary>
        /// <param name="array"></param>
        /// <param name="srcurl"></param>
        /// <param name="ele"></param>
        /// <returns></returns>
        public static List<string> GetAllSiteMap(List<string> array, Uri srcurl, SecurityElement ele)
        {
            array = array ?? new List<string>();
            if (ele.Children == null) return array;

            foreach (SecurityElement e in ele.Children)
            {
                // Same walk as GetAllUrl, but for sitemap elements, which gives the addresses of
                // nested sitemaps.
                if (e.Tag.ToLower().Equals("sitemap"))
                    array.AddRange(GetElements(e, "loc").Select(x => x.Text.TryGetAbsoluteUrl(srcurl)?.AbsoluteUri ?? string.Empty).Where(x => x != string.Empty));
                array = GetAllSiteMap(array, srcurl, e);
            }

            return array;
        }
    }
}
