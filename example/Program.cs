/*
 * Builds two waybill contents and queues them on one Printer, then previews and prints them. Each
 * content has the same addresses, phones and sender, two service entries and two seller items;
 * only the waybill code and consignee name vary. The printer gets an identity and a null licence.
 * Preview has to come before Print: the tests here expect Print to empty the queue and a Preview
 * on an empty queue to throw.
 */
using System.Collections.Generic;
using CaiNiaoPrintEx;

namespace Example
{
    /// <summary>
    /// A caller of the library: queues two waybills, previews them, then prints them.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The second seller item is a barcode whose value is the waybill code itself. Positions
        /// and sizes are given as millimetre strings.
        /// </summary>
        private static PrintContent Waybill(string waybillCode, string consigneeName)
        {
            return new PrintContent
            {
                WaybillCode = waybillCode,
                ConsigneeName = consigneeName,
                ConsigneePhone = "13800000000",
                ConsigneeAddress = "浙江省杭州市西湖区文三路1号",
                SendName = "李四",
                SendPhone = "13900000000",
                ShippingAddress = "上海市浦东新区世纪大道2号",
                PrintSeviceContentList = new List<PrintSeviceContent>
                {
                    new PrintSeviceContent { Key = EPrintSeviceContent.代收金额, Value = "50" },
                    new PrintSeviceContent { Key = EPrintSeviceContent.付款方式, Value = "寄付" }
                },
                SellerDefinitonContents = new List<SellerDefinitonParameter>
                {
                    new SellerDefinitonParameter { Top = "150mm", Left = "5mm", Width = "60mm", Height = "8mm", Value = "易碎品，轻放" },
                    new SellerDefinitonParameter { PrintType = EPrintType.BarCode, Top = "160mm", Left = "5mm", Width = "80mm", Height = "15mm", Value = waybillCode }
                }
            };
        }

        private static void Main()
        {
            // AppKey and Seller_ID must both be non-empty. The tests expect the constructor to
            // throw when either one is empty.
            Printer printer = new Printer(new PrinterIdentityParameter { AppKey = "k", Seller_ID = "s" }, null);
            printer.AddPrintContent(Waybill("9890000000001", "张三"));
            printer.AddPrintContent(Waybill("9890000000002", "王五"));
            printer.Preview();
            printer.Print();
        }
    }
}
