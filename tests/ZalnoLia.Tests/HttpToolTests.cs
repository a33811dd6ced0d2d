/*
 * Tests the HttpTool helpers for host lookup, resolving relative URLs, encoding, naming and
 * scheme-insensitive URL comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ZalnoLia.Tests
{
    public class HttpToolTests
    {
        [Fact]
        public void GetHostNameFromIpLooksUpLoopback()
        {
            // This depends on the machine resolving loopback to "localhost".
            Assert.Equal("localhost", "127.0.0.1".GetHostNameFromIp());
        }

        [Fact]
        public void TryGetAbsoluteUrlResolvesOrGivesNull()
        {
            var src = new Uri("https://a.com/p/q/");
            // "../" climbs from /p/q/ to /p/, and the query string is kept.
            Assert.Equal("https://a.com/p/c?x=1", "../c?x=1".TryGetAbsoluteUrl(src).AbsoluteUri);
            // An unparseable URL gives null instead of throwing.
            Assert.Null("http://[bad".TryGetAbsoluteUrl(src));
        }

        [Fact]
        public void UrlEncodeKeepsPlusAndSpaceAsPercent20()
        {
            // A space becomes %20, '+' is left alone, and '/' and UTF-8 bytes become lowercase
            // percent escapes.
            Assert.Equal("a%20b+c%2f%e4%b8%ad", "a b+c/中".UrlEncode());
        }

        [Fact]
        public void GetSafeUrlNameTakesLastSegmentElseHost()
        {
            Assert.Equal("y", new Uri("https://a.com/x/y/").GetSafeUrlName());
            // A URL with no path segment falls back to its host name.
            Assert.Equal("a.com", new Uri("https://a.com/").GetSafeUrlName());
        }

        [Fact]
        public void UrlComparersIgnoreScheme()
        {
            Assert.Equal("//a.com/x", "https://a.com/x".GetAbsoluteUrlWithOutHttp());
            Assert.Equal(new[] { "http://a.com/x", "https://a.com/y" },
                new[] { "http://a.com/x", "https://a.com/x", "https://a.com/y" }.Distinct(new HttpTool.StringUrlEquasComp()));
            // Null and the empty string count as equal.
            Assert.True(new HttpTool.StringUrlEquasComp().Equals(null, ""));
            Assert.Single(new[] { new Uri("http://a.com/x"), new Uri("https://a.com/x") }.Distinct(new HttpTool.UriEquasComp()));
            Assert.False(new HttpTool.UriEquasComp().Equals(new Uri("http://a.com/x"), null));
            var dic = new[]
            {
                new KeyValuePair<Uri, string>(new Uri("http://a.com/x"), "1"),
                new KeyValuePair<Uri, string>(new Uri("https://a.com/x"), "2")
            };
            // Key/value pairs are compared by their Uri keys only, ignoring scheme.
            Assert.Single(dic.Distinct(new HttpTool.DicStringUrlEquasComp()));
        }
    }
}
