/*
 * Replaces each Chinese character listed in a small fixed table with that entry's pinyin syllable
 * and leaves all other characters unchanged. Each character is encoded to GBK by itself.
 * Single-byte results, and double-byte characters outside GB2312 rows 16–87, are appended as they
 * are; the rest are looked up in the table.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;

namespace Sytavex.Common
{
    public partial class Function
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertPinYin(string str)
        {
            // The lookup scans these entries in order and stops at the first match, so 丌 always
            // yields "ji" and its later "qi" and "kai" entries are never reached.
            string[][] chineseFirstSpell = new string[][]
		{
			new string[] { "a", "吖" },
			new string[] { "ba", "八" },
			new string[] { "ca", "嚓" },
			new string[] { "da", "咑" },
			new string[] { "de", "妸" },
			new string[] { "fa", "发" },
			new string[] { "ga", "旮" },
			new string[] { "ha", "铪" },
			new string[] { "ha", "哈" },
			new string[] { "ji", "丌" },
			new string[] { "ka", "咔" },
			new string[] { "la", "垃" },
			new string[] { "ma", "妈" },
			new string[] { "na", "拏" },
			new string[] { "o", "噢" },
			new string[] { "pa", "妑" },
			new string[] { "qi", "七" },
			new string[] { "re", "呥" },
			new string[] { "sa", "仨" },
			new string[] { "ta", "他" },
			new string[] { "ya", "屲" },
			new string[] { "za", "夨" },
			new string[] { "qi", "丌" },
			new string[] { "kai", "丌" },
			new string[] { "gu", "伀" },
			new string[] { "nei", "匢" },
			new string[] { "han", "虷" },
			new string[] { "mu", "嘸" },
			new string[] { "qi", "丌" },
			new string[] { "nan", "囝" },
			new string[] { "qi", "丌" },
			new string[] { "yu", "偊" },
			new string[] { "qi", "丌" },
			new string[] { "qi", "丌" },
			new string[] { "qi", "丌" },
			new string[] { "qi", "丌" },
			new string[] { "qi", "丌" },
			new string[] { "qi", "丌" },
			new string[] { "zuo", "做" }
		};
            if (str == null)
            {
                return null;
            }
            Encoding _encoding = Encoding.GetEncoding("GBK");
            if (_encoding == null)
            {
                throw new ArgumentException("请提供正确的字符串！");
            }
            char[] chars = str.ToCharArray();
            byte[] tmpBytes;
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < chars.Length; i++)
            {
                // Encoding one character at a time gives one byte for ASCII and two for GBK
                // double-byte characters.
                tmpBytes = _encoding.GetBytes(chars[i].ToString());
                if (tmpBytes.Length == 1)
                {
                    result.Append(chars[i]);
                    continue;
                }
                // Subtracting 160 (0xA0) from the lead byte gives the GB2312 row; for example,
                // lead byte 0xB0 gives row 16, the first row of the hanzi block.
                int zone = tmpBytes[0] - 160;
                if (zone < 16 || zone > 87)
                {
                    result.Append(chars[i]);
                    continue;
                }
                bool found = false;
                for (int j = 0; j < chineseFirstSpell.Length; j++)
                {
                    // Each entry's second string holds one character, so IndexOf matches only that
                    // exact character.
                    if (chineseFirstSpell[j][1].IndexOf(chars[i]) != -1)
                    {
                        result.Append(chineseFirstSpell[j][0]);
                        found = true;
                        break;
                    }
                }
                // Hanzi that are not in the table pass through unchanged.
                if (!found)
                {
                    result.Append(chars[i]);
                }
            }
            return result.ToString();
        }
    }
}
