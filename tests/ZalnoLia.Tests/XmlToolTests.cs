/*
 * Tests XmlTool parsing, lookup of child elements by name and attribute reading.
 */
using Xunit;

namespace ZalnoLia.Tests
{
    public class XmlToolTests
    {
        [Fact]
        public void TryParseGivesElementsOrMessage()
        {
            Assert.True(XmlTool.TryParse("<a><b/></a>", out var ele, out var msg));
            Assert.Equal("a", ele.Tag);
            // Success gives an empty message. Failure gives a null element and a prefixed error
            // message.
            Assert.Equal(string.Empty, msg);

            Assert.False(XmlTool.TryParse("<a><b></a>", out ele, out msg));
            Assert.Null(ele);
            Assert.StartsWith("sitemap文档解析异常:", msg);
        }

        [Fact]
        public void GetElementsAndAttributeMatchLowerCaseNames()
        {
            XmlTool.TryParse("<a><b ID=\"1\"/><B/><c/></a>", out var ele, out _);
            var bs = XmlTool.GetElements(ele, "b");
            // Both <b> and <B> match "b", and <c> does not.
            Assert.Equal(2, bs.Length);
            // "ID" is found by asking for "id". An element without it gives an empty array.
            Assert.Equal(new[] { "1" }, XmlTool.GetAttribute(bs[0], "id"));
            Assert.Empty(XmlTool.GetAttribute(bs[1], "id"));
            // An element with no children returns an empty array.
            Assert.Empty(XmlTool.GetElements(bs[1], "b"));
        }
    }
}
