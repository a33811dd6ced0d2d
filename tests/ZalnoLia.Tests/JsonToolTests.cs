/*
 * Checks that GetStrFromList quotes and escapes strings, writes null items as empty strings, and
 * returns empty text for a null list.
 */
using System.Collections.Generic;
using Xunit;

namespace ZalnoLia.Tests
{
    public class JsonToolTests
    {
        [Fact]
        public void GetStrFromListWritesArray()
        {
            Assert.Equal("[\"1\",\"\"]", JsonTool.GetStrFromList(new List<string> { "1", null }));
            Assert.Equal("[\"say \\\"hi\\\"\",\"C:\\\\dir\"]", JsonTool.GetStrFromList(new List<string> { "say \"hi\"", "C:\\dir" }));
            // This flag pair leaves the numbers unquoted and wraps the array in braces.
            Assert.Equal("{[1,2]}", JsonTool.GetStrFromList(new List<int> { 1, 2 }, false, true));
            Assert.Equal("[]", JsonTool.GetStrFromList(new List<int>()));
            Assert.Equal("", JsonTool.GetStrFromList<int>(null));
        }
    }
}
