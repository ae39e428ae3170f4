using System.Windows.Forms;

namespace CaiNiaoPrintEx
{
    /// <summary>
    /// 菜鸟打印空间
    /// </summary>
    public partial class CaiNiaoPrinter : UserControl
    {
        /// <summary>
        /// 菜鸟打印控件
        /// </summary>
        public AxCaiNiaoPrint.AxCaiNiaoPrintX Printer { get { return this.axCaiNiaoPrintX1; } }

        /// <summary>
        /// 构造
        /// </summary>
        public CaiNiaoPrinter()
        {
            // The hosted component is created here from the state saved in resources, and Printer
            // returns it afterwards.
            InitializeComponent();
        }
    }
}
