/*
 * Drives the ActiveX waybill printing control. A Printer sends its identity once, at construction.
 * Callers then queue PrintContent objects and call Print or Preview. Both paths go through
 * SetPrintContent(list): it applies the license, starts the page setup from the first item's
 * PrinterInitParameter and opens a new page for each later item. It then writes each item's fixed
 * waybill fields, its joined service string and its seller-defined elements. Print sends the queue
 * in batches of up to 20 and removes what it has sent, while Preview sends the whole queue at once
 * and keeps it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CaiNiaoPrintEx
{
    /// <summary>
    /// 打印机
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// Optional; when not null, it is applied again through SET_LICENSES at the start of every
        /// batch and every preview.
        /// </summary>
        private PrinterLicenseParameter _printerLicenseParameter;
        /// <summary>
        /// Each Printer builds its own CaiNiaoPrinter user control and keeps only the hosted
        /// control. Field initializers run before the constructor body, so the identity call in the
        /// constructor can already use it.
        /// </summary>
        private AxCaiNiaoPrint.AxCaiNiaoPrintX _printer = new CaiNiaoPrinter().Printer;
        /// <summary>
        /// Queue of pages waiting to be sent. Items are held by reference, so changing a
        /// PrintContent after adding it, but before Print or Preview, changes what is sent.
        /// </summary>
        private List<PrintContent> _printContentList = new List<PrintContent>();

        /// <summary>
        /// 构造打印机
        /// </summary>
        /// <param name="printerIdentityParameter">声明识别参数，不能为null</param>
        /// <param name="printerLicenseParameter">声明授权参数，可空</param>
        public Printer(PrinterIdentityParameter printerIdentityParameter, PrinterLicenseParameter printerLicenseParameter)
        {
            // The license is stored before the identity is sent. A null identity makes the
            // constructor throw ArgumentNullException, and a rejected identity throws with the
            // parameter string in the message.
            _printerLicenseParameter = printerLicenseParameter;
            SetPrintIdentity(printerIdentityParameter);
        }

        /// <summary>
        /// 设置菜鸟打印组件的身份信息
        /// </summary>
        /// <param name="printerIdentityParameter"></param>
        private void SetPrintIdentity(PrinterIdentityParameter printerIdentityParameter)
        {
            if (printerIdentityParameter == null)
                throw new ArgumentNullException("printerIdentityParameter", "菜鸟打印组件的认证参数不能为空");

            // Builds a query-like string; for example, AppKey "k1" and Seller_ID "s1" give
            // "AppKey=k1&Seller_ID=s1".
            string para = Tool.ConcatKeyAndValue("AppKey", printerIdentityParameter.AppKey, "Seller_ID", printerIdentityParameter.Seller_ID);
            // The control's result goes through Convert.ToBoolean, and a false result stops
            // construction with an exception.
            if (!Convert.ToBoolean(_printer.SET_PRINT_IDENTITY(para)))
                throw new Exception(string.Format("设置菜鸟打印组件的身份信息失败，参数：{0}", para));
        }

        #region public 方法

        /// <summary>
        /// 增加打印内容
        /// </summary>
        /// <param name="printContent">打印内容</param>
        public void AddPrintContent(PrintContent printContent)
        {
            if (printContent == null)
                throw new ArgumentNullException("printContent");

            _printContentList.Add(printContent);
        }
        /// <summary>
        /// 增加打印内容
        /// </summary>
        /// <param name="printContentList">打印内容</param>
        public void AddPrintContent(List<PrintContent> printContentList)
        {
            if (printContentList == null)
                throw new ArgumentNullException("printContentList");

            // AddRange copies the elements, so later changes to the passed list do not alter the
            // queue, although the PrintContent objects themselves are shared.
            _printContentList.AddRange(printContentList);
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void Print()
        {
            // An empty queue is an error rather than a no-op, for Print and for Preview alike.
            if (_printContentList.Count == 0)
                throw new Exception("未添加任何打印数据");

            List<PrintContent> batch = new List<PrintContent>();
            for (int i = 0; i < _printContentList.Count; i++)
            {
                batch.Add(_printContentList[i]);
                // A batch closes at every 20th item or at the last item. With 45 queued, i reaches
                // 19, and 20 pages are sent and removed; i then restarts at 0 on the 25 left and
                // another 20 go out; finally i reaches 4 as the last of 5, and those 5 are sent.
                if (i == _printContentList.Count - 1 || (i + 1) % 20 == 0)
                {
                    // Page setup and content for the batch must be written before PRINT. Clearing
                    // the batch afterwards only empties the local list, since SetPrintContent has
                    // already passed every item's values to the control.
                    SetPrintContent(batch);
                    batch.Clear();
                    _printer.PRINT();
                    // A printed batch leaves the queue at once, and counting starts again on what
                    // is left, so an exception partway leaves only the unprinted items queued.
                    _printContentList.RemoveRange(0, i + 1);
                    i = -1;
                }
            }

            _printContentList.Clear();      //每次打印后清空内容
        }

        /// <summary>
        /// 预览
        /// </summary>
        public void Preview()
        {
            if (this._printContentList.Count == 0)
                throw new Exception("未添加任何预览数据");

            // The whole queue is sent as one job with no 20-item limit. The queue is not cleared,
            // so a later Print or Preview sends these items again.
            SetPrintContent(_printContentList);
            _printer.PREVIEW();
        }
        #endregion

        private void SetPrintContent(List<PrintContent> printContentList)
        {
            // The license goes first in every job, ahead of PRINT_INITA.
            if (_printerLicenseParameter != null)
                SetPrintLicense(_printerLicenseParameter);

            for (int i = 0; i < printContentList.Count; i++)
            {
                // The first item starts the job with PRINT_INITA, using its Top, Left, Width,
                // Height and TaskName. Each later item only opens a new page, so those five values
                // of later items are not used, while their mode, printer, copies and logo settings
                // are still applied.
                SetPrintInit(printContentList[i].InitParameter, i > 0);
                SetPrintContent(printContentList[i]);
            }
        }

        private void SetPrintLicense(PrinterLicenseParameter printerLicenseParameter)
        {
            if (printerLicenseParameter == null)
                return;

            _printer.SET_LICENSES(printerLicenseParameter.CompanyName, printerLicenseParameter.License, printerLicenseParameter.LicenseA, printerLicenseParameter.LicenseB);
        }

        /// <summary>
        /// Sizes are sent as strings with a millimetre suffix, so the defaults Top 0 and Width 100
        /// become "0mm" and "100mm".
        /// </summary>
        private void SetPrintInit(PrinterInitParameter printerInitParameter, bool initNewPage)
        {
            //开始新页或者"页1"直接打印
            if (!initNewPage)
                _printer.PRINT_INITA(printerInitParameter.Top + "mm", printerInitParameter.Left + "mm", printerInitParameter.Width + "mm", printerInitParameter.Height + "mm", printerInitParameter.TaskName);
            else
                _printer.NewPageA();

            // Sends "CP_CODE=<code>&CONFIG=<config>" under the CAINIAOPRINT_MODE key; null values
            // leave that part empty, as in "CP_CODE=&CONFIG=".
            _printer.SET_PRINT_MODE("CAINIAOPRINT_MODE", Tool.ConcatKeyAndValue("CP_CODE", printerInitParameter.CP_CODE, "CONFIG", printerInitParameter.CONFIG));

            // The seller configuration is added as ProgramData only when it is non-empty; unless
            // changed, it holds the built-in configuration from PrinterInitParameter.
            if (!string.IsNullOrEmpty(printerInitParameter.SellerDefinitonConfig))
                _printer.ADD_PRINT_DATA("ProgramData", printerInitParameter.SellerDefinitonConfig);

            if (!string.IsNullOrEmpty(printerInitParameter.PrinterName))
                _printer.SET_PRINTER_INDEX(printerInitParameter.PrinterName);
            else
            {
                // With no printer name set, the control is asked for the name under "-1", and that
                // result is then selected.
                object printerName = _printer.GET_PRINTER_NAME("-1");
                _printer.SET_PRINTER_INDEX(printerName);
            }

            // Copies is at least 1 when set through the property, whose setter rejects lower
            // values.
            _printer.SET_PRINT_COPIES(printerInitParameter.Copies);
            // IsPrintLogo true passes "0" and false passes "1" for the PreviewOnly style of the
            // upper logo; the next line does the same for the lower logo.
            _printer.SET_PRINT_STYLEA("ali_waybill_cp_logo_up", "PreviewOnly", printerInitParameter.IsPrintLogo ? "0" : "1");
            _printer.SET_PRINT_STYLEA("ali_waybill_cp_logo_down", "PreviewOnly", printerInitParameter.IsPrintLogo ? "0" : "1");
        }

        private void SetPrintContent(PrintContent printContent)
        {
            // Each of the sixteen fixed waybill fields is written by name, and values are passed
            // as they are, null included, with no check.
            _printer.SET_PRINT_CONTENT("ali_waybill_product_type", printContent.ProductType);
            _printer.SET_PRINT_CONTENT("ali_waybill_short_address", printContent.ShortAddress);
            _printer.SET_PRINT_CONTENT("ali_waybill_package_center_name", printContent.PackageCenterName);
            _printer.SET_PRINT_CONTENT("ali_waybill_package_center_code", printContent.PackageCenterCode);
            _printer.SET_PRINT_CONTENT("ali_waybill_send_name", printContent.SendName);
            _printer.SET_PRINT_CONTENT("ali_waybill_send_phone", printContent.SendPhone);
            _printer.SET_PRINT_CONTENT("ali_waybill_shipping_address", printContent.ShippingAddress);
            _printer.SET_PRINT_CONTENT("ali_waybill_consignee_name", printContent.ConsigneeName);
            _printer.SET_PRINT_CONTENT("ali_waybill_consignee_phone", printContent.ConsigneePhone);
            _printer.SET_PRINT_CONTENT("ali_waybill_consignee_address", printContent.ConsigneeAddress);
            _printer.SET_PRINT_CONTENT("ali_waybill_waybill_code", printContent.WaybillCode);
            _printer.SET_PRINT_CONTENT("ali_waybill_shipping_branch_name", printContent.ShippingBranchName);
            _printer.SET_PRINT_CONTENT("ali_waybill_shipping_branch_code", printContent.ShippingBranchCode);
            _printer.SET_PRINT_CONTENT("ali_waybill_ext_send_date", printContent.ExtSendDate);
            _printer.SET_PRINT_CONTENT("ali_waybill_ext_sf_biz_type", printContent.ExtSfBizType);
            _printer.SET_PRINT_CONTENT("ali_waybill_shipping_address_city", printContent.ShippingAddressCity);

            // The service item is written only when the list has entries; otherwise the page gets
            // no ali_waybill_service value.
            if (printContent.PrintSeviceContentList.Count > 0)
            {

                StringBuilder sb = new StringBuilder();
                foreach (PrintSeviceContent item in printContent.PrintSeviceContentList)
                {
                    if (sb.Length > 0)
                        sb.Append(";");

                    // Entries are joined as name=value pairs separated by ";". For example, 保价金额
                    // "100" and 代收金额 "50" give
                    // "ali_waybill_serv_insure_amount=100;ali_waybill_serv_cod_amount=50". An
                    // undefined key throws from GetPrintContentClassName and stops the page.
                    sb.Append(GetPrintContentClassName(item.Key) + "=" + item.Value);
                }

                _printer.SET_PRINT_CONTENT("ali_waybill_service", sb.ToString());
            }

            // Free seller content needs both the content itself and the key from the item's
            // InitParameter. That key is "DefaultConfig" unless the ini file or the caller sets
            // another.
            if (!string.IsNullOrEmpty(printContent.SellerDefinitonContent) && !string.IsNullOrEmpty(printContent.InitParameter.SellerDefinitonKey))
                _printer.SET_PRINT_CONTENT(printContent.InitParameter.SellerDefinitonKey, printContent.SellerDefinitonContent);

            SetSellerDefinitionPrintContent(printContent.SellerDefinitonContents);
        }

        private void SetSellerDefinitionPrintContent(List<SellerDefinitonParameter> sellerDefinitonContents)
        {
            // A null or empty list adds nothing.
            if (sellerDefinitonContents == null || sellerDefinitonContents.Count == 0)
                return;

            foreach (SellerDefinitonParameter item in sellerDefinitonContents)
            {

                switch (item.PrintType)
                {
                    case EPrintType.Text:
                        _printer.ADD_PRINT_TEXT(item.Top, item.Left, item.Width, item.Height, item.Value);
                        break;
                    case EPrintType.BarCode:
                        // A missing CodeType falls back to "128A" for bar codes; QR codes use the
                        // same call with "QRCode" as their fallback.
                        _printer.ADD_PRINT_BARCODE(item.Top, item.Left, item.Width, item.Height, item.CodeType ?? "128A", item.Value);
                        break;
                    case EPrintType.QRCode:
                        _printer.ADD_PRINT_BARCODE(item.Top, item.Left, item.Width, item.Height, item.CodeType ?? "QRCode", item.Value);
                        break;
                    case EPrintType.Image:
                        // Sets the Stretch style to 2 immediately before each image is added.
                        _printer.SET_PRINT_STYLE("Stretch", 2);
                        _printer.ADD_PRINT_IMAGE(item.Top, item.Left, item.Width, item.Height, item.Value);
                        break;
                    default:
                        // Reached only for an integer cast to EPrintType outside its four members,
                        // for example (EPrintType)9.
                        throw new ArgumentOutOfRangeException("item.PrintType", string.Format("不能识别打印类型：{0}", item.PrintType.ToString()));
                }
            }
        }

        /// <summary>
        /// Maps each of the seventeen EPrintSeviceContent members to an item name of the control.
        /// 业务类型 and 发件日期 map to the same names that SetPrintContent also writes from ExtSfBizType
        /// and ExtSendDate.
        /// </summary>
        private string GetPrintContentClassName(EPrintSeviceContent printSeviceContent)
        {
            string className = string.Empty;
            switch (printSeviceContent)
            {
                case EPrintSeviceContent.保价金额:
                    className = "ali_waybill_serv_insure_amount";
                    break;
                case EPrintSeviceContent.保价费用:
                    className = "ali_waybill_serv_insure_fee";
                    break;
                case EPrintSeviceContent.代收金额:
                    className = "ali_waybill_serv_cod_amount";
                    break;
                case EPrintSeviceContent.到付金额:
                    className = "ali_waybill_serv_dest_amount";
                    break;
                case EPrintSeviceContent.返款周期:
                    className = "ali_waybill_serv_cod_arrival_days";
                    break;
                case EPrintSeviceContent.签单返回:
                    className = "ali_waybill_serv_receipt_return_type";
                    break;
                case EPrintSeviceContent.送货进仓:
                    className = "ali_waybill_serv_door_delivery";
                    break;
                case EPrintSeviceContent.夜间服务:
                    className = "ali_waybill_serv_night_delivery";
                    break;
                case EPrintSeviceContent.限时达:
                    className = "ali_waybill_serv_delivery_time_limit";
                    break;
                case EPrintSeviceContent.配送环境:
                    className = "ali_waybill_serv_delivery_enc";
                    break;
                case EPrintSeviceContent.计费重量:
                    className = "ali_waybill_ext_weight";
                    break;
                case EPrintSeviceContent.投递费用:
                    className = "ali_waybill_ext_delivery_fee";
                    break;
                case EPrintSeviceContent.业务类型:
                    className = "ali_waybill_ext_sf_biz_type";
                    break;
                case EPrintSeviceContent.第三方地区:
                    className = "ali_waybill_ext_sf_third_area";
                    break;
                case EPrintSeviceContent.发件日期:
                    className = "ali_waybill_ext_send_date";
                    break;
                case EPrintSeviceContent.付款方式:
                    className = "ali_waybill_ext_payment_type";
                    break;
                case EPrintSeviceContent.月结账号:
                    className = "ali_waybill_ext_custom_code";
                    break;
            }

            // An empty name can only come from a value outside the enum, such as
            // (EPrintSeviceContent)99, which then throws ArgumentOutOfRangeException.
            if (className.Length == 0)
            {
                throw new ArgumentOutOfRangeException("printSeviceContent", string.Format("枚举{0}不包含{1}的定义", "EPrintSeviceContent", printSeviceContent.ToString()));
            }

            return className;
        }
    }
}
