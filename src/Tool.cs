/*
 * Reads and writes INI files through the Win32 profile functions, and joins key-value strings for
 * control parameters. The INI path is always the application base directory plus the given name
 * and ".ini", so PrinterInitParameter reads CaiNiaoPrintEx.ini from that directory.
 * ConcatKeyAndValue builds the identity and print-mode strings that Printer sends.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace CaiNiaoPrintEx
{
    /// <summary>
    /// 工具类
    /// </summary>
    public static class Tool
    {
        #region 写入、读取配置文件

        /// <summary>
        /// Writes to the INI file; the return value is a Win32 BOOL, a 32-bit int.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        public static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Copies the value into retVal, at most size characters, and returns the count copied; the
        /// caller here ignores that count.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        private static string GetProfileString(string iniName, string section, string key, int size)
        {
            StringBuilder retVal = new StringBuilder(size);
            // The empty default makes a missing file, section or key come back as an empty string.
            GetPrivateProfileString(section, key, "", retVal, size, GetBaseDirectory() + "\\" + iniName + ".ini");
            return retVal.ToString();
        }

        /// <summary>
        /// 通过key读取
        /// </summary>
        /// <param name="key"></param>
        public static string ReadIni(string iniName, string section, string key)
        {
            // Uses a 2000-character buffer, so longer values come back cut short.
            return GetProfileString(iniName, section, key, 2000);
        }

        /// <summary>
        /// 写入配置
        /// </summary>
        /// <param name="iniName"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static long WriteIni(string iniName, string section, string key, string value)
        {
            // The Win32 BOOL result is widened to long, and zero means the write failed.
            return WritePrivateProfileString(section, key, value, GetBaseDirectory() + "\\" + iniName + ".ini");
        }

        #endregion

        #region package
        /// <summary>
        /// 获取exe执行目录
        /// </summary>
        /// <returns></returns>
        public static string GetBaseDirectory()
        {
            return System.AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// 连接配置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ConcatKeyAndValue(params string[] data)
        {
            // Null or no arguments give an empty string.
            if (data == null || data.Length == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            bool isKey = false;
            for (int i = 0; i < data.Length; i++)
            {
                // Even positions are keys, preceded by "&" except the first; odd positions are
                // values, preceded by "=". ("CP_CODE", "YTO", "CONFIG", null) gives
                // "CP_CODE=YTO&CONFIG=", since appending null adds nothing. An odd count leaves a
                // trailing key with no "=".
                isKey = (i % 2) == 0;
                if (i > 0)
                    sb.Append(isKey ? "&" : "=");

                sb.Append(data[i]);
            }
            return sb.ToString();
        }
        #endregion
    }
}
