namespace SolteTro.LR.Reserve
{
   
    public partial class ReserveFrm : System.Windows.Forms.Form
    {
    }
}
