/*
 * Gathers the rest of a file stream into one byte array, copying it through a memory stream that
 * is disposed once ToArray has its bytes.
 */
using System.IO;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 文件读写
    /// </summary>
    public static class SysFile
    {
        /// <summary>
        /// 从当前位置读到流的末尾，流由调用者关闭
        /// </summary>
        public static byte[] Read(FileStream fs)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                fs.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
