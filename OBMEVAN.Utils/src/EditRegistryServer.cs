/*
 * Reads and writes string values under HKEY_LOCAL_MACHINE. Reads fall back to the caller's
 * default, and writes report failure as false instead of throwing.
 */
using Microsoft.Win32;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 读写注册表HKEY_LOCAL_MACHINE下的值
    /// </summary>
    public class EditRegistryServer
    {
        /// <summary>
        /// 取值，没有时返回defaultValue
        /// </summary>
        public string GetKeyValue(string subKey, string name, string defaultValue)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey))
            {
                // A missing key and a missing value both give defaultValue; non-string values come
                // back through ToString.
                return key == null ? defaultValue : (key.GetValue(name, defaultValue) ?? defaultValue).ToString();
            }
        }

        /// <summary>
        /// 写值(键不存在时创建)，失败返回false
        /// </summary>
        public bool CreateKey(string subKey, string name, string value)
        {
            try
            {
                // Writing under HKEY_LOCAL_MACHINE usually needs administrator rights; a refusal
                // lands in the catch and returns false.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(subKey))
                {
                    key.SetValue(name, value);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
