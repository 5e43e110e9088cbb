/*
 * Compares two FileInfo objects by last write time so that a non-generic sort puts older files
 * first.
 */
using System.Collections;
using System.IO;

namespace Sytavex.Common
{
    /// <summary>
    /// 按最后修改时间排序文件, 早的在前
    /// </summary>
    public class DateTimeFileComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((FileInfo)x).LastWriteTime.CompareTo(((FileInfo)y).LastWriteTime);
        }
    }
}
