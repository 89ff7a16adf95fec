/*
 * Declares a partial Windows Forms dialog whose constructor does nothing beyond calling
 * InitializeComponent.
 */
using System.Windows.Forms;
using SolteTro.LR.DS;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR.Dialog
{
    public partial class MKP_SetOperator : Form
    {

        #region "CONSTRUCTOR"

        public MKP_SetOperator()
        {
            InitializeComponent();
        }

        #endregion

    }
}
