namespace CaiNiaoPrintEx
{
    #region public 枚举
    /// <summary>
    /// 打印机服务内容
    /// </summary>
    public enum EPrintSeviceContent
    {
        /// <summary>
        /// Each member must have a case in GetPrintContentClassName; a member without one throws
        /// when it is printed.
        /// </summary>
        保价金额,
        保价费用,
        代收金额,
        到付金额,
        返款周期,
        签单返回,
        送货进仓,
        夜间服务,
        限时达,
        配送环境,
        计费重量,
        投递费用,
        业务类型,
        第三方地区,
        发件日期,
        付款方式,
        月结账号
    }

    /// <summary>
    /// 卖家自定义值类型
    /// </summary>
    public enum EValueType
    {
        /// <summary>
        /// 纯文本内容
        /// </summary>
        TextValue,
        /// <summary>
        /// 简单列表格式，格式串：column1’’clolumn2’‘column3；value1‘’value2‘’value3
        /// </summary>
        ColumnFormat,
        /// <summary>
        /// 图片路径
        /// </summary>
        Image,
        /// <summary>
        /// GetData方式
        /// </summary>
        GetData
    }
    /// <summary>
    /// 打印支持的控件类型
    /// </summary>
    public enum EPrintType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text,
        /// <summary>
        /// 条码
        /// </summary>
        BarCode,
        /// <summary>
        /// 二维码
        /// </summary>
        QRCode,
        /// <summary>
        /// 图片
        /// </summary>
        Image
    }
    #endregion
}
