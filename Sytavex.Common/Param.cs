using System.Configuration;

namespace Sytavex.Common
{
    /// <summary>
    /// 公用参数类
    /// </summary>
    public class Param
    {
        /// <summary>
        /// DES 加密密钥 (8 字节)
        /// </summary>
        public static readonly byte[] Key_64 = { 83, 121, 116, 97, 118, 101, 120, 75 };

        /// <summary>
        /// DES 初始化向量 (8 字节)
        /// </summary>
        public static readonly byte[] Iv_64 = { 18, 52, 86, 120, 144, 171, 205, 239 };

        /// <summary>
        /// 数据库连接字符串, 取自 appSettings 的 ConStr
        /// </summary>
        public static string GetConStr()
        {
            return ConfigurationManager.AppSettings["ConStr"];
        }
    }
}
