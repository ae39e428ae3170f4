/*
 * Carries the per-page setup values that Printer.SetPrintInit sends to the control. The
 * constructor starts from built-in defaults, then overrides Top, Left, Width, Height, Copies,
 * IsPrintLogo, SellerDefinitonKey and SellerDefinitonConfig with values from the CaiNiaoPrintEx
 * section of CaiNiaoPrintEx.ini in the application base directory. Each GetIni helper falls back
 * to the given default when the key is missing, empty or does not parse. CP_CODE, CONFIG, TaskName
 * and PrinterName are never read from the file.
 */
using System;

namespace CaiNiaoPrintEx
{
    /// <summary>
    /// 打印机初始化参数
    /// </summary>
    public class PrinterInitParameter
    {
        #region private 字段
        /// <summary>
        /// Default of one copy; the Copies setter rejects zero and negative values.
        /// </summary>
        private int _copies = 1;
        private bool _isPrintLogo = true;
        /// <summary>
        /// Width and height are in millimetres, since SetPrintInit appends "mm"; the default page
        /// is 100 by 180.
        /// </summary>
        private Decimal _width = 100;
        private Decimal _height = 180;
        /// <summary>
        /// Passed as the last argument of PRINT_INITA; the ini file does not override it.
        /// </summary>
        private string _taskName = "菜鸟电子面单打印";
        /// <summary>
        /// Printer uses this as the item name under which PrintContent.SellerDefinitonContent is
        /// written.
        /// </summary>
        private string _sellerDefinitonKey = "DefaultConfig";
        /// <summary>
        /// Sent as ProgramData when non-empty; a SellerDefinitonConfig entry in the ini file
        /// replaces it.
        /// </summary>
        private string _sellerDefinitonConfig = @"@w0Luru1dt1vovf0ncLzatfvfptencG0kw1astLrpuf0ncKLuru1qyw5LBfaqveW9mb0ksvrftte9nty0dqOncLTquK5mruzuxq0ksvrftvaHBMvSufautd0WdqPjvevnmt00dqOncLTquK5xsurusf0ncKLuru1qyw5LBfaqveW9mb0ksvrftte9mZC4dqOncLTquK5iruLhsfrDdqPjvevnugfUzwXqufrmptm3ob0ksvrftte9nZyncG0kw1astKzptLrdt0XpuL0ncKLuru0Xps0XnJC3nZiWob0kdqPBq0Xau1njtKrfwf0ncKLuru0XptincG0kw0L0zw1oyw1Lxq0ksvrftte9rgvMyxvSDenVBMzPzW0kdqPBve1wrvjtsu9oxq0kve1wrvjtsu9optiWmtuTmdKTmtKTmteTmJuncLTjvevnru5exq0k";
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public PrinterInitParameter()
        {
            // Every new instance reads the ini file once per key, so each PrintContent created,
            // which builds its own instance, causes eight reads.
            Top = GetIniDecimalValue("Top", 0);
            Left = GetIniDecimalValue("Left", 0);
            _width = GetIniDecimalValue("Width", _width);
            _height = GetIniDecimalValue("Height", _height);
            _copies = GetIniIntValue("Copies", _copies);
            _isPrintLogo = GetIniBoolValue("IsPrintLogo", _isPrintLogo);
            _sellerDefinitonKey = GetIniStringValue("SellerDefinitonKey", _sellerDefinitonKey);
            _sellerDefinitonConfig = GetIniStringValue("SellerDefinitonConfig", _sellerDefinitonConfig);
        }

        private bool GetIniBoolValue(string key, bool defaultValue)
        {
            bool value;
            string s = Tool.ReadIni("CaiNiaoPrintEx", "CaiNiaoPrintEx", key);
            // bool.TryParse accepts "true" or "false" in any letter case. When it fails, "1" and
            // "0" are also accepted, and anything else, such as "yes", gives the default.
            if (string.IsNullOrEmpty(s) || !bool.TryParse(s, out value))
            {
                if (s == "1")
                    value = true;
                else if (s == "0")
                    value = false;
                else
                    value = defaultValue;
            }

            return value;
        }

        private decimal GetIniDecimalValue(string key, decimal defaultValue)
        {
            decimal value;
            string s = Tool.ReadIni("CaiNiaoPrintEx", "CaiNiaoPrintEx", key);
            // Parsing uses the current culture's number format; text that fails, such as "abc",
            // gives the default.
            if (string.IsNullOrEmpty(s) || !decimal.TryParse(s, out value))
                value = defaultValue;

            return value;
        }

        private int GetIniIntValue(string key, int defaultValue)
        {
            int value;
            string s = Tool.ReadIni("CaiNiaoPrintEx", "CaiNiaoPrintEx", key);
            // A value such as "2.5" fails int parsing and gives the default.
            if (string.IsNullOrEmpty(s) || !int.TryParse(s, out value))
                value = defaultValue;

            return value;
        }

        private string GetIniStringValue(string key, string defaultValue)
        {
            string s = Tool.ReadIni("CaiNiaoPrintEx", "CaiNiaoPrintEx", key);

            // An empty ini value cannot clear a setting; it yields the default instead.
            return string.IsNullOrEmpty(s) ? defaultValue : s;
        }

        #region public 属性
        /// <summary>
        /// 打印模式
        /// </summary>
        public string CP_CODE { get; set; }

        /// <summary>
        /// 打印配置
        /// </summary>
        public string CONFIG { get; set; }

        /// <summary>
        /// 打印内容顶部偏移
        /// </summary>
        public Decimal Top { get; set; }

        /// <summary>
        /// 打印内容左边偏移
        /// </summary>
        public Decimal Left { get; set; }

        /// <summary>
        /// 打印内容宽度
        /// </summary>
        public Decimal Width { get { return _width; } set { _width = value; } }

        /// <summary>
        /// 打印内容高度
        /// </summary>
        public Decimal Height { get { return _height; } set { _height = value; } }

        /// <summary>
        /// 打印任务名
        /// </summary>
        public string TaskName { get { return _taskName; } set { _taskName = value; } }

        /// <summary>
        /// 打印机名称，如："EPSON LQ-630KⅡ(网络)LPT1:"，
        /// 另外传入”-1”表示使用系统默认打印机，但一般不建议使用，
        /// 避免用户切换电脑默认打印机后影响正常打印
        /// 如果不赋值，则系统默认打印机
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// 打印份数,≥1,>999不打印
        /// 缺省1
        /// </summary>
        public int Copies { get { return _copies; } set { if (value <= 0) throw new ArgumentOutOfRangeException("value", "打印份数必须大于等于1"); _copies = value; } }

        /// <summary>
        /// 是否打印Logo
        /// </summary>
        public bool IsPrintLogo { get { return _isPrintLogo; } set { _isPrintLogo = value; } }

        /// <summary>
        /// 卖家自定义打印配置的PrintKey，如：DefaultConfig
        /// </summary>
        public string SellerDefinitonKey { get { return _sellerDefinitonKey; } set { _sellerDefinitonKey = value; } }

        /// <summary>
        /// 卖家自定义打印配置
        /// </summary>
        public string SellerDefinitonConfig { get { return _sellerDefinitonConfig; } set { _sellerDefinitonConfig = value; } }
        #endregion
    }
}
