// The names the CRM task list reads the page count and the row count under.
namespace WeiXin.Models
{
    public partial class PagingParam
    {
        public int TotalPages { get => PageTotal; set => PageTotal = value; }
        public int Total { get => RowTotal; set => RowTotal = value; }
    }
}
