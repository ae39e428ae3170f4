namespace CaiNiaoPrintEx
{
    /// <summary>
    /// 打印服务内容
    /// </summary>
    public class PrintSeviceContent
    {
        /// <summary>
        /// Key
        /// </summary>
        public EPrintSeviceContent Key { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public string Value { get; set; }
    }
}
