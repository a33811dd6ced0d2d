/*
 * Tests the StringTool helpers for random text, keyword and case splitting, level and offline
 * labels, size formatting and character checks.
 */
using System;
using System.Linq;
using Xunit;

namespace ZalnoLia.Tests
{
    public class StringToolTests
    {
        [Fact]
        public void GetRandStringGivesLettersAndDigits()
        {
            var str = StringTool.GetRandString(64);
            Assert.Equal(64, str.Length);
            Assert.All(str, c => Assert.True(c.IsCharOrNumber()));
            // NextRandChar works when called on a null Random.
            Assert.True(((char)((Random)null).NextRandChar()).IsCharOrNumber());
            Assert.NotEqual(StringTool.GetRandString(32), StringTool.GetRandString(32));
            // Twenty draws must include more than one value, which rules out a constant.
            Assert.True(Enumerable.Range(0, 20).Select(x => ((Random)null).NextRandChar()).Distinct().Count() > 1);
        }

        [Fact]
        public void SplitKeywordSplitsOnCommonSymbols()
        {
            // Split points are the ASCII comma, space, full-width semicolon and full-width comma.
            // Empty pieces are dropped.
            Assert.Equal(new[] { "a", "b", "c", "中", "d" }, "a, b；c 中，d".SplitKeyword());
            Assert.Empty(((string)null).SplitKeyword());
        }

        [Fact]
        public void SplitCaseWordSplitsWhereCaseChanges()
        {
            // A run of capitals and the following lowercase run become separate pieces, and the
            // space is dropped.
            Assert.Equal(new[] { "AB", "ong", "C", "x", "Y" }, "ABongC xY".SplitCaseWord());
            // The argument caps the result at the first two pieces.
            Assert.Equal(new[] { "AB", "ong" }, "ABongC".SplitCaseWord(2));
            // Whitespace-only input yields no pieces.
            Assert.Empty(" ".SplitCaseWord());
        }

        [Fact]
        public void GetLevelStrNamesEachRange()
        {
            // Bands start at 0, 20, 40, 80, 90 and 100, and the V number is the offset within the
            // band plus one. For example, 19 gives V20 and 99 gives V10.
            Assert.Equal(new[] { "普通会员V1", "普通会员V20", "Vip会员V1", "高级Vip会员V1", "普通管理V1", "高级管理V10", "站长" },
                new[] { 0, 19, 20, 40, 80, 99, 100 }.Select(x => x.GetLevelStr()));
        }

        [Fact]
        public void GetOffStrTellsHowLongOffline()
        {
            var now = DateTime.Now;
            Assert.Equal("未知", ((DateTime?)null).GetOffStr());
            // Within 29 minutes the label counts as online, and at 45 minutes as just offline.
            Assert.Equal("在线", ((DateTime?)now.AddMinutes(-29)).GetOffStr());
            Assert.Equal("刚刚离线", ((DateTime?)now.AddMinutes(-45)).GetOffStr());
            Assert.Equal("离线3个小时", ((DateTime?)now.AddHours(-3)).GetOffStr());
            Assert.Equal("离线5天", ((DateTime?)now.AddDays(-5)).GetOffStr());
            // Past a day the label is given in days, then months, then years. Here 65 days gives 2
            // months and 800 days gives 2 years.
            Assert.Equal("离线2个月", ((DateTime?)now.AddDays(-65)).GetOffStr());
            Assert.Equal("离线2年", ((DateTime?)now.AddDays(-800)).GetOffStr());
        }

        [Fact]
        public void GetFileSizeStrPicksUnit()
        {
            Assert.Equal("未知", ((long?)null).GetFileSizeStr());
            // Negative sizes are unknown, like null.
            Assert.Equal("未知", ((long?)-1).GetFileSizeStr());
            Assert.Equal("999B", ((long?)999).GetFileSizeStr());
            // Units step by 1000, not 1024: 1500 gives 1.5KB.
            Assert.Equal("1.5KB", ((long?)1500).GetFileSizeStr());
            Assert.Equal("2.5MB", ((long?)2500000).GetFileSizeStr());
            // A whole value drops its decimals: 3000000000 gives "3GB".
            Assert.Equal("3GB", ((long?)3000000000).GetFileSizeStr());
        }

        [Fact]
        public void ChecksText()
        {
            Assert.Equal("abc", new[] { "a", "bc" }.GetString());
            Assert.True("a:b".HaveOtherChar());
            // Passing "#" changes the result for the same text.
            Assert.False("a:b".HaveOtherChar("#"));
            // The search starts at index 2, so it finds '2' at index 3.
            Assert.Equal(3, "a1b2".IndexOfChar(char.IsDigit, 2));
            Assert.Equal(-1, "ab".IndexOfChar(char.IsDigit));
            Assert.True("0123".IsAllNum());
            Assert.False("12a".IsAllNum());
            // The empty string is not all digits.
            Assert.False("".IsAllNum());
            Assert.True('_'.IsCharOrNumberAnd(new[] { '_' }));
            Assert.False('-'.IsCharOrNumberAnd(new[] { '_' }));
            Assert.True('Z'.IsCharOrNumber());
            // A non-ASCII letter does not count.
            Assert.False('中'.IsCharOrNumber());
            Assert.True('a'.IsAZChar());
            Assert.False('1'.IsAZChar());
            Assert.True('9'.IsNumber());
            Assert.False('x'.IsNumber());
            Assert.Matches(StringTool.MailRegexMark, "ab@mail.com");
            // A second '@' fails the mail pattern.
            Assert.DoesNotMatch(StringTool.MailRegexMark, "a@b@c.com");
        }
    }
}
