namespace SolteTro.LR.Reserve
{
    using System.Runtime.CompilerServices;

    using System.Windows.Forms;

    public partial class frmReserve : Form
    {
        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && IHfS1zN3MZE != null)
            {
                IHfS1zN3MZE.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
