/*
 * Tests the sitemap readers: GetAllUrl and GetAllSiteMap walk parsed XML for url and sitemap
 * entries, and TryGetUrls scans raw text line by line.
 */
using System;
using System.Security;
using Xunit;

namespace ZalnoLia.Tests
{
    public class SiteMapToolTests
    {
        /// <summary>
        /// The trailing slash matters, because it makes relative locs resolve under /blog/.
        /// </summary>
        private static readonly Uri Site = new Uri("https://example.com/blog/");

        private static SecurityElement Parse(string xml)
        {
            Assert.True(XmlTool.TryParse(xml, out var ele, out _));
            return ele;
        }

        [Fact]
        public void GetAllUrlListsPageUrls()
        {
            var ele = Parse("<urlset><url><loc>https://example.com/a</loc></url><url><loc>b?x=1</loc></url><sitemap><loc>s.xml</loc></sitemap></urlset>");
            // The sitemap entry is left out, and "b?x=1" resolves to /blog/b?x=1.
            Assert.Equal(new[] { "https://example.com/a", "https://example.com/blog/b?x=1" }, SiteMapTool.GetAllUrl(null, Site, ele));
        }

        [Fact]
        public void GetAllSiteMapListsSitemaps()
        {
            var ele = Parse("<sitemapindex><sitemap><loc>/s1.xml</loc></sitemap><sitemap><loc>part/s2.xml</loc></sitemap></sitemapindex>");
            // A root-relative loc drops /blog, while a plain relative one stays under it.
            Assert.Equal(new[] { "https://example.com/s1.xml", "https://example.com/blog/part/s2.xml" }, SiteMapTool.GetAllSiteMap(null, Site, ele));
        }

        [Fact]
        public void TryGetUrlsReadsLocLinesAndSkipsTheRest()
        {
            var text = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">\n"
                + "<url>\n<loc>https://example.com/a</loc>\n</url>\n<url>\n<loc>/b</loc>\n</url>\n<url>\n<loc>example.com/f</loc>\n</url>\n</urlset>\n";
            // The same text is checked with both LF and CRLF line ends.
            foreach (var txt in new[] { text, text.Replace("\n", "\r\n") })
            {
                Assert.True(SiteMapTool.TryGetUrls(Site, txt, out var urls));
                // The declaration and tag-only lines give nothing. "/b" resolves to the site root,
                // and the scheme-less "example.com/f" is read as host plus path.
                Assert.Equal(new[] { "https://example.com/a", "https://example.com/b", "https://example.com/f" }, urls);
            }
        }
    }
}
