/*
 * Pins down the shared helper class Function with fixed inputs and expected outputs, covering
 * validation, pinyin, content types, date differences, HTML and URL encoding, DES and shortening
 * of text. The collection orderer in AssemblyInfo.cs runs this class after all others.
 */
using System;
using Sytavex.Common;
using Xunit;

namespace Sytavex.Tests
{
    public class FunctionTests
    {
        [Fact]
        public void ValidatorsAcceptTheirFormsAndRefuseOthers()
        {
            Assert.True(Function.CheckEnglish("Abc"));
            Assert.False(Function.CheckEnglish("Ab1"));
            Assert.True(Function.CheckInteger("-12"));
            Assert.False(Function.CheckInteger("+12"));
            Assert.True(Function.CheckLetterAndNumber("a1B2"));
            Assert.False(Function.CheckLetterAndNumber("a-1"));
            Assert.True(Function.CheckNumber("007"));
            Assert.False(Function.CheckNumber("-7"));
            Assert.True(Function.CheckNumberNotZero("007"));
            Assert.False(Function.CheckNumberNotZero("000"));
            Assert.True(Function.CheckPrice("12.34"));
            // Prices take at most two decimal places, need a digit before the point and allow no
            // letters; the empty string after them is no English word either.
            Assert.False(Function.CheckPrice("12.345"));
            Assert.False(Function.CheckPrice(".5"));
            Assert.False(Function.CheckPrice("12a34"));
            Assert.False(Function.CheckEnglish(""));
        }

        [Fact]
        public void ConvertPinYinReplacesListedCharactersAndKeepsTheRest()
        {
            Assert.Equal("mamaA说", Function.ConvertPinYin("妈妈A说"));
            Assert.Equal("，", Function.ConvertPinYin("，"));
            Assert.Null(Function.ConvertPinYin(null));
        }

        [Fact]
        public void ContentTypeOfListedAndUnlistedExtensions()
        {
            Assert.Equal("application/zip", Function.GetContentTypeByExtName(".zip"));
            Assert.Equal("application/vnd.ms-powerpoint", Function.GetContentTypeByExtName(".ppt"));
            // The lookup is case sensitive: an upper-case extension gives null, just as an unknown
            // one does.
            Assert.Null(Function.GetContentTypeByExtName(".ZIP"));
            Assert.Null(Function.GetContentTypeByExtName(".nosuch"));
        }

        [Fact]
        public void DateDiffGivesDaysHoursMinutesSeconds()
        {
            // The first time minus the second: midnight on 1 January to 03:04:05 on 2 January is 1
            // day, 3 hours, 4 minutes and 5 seconds.
            Assert.Equal("1天3小时4分5秒", Function.DateDiff(new DateTime(2020, 1, 2, 3, 4, 5), new DateTime(2020, 1, 1)));
        }

        [Fact]
        public void HtmlEncodeAndDecodeRoundTrip()
        {
            string html = "<b> \"x'\"\n";
            string encoded = Function.Encode(html);
            // Space becomes &nbsp;, the apostrophe &#39; and the newline a <br /> tag whose own
            // space is again &nbsp;; Decode must undo each of these to give the text back.
            Assert.Equal("&lt;b&gt;&nbsp;&quot;x&#39;&quot;&lt;br&nbsp;/&gt;", encoded);
            Assert.Equal(html, Function.Decode(encoded));
        }

        [Fact]
        public void DesEncryptsAndDecryptsAndLeavesForeignTextAlone()
        {
            string secret = Function.DESEncrypt("密码abc");
            Assert.NotEqual("密码abc", secret);
            Assert.Equal("密码abc", Function.DESDecrypt(secret));
            // Text that is not cipher text comes back unchanged, and the call does not throw.
            Assert.Equal("not cipher text", Function.DESDecrypt("not cipher text"));
        }

        [Fact]
        public void ShortensTextByCharactersAndByWidth()
        {
            Assert.Equal("abc", Function.SubStr("abcdef", 3));
            Assert.Equal("ab", Function.SubStr("ab", 3));
            // The width counts 中 as two units: a plus 中 fills 3, so 文 is cut, while text within
            // the width stays whole.
            Assert.Equal("a中", Function.SubStrByByte("a中文", 3));
            Assert.Equal("ab", Function.SubStrByByte("ab", 3));
        }

        [Fact]
        public void UrlEncodeAndDecodeRoundTrip()
        {
            Assert.Equal("a+b%26c", Function.UrlEncode("a b&c"));
            Assert.Equal("a b&c", Function.UrlDecode("a+b%26c"));
        }
    }
}
