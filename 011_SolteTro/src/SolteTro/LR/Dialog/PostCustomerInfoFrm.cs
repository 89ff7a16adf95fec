// The customer-info post that MainFrm opens before queueing it, which no file holds (written from its caller): the
// session, visitor id, source page and keyword are shown, the product id is edited.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class PostCustomerInfoFrm : FieldDialog
    {
        public TextBox textBox_sessionid, textBox_uuid, textBox_fromurl, textBox_keyword, textBox_productid;

        public PostCustomerInfoFrm()
        {
            textBox_sessionid = AddRow("sessionid", new TextBox { ReadOnly = true });
            textBox_uuid = AddRow("uuid", new TextBox { ReadOnly = true });
            textBox_fromurl = AddRow("fromurl", new TextBox { ReadOnly = true });
            textBox_keyword = AddRow("keyword", new TextBox { ReadOnly = true });
            textBox_productid = AddRow("productid", new TextBox());
            AddButtons();
        }
    }
}
