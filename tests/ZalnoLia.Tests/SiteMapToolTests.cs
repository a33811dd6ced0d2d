using System;
using System.Security;
using Xunit;

namespace ZalnoLia.Tests
{
    public class SiteMapToolTests
    {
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
            Assert.Equal(new[] { "https://example.com/a", "https://example.com/blog/b?x=1" }, SiteMapTool.GetAllUrl(null, Site, ele));
        }

        [Fact]
        public void GetAllSiteMapListsSitemaps()
        {
            var ele = Parse("<sitemapindex><sitemap><loc>/s1.xml</loc></sitemap><sitemap><loc>part/s2.xml</loc></sitemap></sitemapindex>");
            Assert.Equal(new[] { "https://example.com/s1.xml", "https://example.com/blog/part/s2.xml" }, SiteMapTool.GetAllSiteMap(null, Site, ele));
        }
    }
}
