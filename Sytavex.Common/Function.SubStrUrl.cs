/*
 * Shortens strings either by character count or by a width in which characters in one code range
 * count double, and passes text through HttpUtility URL encoding and decoding; all methods are
 * static and share no state.
 */
using System.Web;
using System.Text;
using System.Web.Security;

namespace Sytavex.Common
{
    /// <summary>
    /// 公用方法类
    /// </summary>
    public partial class Function
    {
        /// <summary>  
        /// 截取字符串1,不包含"…",平均一个字符长度
        /// </summary>  
        /// <param name="input">待处理的字符串</param>  
        /// <param name="length">截取长度</param> 
        /// <returns></returns>  
        public static string SubStr(string input, int length)
        {
            string result = "";
            // Only a longer input is cut, so a length at or above input.Length returns input
            // itself.
            if (input.Length > length)
            {
                result = input.Substring(0, length);
            }
            else
            {
                result = input;
            }
            return result;
        }




        /// <summary>  
        /// 截取字符串,不包含"…", 一个汉字2个字符长度
        /// </summary>  
        /// <param name="str">待处理的字符串</param>  
        /// <param name="n">截取长度</param> 
        /// <returns></returns>  
        public static string SubStrByByte(string str, int n)
        {
            string result = string.Empty;
            int i = 0;
            // When the Encoding.Default byte count is within n, str is returned unchanged without
            // scanning.
            if (System.Text.Encoding.Default.GetByteCount(str) <= n)
            {
                return str;
            }
            char[] chars;
            chars = str.ToCharArray();
            // Codes 19968 to 40869 add 2 to i and others add 1; i is checked before appending, so
            // n=3 on "a中文" gives a(1), 中(3), then stops, and a double character taken at width n-1
            // ends at n+1.
            for (int j = 0; j < chars.Length && i < n; j++)
            {
                result += chars[j];
                if (chars[j] < 19968 || chars[j] > 40869)
                {
                    i++;
                }
                else
                {
                    i += 2;
                }
            }
            return result;
        }



        public static string UrlDecode(string input)
        {
            return System.Web.HttpUtility.UrlDecode(input);
        }



        public static string UrlEncode(string input)
        {
            return System.Web.HttpUtility.UrlEncode(input);
        }
    }
}
