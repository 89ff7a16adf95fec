/*
 * fi processes pending window messages with Application.DoEvents, then passes fj to LraAction as
 * an Action; any exception from either step is caught and ignored.
 */
using System;
using System.Windows.Forms;
using LRAnalysis.LRData;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void fi()
        {
            try
            {
                Application.DoEvents();
                this.LraAction(new System.Action(fj));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
