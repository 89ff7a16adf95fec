namespace SolteTro.LR.Reserve
{
    public partial class frmReserve : System.Windows.Forms.Form
    {
    }
}
