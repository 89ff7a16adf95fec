using System.Windows.Forms;
using C1.Win.C1FlexGrid;
namespace CRM.Manage
{
    public partial class UserTaskInFo : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserTaskInFo()
        {
            //初始化界面
            this.InitializeComponent();
        }
    }
}
