// Stand-in for the print component's ActiveX wrapper, which on Windows is generated from the
// component's OCX: the real component drives a printer device and renders the waybills, and is
// not rebuilt here. This class records each call on the current page and writes every printed or
// previewed job to standard output as plain text.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace AxCaiNiaoPrint
{
    /// <summary>
    /// 菜鸟打印组件的替身
    /// </summary>
    public class AxCaiNiaoPrintX : AxHost
    {
        /// <summary>
        /// Calls made while no page is open, such as the identity and the licence.
        /// </summary>
        private readonly List<string> _jobCalls = new List<string>();
        /// <summary>
        /// The pages of the open job, each its heading line followed by its calls.
        /// </summary>
        private readonly List<List<string>> _pages = new List<List<string>>();
        private string _taskName;

        /// <summary>
        /// 构造
        /// </summary>
        public AxCaiNiaoPrintX()
            : base("00000000-0000-0000-0000-000000000000")
        {
        }

        #region 身份与授权

        /// <summary>
        /// Accepts "AppKey=…&amp;Seller_ID=…" only when both values are non-empty.
        /// </summary>
        public object SET_PRINT_IDENTITY(string identity)
        {
            Record("SET_PRINT_IDENTITY", identity);
            string[] pairs = (identity ?? string.Empty).Split('&');
            Func<string, bool> hasValue = key => pairs.Any(pair => pair.StartsWith(key + "=") && pair.Length > key.Length + 1);
            return hasValue("AppKey") && hasValue("Seller_ID");
        }

        /// <summary>
        /// Recorded only; the stand-in accepts no licence.
        /// </summary>
        public bool SET_LICENSES(string companyName, string license, string licenseA, string licenseB)
        {
            Record("SET_LICENSES", companyName, license, licenseA, licenseB);
            return false;
        }

        #endregion

        #region 页面

        /// <summary>
        /// Starts a new job and its first page.
        /// </summary>
        public void PRINT_INITA(string top, string left, string width, string height, string taskName)
        {
            _taskName = taskName;
            _pages.Clear();
            _pages.Add(new List<string> { string.Format("page 1: top {0}, left {1}, width {2}, height {3}", top, left, width, height) });
        }

        /// <summary>
        /// Starts the next page of the open job.
        /// </summary>
        public void NewPageA()
        {
            _pages.Add(new List<string> { "page " + (_pages.Count + 1) });
        }

        public void SET_PRINT_MODE(string mode, string value) { Record("SET_PRINT_MODE", mode, value); }

        /// <summary>
        /// The data is recorded as given; the stand-in never decodes it.
        /// </summary>
        public void ADD_PRINT_DATA(string name, string data) { Record("ADD_PRINT_DATA", name, data); }

        /// <summary>
        /// "-1" is the system's default printer, the only index the library asks for; empty where
        /// no printer is installed.
        /// </summary>
        public object GET_PRINTER_NAME(string printerIndex)
        {
            Record("GET_PRINTER_NAME", printerIndex);
            return new PrinterSettings().PrinterName;
        }

        public void SET_PRINTER_INDEX(object printer) { Record("SET_PRINTER_INDEX", printer); }

        public void SET_PRINT_COPIES(int copies) { Record("SET_PRINT_COPIES", copies); }

        public void SET_PRINT_STYLE(string style, int value) { Record("SET_PRINT_STYLE", style, value); }

        public void SET_PRINT_STYLEA(string item, string style, string value) { Record("SET_PRINT_STYLEA", item, style, value); }

        public void SET_PRINT_CONTENT(string item, string content) { Record("SET_PRINT_CONTENT", item, content); }

        public void ADD_PRINT_TEXT(string top, string left, string width, string height, string text) { Record("ADD_PRINT_TEXT", top, left, width, height, text); }

        public void ADD_PRINT_BARCODE(string top, string left, string width, string height, string codeType, string value) { Record("ADD_PRINT_BARCODE", top, left, width, height, codeType, value); }

        public void ADD_PRINT_IMAGE(string top, string left, string width, string height, string image) { Record("ADD_PRINT_IMAGE", top, left, width, height, image); }

        #endregion

        #region 输出

        /// <summary>
        /// 打印
        /// </summary>
        public void PRINT() { WriteJob("PRINT"); }

        /// <summary>
        /// 预览
        /// </summary>
        public void PREVIEW() { WriteJob("PREVIEW"); }

        private void Record(string name, params object[] args)
        {
            string call = name + "(" + string.Join(", ", args) + ")";
            if (_pages.Count == 0)
                _jobCalls.Add(call);
            else
                _pages[_pages.Count - 1].Add("  " + call);
        }

        private void WriteJob(string verb)
        {
            Console.WriteLine(verb + " " + _taskName);
            foreach (string line in _jobCalls.Concat(_pages.SelectMany(page => page)))
                Console.WriteLine(line);

            _jobCalls.Clear();
            _pages.Clear();
        }

        #endregion
    }
}
