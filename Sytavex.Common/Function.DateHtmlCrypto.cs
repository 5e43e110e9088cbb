/*
 * Formats the gap between two DateTime values as day, hour, minute and second text, swaps a fixed
 * set of characters for HTML entities and back, and turns UTF-8 text into Base64 DES ciphertext
 * and back. DESDecrypt undoes DESEncrypt because both build the transform from the same
 * Param.Key_64 and Param.Iv_64, and neither keeps state between calls.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Sytavex.Common
{
    public partial class Function
    {
        /// <summary>
        /// DateDiff 返回表示两个日期和时间之间的时间差。(Timespan=天+时+分+秒)
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns>Day</returns>
        public static string DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            string dateDiff = null;
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            // When DateTime2 is the later value, every component comes out negative: a gap of
            // minus 1.5 hours prints as 0天-1小时-30分0秒.
            TimeSpan ts = ts1.Subtract(ts2);
            try
            {
                string[] strArray = new string[8];
                strArray[0] = ts.Days.ToString();
                strArray[1] = "天";
                strArray[2] = ts.Hours.ToString();
                strArray[3] = "小时";
                strArray[4] = ts.Minutes.ToString();
                strArray[5] = "分";
                strArray[6] = ts.Seconds.ToString();
                strArray[7] = "秒";
                // For a gap of 90061 seconds, that is 86400 plus 3661, the result is 1天1小时1分1秒.
                dateDiff = string.Concat(strArray);
            }
            catch
            {
            }
            return dateDiff;
        }
        #region HTML编码和解码
        /// <summary>
        /// HTML解码
        /// </summary>
        /// <param name="strHtml">待解码的字符串</param>
        /// <returns>解码后的字符串</returns>
        public static string Decode(string strHtml)
        {
            // &nbsp; is turned back into a space before the line-break entity is searched for.
            // This matters because Encode leaves that entity as &lt;br&nbsp;/&gt;. The line-break
            // entity is also replaced before the plain &lt; and &gt;, so it becomes a newline
            // rather than a literal tag.
            strHtml = strHtml.Replace("&quot;", "\"");
            strHtml = strHtml.Replace("&nbsp;", " ");
            strHtml = strHtml.Replace("&#39;", "'");
            strHtml = strHtml.Replace("&lt;br /&gt;", "\n");
            strHtml = strHtml.Replace("&lt;br /&gt;", "\r");
            strHtml = strHtml.Replace("&lt;", "<");
            strHtml = strHtml.Replace("&gt;", ">");

            return strHtml;
        }

        /// <summary>
        /// HTML编码
        /// </summary>
        /// <param name="strHtml">代编辑的字符串</param>
        /// <returns>编码后的字符串</returns>
        public static string Encode(string strHtml)
        {
            // The ampersand is never escaped, so the entities added by later replacements are not
            // encoded a second time. The space replacement runs last of the line steps, so it also
            // rewrites the space inside each inserted line-break entity.
            strHtml = strHtml.Replace(">", "&gt;");
            strHtml = strHtml.Replace("<", "&lt;");

            strHtml = strHtml.Replace("'", "&#39;");
            strHtml = strHtml.Replace("\r", "&lt;br /&gt;");
            strHtml = strHtml.Replace("\n", "&lt;br /&gt;");
            strHtml = strHtml.Replace(" ", "&nbsp;");
            strHtml = strHtml.Replace("\"", "&quot;");

            return strHtml;
        }
        #endregion
        #region 加密解密

        /// <summary>
        /// DES加密算法
        /// </summary>
        /// <param name="pass">原明文,字符类型</param>
        /// <returns>密文，字符类型</returns>
        public static string DESEncrypt(string pass)
        {
            byte[] bInput;
            byte[] bResult;
            MemoryStream msResult;
            string strResult;
            try
            {
                DESCryptoServiceProvider cDESW = new DESCryptoServiceProvider();
                msResult = new MemoryStream();
                bInput = System.Text.Encoding.UTF8.GetBytes(pass);
                CryptoStream cStream = new CryptoStream(msResult, cDESW.CreateEncryptor(Param.Key_64, Param.Iv_64), CryptoStreamMode.Write);
                cStream.Write(bInput, 0, bInput.Length);
                // FlushFinalBlock writes the padded last 8-byte block. For example, 5 input bytes
                // become 8 cipher bytes and 12 Base64 characters, and without this call the stream
                // would lack that block.
                cStream.FlushFinalBlock();
                bResult = msResult.ToArray();
                msResult.Close();
                msResult.Dispose();
                strResult = Convert.ToBase64String(bResult);
            }
            catch
            {
                // Any exception returns the input unchanged, so the result alone does not show
                // whether encryption happened.
                strResult = pass;
            }
            return strResult;
        }
        /// <summary>
        /// DES解密算法
        /// </summary>
        /// <param name="pass">密文，字符类型</param>
        /// <returns>原明文,字符类型</returns>
        public static string DESDecrypt(string pass)
        {
            byte[] bInput;
            byte[] bResult;
            MemoryStream msResult;
            string strResult;
            try
            {
                DESCryptoServiceProvider cDESW = new DESCryptoServiceProvider();
                msResult = new MemoryStream();
                // Text that is not valid Base64 throws here and falls to the catch, so it comes
                // back as given.
                bInput = Convert.FromBase64String(pass);
                CryptoStream cStream = new CryptoStream(msResult, cDESW.CreateDecryptor(Param.Key_64, Param.Iv_64), CryptoStreamMode.Write);

                cStream.Write(bInput, 0, bInput.Length);
                cStream.FlushFinalBlock();
                bResult = msResult.ToArray();
                msResult.Close();
                msResult.Dispose();
                strResult = System.Text.Encoding.UTF8.GetString(bResult);
            }
            catch
            {
                strResult = pass;
            }
            return strResult;
        }
        #endregion
    }
}
