using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.BaseClass;
using SolteTro.LR.MessageHelper; 

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContacts : Form
    { 
        
        private void Frm_MyContacts_Load(object sender, EventArgs e)
        {
            IsLoad();
        }

        private void IsLoad()
        {
            // A second load while the worker still runs is ignored, because RunWorkerAsync on a
            // busy worker throws.
            if (kFdEw9mbWmP.IsBusy)
            {
                return;
            }

            // An empty or null stored tick means no sync has happened, so DateTime.MinValue ticks
            // ask the worker for every contact.
            if (Getdowntick() == "")
            {
                IyVElhHr6l3 = System.DateTime.MinValue.Ticks.ToString();
            }
            else
            {
                IyVElhHr6l3 = Getdowntick();
            }

            tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;

            // These controls stay disabled and the wait cursor stays on while the background load
            // runs.
            p8dEOsXku2e.Enabled = aUxEOO7mlLi.Enabled = false;

            dPiEwgPONKr.Enabled = BLAEwljMxC6.Enabled
               = kgnEwWG8Tfb.Enabled
               = op0EObroPq0.Enabled
               = gTjEOAAVLvB.Enabled
               = s1pEODguAcN.Enabled 
               = MbTEOpNpqDM.Enabled = false;

            ffhElnNCP4v = StringConstant.ActorType_Client;
            UseWaitCursor = true;

            kFdEw9mbWmP.RunWorkerAsync(new object[] { PublicData.siteid, IyVElhHr6l3 });
        }


        private void fpProcessing()
        {
            // Adds a shrinking step to the bar: 5.2 up to 65, 1.6 up to 85, 0.2 up to 95, then
            // 0.04 until 100. From zero the bar passes 65 after 13 calls, and 85 after 13 more.
            if (tk2EOLMZKjP.Value >= 65)
            {
                if (tk2EOLMZKjP.Value >= 85)
                {
                    if (tk2EOLMZKjP.Value >= 95)
                    {
                        if (tk2EOLMZKjP.Value >= 100)
                        {
                            return;
                        }
                        PgvElLCBxyb += 0.04;
                    }
                    else
                    {
                        PgvElLCBxyb += 0.2;
                    }
                }
                else
                {
                    PgvElLCBxyb += 1.6;
                }
            }
            else
            {
                PgvElLCBxyb += 5.2;
            }
            // The float runs past 100 after the last small step, so only values up to 100 reach
            // the bar's Value.
            if (PgvElLCBxyb <= 100.0)
            {
                tk2EOLMZKjP.Value = Convert.ToInt32(PgvElLCBxyb);
            }
        }

    }
}
