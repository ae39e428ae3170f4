using System;
using System.Collections.Generic;

namespace CaiNiaoPrintEx
{
    /// <summary>
    /// 打印内容
    /// </summary>
    public class PrintContent
    {
        /// <summary>
        /// The list is created up front so SetPrintContent can read its Count without a null check;
        /// an empty list means no service line is sent.
        /// </summary>
        private List<PrintSeviceContent> _printSeviceContentList = new List<PrintSeviceContent>();
        /// <summary>
        /// Each content gets its own init parameter, so each one reads the INI file when
        /// constructed.
        /// </summary>
        private PrinterInitParameter _initParameter = new PrinterInitParameter();

        #region public 属性
        /// <summary>
        /// 快递产品类型编码
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 短地址
        /// </summary>
        public string ShortAddress { get; set; }
        /// <summary>
        /// 集包地名称
        /// </summary>
        public string PackageCenterName { get; set; }
        /// <summary>
        /// 集包地代码
        /// </summary>
        public string PackageCenterCode { get; set; }
        /// <summary>
        /// 寄件人姓名
        /// </summary>
        public string SendName { get; set; }
        /// <summary>
        /// 寄件人电话
        /// </summary>
        public string SendPhone { get; set; }
        /// <summary>
        /// 寄件人地址
        /// </summary>
        public string ShippingAddress { get; set; }
        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string ConsigneeName { get; set; }
        /// <summary>
        /// 收件人电话
        /// </summary>
        public string ConsigneePhone { get; set; }
        /// <summary>
        /// 收件人地址
        /// </summary>
        public string ConsigneeAddress { get; set; }
        /// <summary>
        /// 物流运单号
        /// </summary>
        public string WaybillCode { get; set; }
        /// <summary>
        /// 分拨中心名称
        /// </summary>
        public string ShippingBranchName { get; set; }
        /// <summary>
        /// 分拨中心代码
        /// </summary>
        public string ShippingBranchCode { get; set; }
        /// <summary>
        /// 发件日期
        /// </summary>
        public string ExtSendDate { get; set; }
        /// <summary>
		/// SF丰业务类型
        /// </summary>
        public string ExtSfBizType { get; set; }
        /// <summary>
        /// 寄件人城市
        /// </summary>
        public string ShippingAddressCity { get; set; }

        /// <summary>
        /// 打印服务内容列表
        /// </summary>
        public List<PrintSeviceContent> PrintSeviceContentList
        {
            // The getter hands out the live list, so callers may add items to it directly instead
            // of assigning a new one.
            get { return _printSeviceContentList; }
            set
            {
                // Null is rejected because Printer reads Count on this list for every content it
                // prints.
                if (value == null)
                    throw new ArgumentNullException("value", "PrintSeviceContentList不能设置为null");

                _printSeviceContentList = value;
            }
        }

        /// <summary>
        /// 打印初始化参数
        /// </summary>
        public PrinterInitParameter InitParameter
        {
            get { return _initParameter; }
            set
            {
                // Null is rejected because every page reads its offsets, size, printer and copies
                // from this object.
                if (value == null)
                    throw new ArgumentNullException("value", "InitParameter不能设置为null");

                // Replacing the object drops any values read from the INI file unless the new one
                // was built the same way.
                _initParameter = value;
            }
        }

        /// <summary>
        /// 自定义打印内容
        /// </summary>
        public string SellerDefinitonContent { get; set; }

        /// <summary>
        /// 卖家自定义打印内容
        /// </summary>
        public List<SellerDefinitonParameter> SellerDefinitonContents { get; set; }

        #endregion
    }
}
