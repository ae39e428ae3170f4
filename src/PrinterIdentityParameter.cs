namespace CaiNiaoPrintEx
{
    /// <summary>
    /// Both values go into the identity string sent when a Printer is constructed; the object
    /// itself must not be null.
    /// </summary>
    public class PrinterIdentityParameter
    {
        /// <summary>
        /// 用户标识
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        public string Seller_ID { get; set; }
    }
}
