/*
 * Converts a string one character at a time, encoding each character as GB2312 and using the
 * resulting bytes to decide whether to copy it or look it up. A character is copied as it is when
 * it encodes to one byte, or when it encodes to two bytes and its lead byte falls outside 0xB0 to
 * 0xF7. Every other character is searched for in a local two-column table. A match appends that
 * row's first element in place of the character, and no match copies the character. Nothing is
 * kept between calls: the table is rebuilt on every call and the output is gathered in a
 * StringBuilder.
 */
using System.Runtime.CompilerServices;
using System;
using System.Web;
using System.Text;

namespace Sytavex.Common
{
    /// <summary>
    /// function 的摘要说明
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 中文字转拼音
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertPinYin(string str)
        {
            // Each row holds two strings: element 0 is a digit string and element 1 is a lowercase
            // syllable. The lookup loop tests element 1 for the character and appends element 0 on
            // a match, so the column order matters. Rows are scanned from the first, so when two
            // rows could match, the earlier one decides. The whole jagged array is allocated again
            // on every call.
            string[][] table = new string[][] // 给每个字赋拼音值
                {
                    new string[]{"002","a"},new string[]{"055","ai"},new string[]{"099","an"},new string[]{"155","ang"},new string[]{"216","ao"},
                    new string[]{"417","ba"},new string[]{"646","bai"},new string[]{"753","ban"},new string[]{"910","bang"},
                    new string[]{"1040","bao"},new string[]{"1262","bei"},new string[]{"1360","ben"},new string[]{"1385","beng"},
                    new string[]{"1545","bi"},new string[]{"2012","bian"},new string[]{"2205","biao"},new string[]{"2263","bie"},new string[]{"2322","bin"},new string[]{"2374","bing"},new string[]{"2472","bo"},
                    new string[]{"2674","bu"},new string[]{"2861","ca"},new string[]{"2917","cai"},new string[]{"2997","can"},new string[]{"3091","cang"},new string[]{"3180","cao"},
                    new string[]{"3338","ce"},new string[]{"3359","ceng"},new string[]{"3429","cha"},new string[]{"3662","chai"},new string[]{"3754","chan"},new string[]{"3905","chang"},
                    new string[]{"4026","chao"},new string[]{"4176","che"},new string[]{"4284","chen"},new string[]{"4490","cheng"},new string[]{"4683","chi"},new string[]{"4842","chong"},new string[]{"5000","chou"},
                    new string[]{"5210","chu"},new string[]{"5569","chuai"},new string[]{"5675","chuan"},new string[]{"5857","chuang"},new string[]{"5990","chui"},new string[]{"6177","chun"},new string[]{"6239","chuo"},
                    new string[]{"6319","ci"},new string[]{"6560","cong"},new string[]{"6698","cou"},new string[]{"6760","cu"},new string[]{"6930","cuan"},new string[]{"7047","cui"},new string[]{"7246","cun"},
                    new string[]{"7296","cuo"},new string[]{"7536","da"},new string[]{"7742","dai"},new string[]{"7885","dan"},new string[]{"8048","dang"},new string[]{"8190","dao"},new string[]{"8189","de"},
                    new string[]{"8277","deng"},new string[]{"8457","di"},new string[]{"8777","dian"},new string[]{"8992","diao"},new string[]{"9067","die"},new string[]{"9176","ding"},new string[]{"9391","diu"},new string[]{"9419","dong"},new string[]{"9588","dou"},new string[]{"9795","du"},new string[]{"10116","duan"},new string[]{"10287","dui"},new string[]{"10492","dun"},new string[]{"10651","duo"},
                    new string[]{"10880","e"},new string[]{"10940","en"},new string[]{"10973","er"},new string[]{"11081","fa"},new string[]{"11253","fan"},new string[]{"11441","fang"},new string[]{"11646","fei"},new string[]{"11893","fen"},new string[]{"12086","feng"},new string[]{"12125","fo"},new string[]{"12283","fou"},new string[]{"12323","fu"},new string[]{"12495","ga"},new string[]{"12594","gai"},new string[]{"12806","gan"},new string[]{"12960","gang"},new string[]{"13178","gao"},new string[]{"13421","ge"},new string[]{"13594","gei"},new string[]{"13609","gen"},
                    new string[]{"13616","geng"},new string[]{"13723","gong"},new string[]{"13884","gou"},new string[]{"14012","gu"},new string[]{"14239","gua"},new string[]{"14435","guai"},new string[]{"14500","guan"},new string[]{"14700","guang"},new string[]{"14868","gui"},new string[]{"15217","gun"},new string[]{"15215","guo"},
                    new string[]{"15484","ha"},new string[]{"15590","hai"},new string[]{"15761","han"},new string[]{"15945","hang"},new string[]{"16091","hao"},new string[]{"16331","he"},new string[]{"16549","hei"},new string[]{"16578","hen"},new string[]{"16601","heng"},new string[]{"16721","hong"},new string[]{"16891","hou"},new string[]{"17002","hu"},new string[]{"17385","hua"},new string[]{"17593","huai"},new string[]{"17668","huan"},new string[]{"17872","huang"},new string[]{"18019","hui"},new string[]{"18430","hun"},new string[]{"18475","huo"},
                    new string[]{"18681","ji"},new string[]{"18990","jia"},new string[]{"19311","jian"},new string[]{"19564","jiang"},new string[]{"19766","jiao"},new string[]{"20035","jie"},new string[]{"20123","jin"},new string[]{"20344","jing"},new string[]{"20545","jiong"},new string[]{"20581","jiu"},new string[]{"20767","ju"},new string[]{"20910","juan"},new string[]{"21063","jue"},new string[]{"21274","jun"},new string[]{"21378","ka"},new string[]{"21437","kai"},new string[]{"21476","kan"},new string[]{"21625","kang"},new string[]{"21485","kao"},new string[]{"21641","ke"},new string[]{"21715","ken"},new string[]{"21865","keng"},new string[]{"21861","kong"},new string[]{"21894","kou"},new string[]{"21972","ku"},new string[]{"22116","kua"},new string[]{"22185","kuai"},new string[]{"22251","kuan"},new string[]{"22418","kuang"},new string[]{"22453","kui"},new string[]{"22631","kun"},new string[]{"22719","kuo"},new string[]{"22782","la"},
                    new string[]{"22824","lai"},new string[]{"22877","lan"},new string[]{"23110","lang"},new string[]{"23226","lao"},new string[]{"23418","le"},new string[]{"23438","lei"},new string[]{"23546","leng"},new string[]{"23584","li"},new string[]{"24044","lia"},new string[]{"24141","lian"},new string[]{"24439","liang"},new string[]{"24736","liao"},new string[]{"24932","lie"},new string[]{"25075","lin"},new string[]{"25321","ling"},new string[]{"25527","liu"},new string[]{"25600","lo"},new string[]{"25656","long"},new string[]{"25760","lou"},new string[]{"26078","lu"},new string[]{"26424","lv"},new string[]{"26408","luan"},new string[]{"26604","lue"},new string[]{"26641","lun"},new string[]{"26852","luo"},new string[]{"26888","ma"},new string[]{"27080","mai"},new string[]{"27178","man"},new string[]{"27398","mang"},new string[]{"27467","mao"},new string[]{"27647","me"},new string[]{"27707","mei"},new string[]{"27995","men"},new string[]{"28040","meng"},new string[]{"28260","mi"},new string[]{"28650","mian"},new string[]{"28749","miao"},new string[]{"28882","mie"},new string[]{"28969","min"},new string[]{"29089","ming"},new string[]{"29252","miu"},new string[]{"29278","mo"},new string[]{"29530","mou"},new string[]{"29590","mu"},
                    new string[]{"29820","na"},new string[]{"29844","nai"},new string[]{"29872","nan"},new string[]{"29993","nang"},new string[]{"30076","nao"},new string[]{"30157","ne"},
                    new string[]{"30183","nei"},new string[]{"30211","nen"},new string[]{"30217","neng"},new string[]{"30232","ni"},new string[]{"30456","nian"},new string[]{"30560","niang"},new string[]{"30648","niao"},new string[]{"30688","nie"},new string[]{"30722","nin"},new string[]{"30776","ning"},new string[]{"30917","niu"},new string[]{"30928","nong"},new string[]{"31032","nu"},new string[]{"31171","nv"},new string[]{"31179","nuan"},new string[]{"31191","nue"},new string[]{"31202","nuo"},new string[]{
                    "31345","o"},new string[]{"31353","ou"},new string[]{"31452","pa"},new string[]{"31659","pai"},new string[]{"31781","pan"},new string[]{"31977","pang"},new string[]{"32216","pao"},new string[]{"32381","pei"},new string[]{"32622","pen"},new string[]{"32687","peng"},new string[]{"32939","pi"},new string[]{"33315","pian"},new string[]{"33443","piao"},new string[]{"33545","pie"},new string[]{"33582","pin"},new string[]{"33685","ping"},new string[]{"33867","po"},new string[]{"34228","pou"},new string[]{"34301","pu"},new string[]{"34608","qi"},new string[]{"35119","qia"},new string[]{"35238","qian"},new string[]{"35554","qiang"},new string[]{"35794","qiao"},new string[]{"35972","qie"},new string[]{"36079","qin"},new string[]{"36289","qing"},new string[]{"36551","qiong"},new string[]{"36587","qiu"},new string[]{"36816","qu"},new string[]{"36992","quan"},new string[]{"37193","que"},new string[]{"37304","qun"},new string[]{"37318","ran"},new string[]{"37434","rang"},new string[]{"37477","rao"},new string[]{"37595","re"},new string[]{"37606","ren"},new string[]{"37787","reng"},
                    new string[]{"37805","ri"},new string[]{"37822","rong"},new string[]{"37941","rou"},new string[]{"37975","ru"},new string[]{"38139","ruan"},new string[]{"38218","rui"},new string[]{"38317","run"},new string[]{"38357","ruo"},new string[]{"38391","sa"},new string[]{"38457","sai"},new string[]{"38546","san"},new string[]{"38714","sang"},new string[]{"38792","sao"},new string[]{"38886","se"},new string[]{"39014","sen"},new string[]{"39042","seng"},new string[]{"39064","sha"},new string[]{"39313","shai"},new string[]{"39333","shan"},new string[]{"39665","shang"},new string[]{"39861","shao"},new string[]{"40026","she"},new string[]{"40234","shen"},new string[]{"40594","sheng"},new string[]{"40965","shi"},new string[]{"41758","shou"},new string[]{"42046","shu"},new string[]{"42508","shua"},new string[]{"42604","shuai"},new string[]{"42676","shuan"},new string[]{"42784","shuang"},new string[]{"42892","shui"},new string[]{"43023","shun"},new string[]{"43121","shuo"},new string[]{"43376","si"},new string[]{"43535","song"},new string[]{"43719","sou"},
                    new string[]{"43877","su"},new string[]{"44100","suan"},new string[]{"44187","sui"},new string[]{"44381","sun"},new string[]{"44505","suo"},new string[]{"44850","ta"},new string[]{"44927","tai"},new string[]{"45149","tan"},new string[]{"45339","tang"},new string[]{"45602","tao"},new string[]{"45847","te"},new string[]{"45874","teng"},new string[]{"46058","ti"},new string[]{"46573","tian"},new string[]{"46728","tiao"},new string[]{"46875","tie"},new string[]{"46934","ting"},new string[]{"47125","tong"},new string[]{"47297","tou"},new string[]{"47518","tu"},new string[]{"47842","tuan"},new string[]{"48016","tui"},new string[]{"48198","tun"},new string[]{"48318","tuo"},new string[]{"48421","wa"},new string[]{"48618","wai"},new string[]{"48689","wan"},new string[]{"48884","wang"},new string[]{"49116","wei"},new string[]{"49355","wen"},new string[]{"49464","weng"},new string[]{"49527","wo"},new string[]{"49579","wu"},new string[]{"49608","xi"},new string[]{"50241","xia"},new string[]{"50368","xian"},new string[]{"50667","xiang"},new string[]{"50867","xiao"},new string[]{"51213","xie"},new string[]{"51368","xin"},new string[]{"51615","xing"},new string[]{"51919","xiong"},new string[]{"51964","xiu"},new string[]{"52191","xu"},new string[]{"52661","xuan"},new string[]{"52669","xue"},new string[]{"52879","xun"},
                    new string[]{"53028","ya"},new string[]{"53309","yan"},new string[]{"53509","yang"},new string[]{"53734","yao"},new string[]{"53961","ye"},new string[]{"53993","yi"},new string[]{"54359","yin"},new string[]{"54961","ying"},new string[]{"55103","yo"},new string[]{"55298","yong"},new string[]{"55720","you"},new string[]{"56030","yu"},new string[]{"56745","yuan"},new string[]{"56827","yue"},new string[]{"57071","yun"},new string[]{"57168","za"},new string[]{"57206","zai"},new string[]{"57308","zan"},new string[]{"57618","zang"},new string[]{"57675","zao"},new string[]{"57932","ze"},new string[]{"57933","zei"},new string[]{"57998","zen"},new string[]{"58022","zeng"},new string[]{"58104","zha"},new string[]{"58209","zhai"},new string[]{"58417","zhan"},new string[]{"58654","zhang"},new string[]{"58874","zhao"},new string[]{"59070","zhe"},new string[]{"59595","zhen"},new string[]{"59844","zheng"},new string[]{"59994","zhi"},new string[]{"60502","zhong"},new string[]{"60703","zhou"},
                    new string[]{"60989","zhu"},new string[]{"61207","zhua"},new string[]{"61241","zhuai"},new string[]{"61343","zhuan"},new string[]{"61456","zhuang"},new string[]{"61475","zhui"},new string[]{"61583","zhun"},new string[]{"61639","zhuo"},
                    new string[]{"61688","zi"},new string[]{"61975","zong"},new string[]{"62094","zou"},new string[]{"62293","zu"},new string[]{"62385","zuan"},new string[]{"62447","zui"},new string[]{"62512","zun"},new string[]{"62560","zuo"} };
            // The null check runs after the table is built but before the encoding is fetched. A
            // null input therefore returns null without GetEncoding or ToCharArray ever being
            // called.
            if (str == null)
                return null;

            // The GB2312 encoding drives both branches below: how many bytes a character takes,
            // and which row its lead byte falls in. With the default replacement fallback, a
            // character GB2312 cannot represent is encoded as a single '?' byte.
            System.Text.Encoding gb = System.Text.Encoding.GetEncoding("gb2312");
            // A null encoding ends the call with an ArgumentException that carries no message,
            // before any character is examined.
            if (gb == null)
                throw new ArgumentException();

            // zone holds the current character's lead byte minus 160. It is reassigned for each
            // double-byte character and is read only by the range test.
            int zone = 0;
            // Working on a char array means each UTF-16 code unit is handled on its own, so the
            // two halves of a surrogate pair are encoded separately. Each lone half cannot be
            // encoded, comes back as the single '?' byte and is copied unchanged, so the pair
            // stays intact in the output.
            char[] chars = str.ToCharArray();
            byte[] bytes;
            StringBuilder output = new StringBuilder();
            // Each pass appends exactly one piece to output for one char of chars, in input order.
            // Every input character therefore leads to either itself or one table string, in the
            // same position.
            for (int j = 0; j < chars.Length; j++)            // 逐个检查
            {
                // Encoding a single character gives one byte for ASCII and for anything replaced
                // by '?'. It gives two bytes, lead byte first, for a GB2312 double-byte character.
                bytes = gb.GetBytes(chars[j].ToString());
                // A single-byte result, such as a Latin letter or a digit, is copied through
                // without consulting the table.
                if (bytes.Length == 1)
                {
                    output.Append(chars[j]);
                    continue;
                }
                // Subtracting 160 (0xA0) turns the lead byte into a GB2312 row number. For
                // example, a lead byte of 0xB0 (176) gives 16, and a lead byte of 0xA1 (161) gives
                // 1.
                zone = bytes[0] - 160;
                // Rows 16 through 87, that is lead bytes 0xB0 to 0xF7, are the GB2312 rows that
                // hold Chinese characters. Full-width punctuation and symbols sit in lower rows: a
                // lead byte of 0xA1 gives 1, fails this test, and the character is copied.
                if (16 > zone || zone > 87)                   // 不在汉字区内的字符保持原样
                {
                    output.Append(chars[j]);
                    continue;
                }
                // found records whether any row matched. The inner loop can end either through
                // break or by running out of rows, and only this flag tells the two apart
                // afterwards.
                bool found = false;
                // Rows are tried from index 0 upward and the first match ends the scan. A
                // character that matches nothing is compared against every row before it is
                // copied.
                for (int k = 0; k < table.Length; k++)        // 逐条查找包含该字的拼音
                {
                    // A row matches when the character occurs anywhere in its element 1, since
                    // String.IndexOf(char) returns -1 only when the character is absent.
                    if (table[k][1].IndexOf(chars[j]) != -1)
                    {
                        // On a match, the row's element 0 is appended in place of the character.
                        // The break then stops the scan, so at most one row's string is added for
                        // any character.
                        output.Append(table[k][0]);
                        found = true;
                        break;
                    }
                }
                // When every row was tried without a match, the original character is appended, so
                // a double-byte character from the Chinese rows is never dropped from the output.
                if (!found)                                   // 未能识别的汉字保持原样
                    output.Append(chars[j]);
            }
            // The builder's contents become the returned string, so a non-null input never yields
            // null.
            return output.ToString();
        }
    }
}
