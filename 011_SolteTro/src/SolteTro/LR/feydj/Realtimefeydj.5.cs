/*
 * Switches a set of form controls between two states: true shows a red warning label, disables one
 * control and enables two others, while false blanks the label, colours it blue and reverses all
 * three enabled flags.
 */
namespace SolteTro.LR.feydj
{
    using SolteTro.LR;
    using SolteTro.LR.feydj;
    using SolteTro.LR.Properties;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class Realtimefeydj : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGuestState(bool IsTrue)
        {
            // With false the label text is empty, so its blue colour only shows once other code
            // assigns new text.
            if (IsTrue)
            {
                k3cqAOgjpam.ForeColor = Color.Red;
                this.k3cqAOgjpam.Text = "No Guest No";
                this.MvkqAfQIhvB.Enabled = false;
                this.uddqA3b6qKq.Enabled = true;
                this.xBGqAi8Br3R.Enabled = true;
            }
            else
            {
                this.k3cqAOgjpam.ForeColor = Color.Blue;
                this.k3cqAOgjpam.Text = "";
                this.MvkqAfQIhvB.Enabled = true;
                this.uddqA3b6qKq.Enabled = false;
                this.xBGqAi8Br3R.Enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void keqqAGBUa40(object a, EventArgs b)
        {
        }
    }
}
