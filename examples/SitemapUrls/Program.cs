/*
 * Parses the sitemap XML file named in the first argument, then prints every page URL and then
 * every sub-sitemap URL, resolving relative entries against the site address in the second
 * argument.
 */
using System;
using System.IO;
using ZalnoLia;

namespace SitemapUrls
{
    public static class Program
    {
        /// <summary>
        ///   打印站点地图里的所有网址和子地图：SitemapUrls.exe 文件 站点网址
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static int Main(string[] args)
        {
            if (!XmlTool.TryParse(File.ReadAllText(args[0]), out var ele, out var message))
            {
                // Parse failure prints the parser's message and exits with code 1, before the site
                // address is even read.
                Console.WriteLine(message);
                return 1;
            }

            var srcurl = new Uri(args[1]);
            foreach (var url in SiteMapTool.GetAllUrl(null, srcurl, ele)) Console.WriteLine(url);
            foreach (var map in SiteMapTool.GetAllSiteMap(null, srcurl, ele)) Console.WriteLine(map);
            return 0;
        }
    }
}
