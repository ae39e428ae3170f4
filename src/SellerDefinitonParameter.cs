using System;

namespace CaiNiaoPrintEx
{
    /// <summary>
    /// 发货人自定义打印信息
    /// </summary>
    public class SellerDefinitonParameter
    {
        /// <summary>
        /// A new item defaults to plain text printed as text.
        /// </summary>
        private EValueType _valueType = EValueType.TextValue;
        private EPrintType _printType = EPrintType.Text;
        /// <summary>
        /// 值类型
        /// </summary>
        public EValueType ValueType { get { return _valueType; } set { _valueType = value; } }

        /// <summary>
        /// 值来源
        /// </summary>
        public string ValueFrom { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 打印类型
        /// </summary>
        public EPrintType PrintType { get { return _printType; } set { _printType = value; } }

        /// <summary>
        /// 上边
        /// </summary>
        public string Top { get; set; }

        /// <summary>
        /// 左边
        /// </summary>
        public string Left { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public string Width { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public string Height { get; set; }

        /// <summary>
        /// 条码类型
        /// </summary>
        public string CodeType { get; set; }
    }
}
