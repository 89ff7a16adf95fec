using System;
using System.Windows.Forms;
using SolteTro.LR.feydj;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        private void button2_Click(object sender, EventArgs e)
        {
            frmChatKind frmChatKind = new frmChatKind();
            if (frmChatKind.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // This flag is set before the refresh so the reload runs under the newly chosen
            // category, and the old search text and list are cleared first.
            ANAqHfYGS0J = true;
            tRXq4A5KYje.Text = "";
            wbiq4IXUxWe.Clear();
            refreshBtnClick();
        }

        private void loadState()
        {
            string[] array = new string[3]
            {
                FirstStateText(),
                SecondStateText(),
                ThirdStateText()
            };
            eVIqhNI5F5B.Items.Clear();
            eVIqhNI5F5B.Items.AddRange(array);
            // An empty list leaves nothing selected (-1) instead of an out-of-range index.
            eVIqhNI5F5B.SelectedIndex = (array.Length > 0) ? 0 : (-1);
        }

        private void loadChat()
        {
            string[] array = ReadViewList().Split(new char[1] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            WNFqhELMsge.Items.Clear();
            WNFqhELMsge.Items.AddRange(array);
            WNFqhELMsge.SelectedIndex = (array.Length > 0) ? 0 : (-1);
        }

        private int GetViewIndex()
        {
            // A disabled view list reports -1, the same as no match.
            return WNFqhELMsge.Enabled ? WNFqhELMsge.FindStringExact(WNFqhELMsge.Text) : (-1);
        }

        public int ViewIndex
        {
            get
            {
                return WNFqhELMsge.Enabled ? WNFqhELMsge.FindStringExact(WNFqhELMsge.Text) : (-1);
            }
            set
            {
                // Out-of-range values fall back to the first view, or to -1 when the list is
                // empty.
                WNFqhELMsge.SelectedIndex = (value > -1 && value < WNFqhELMsge.Items.Count) ? value : ((WNFqhELMsge.Items.Count > 0) ? 0 : (-1));
            }
        }

        private void history_GongJiHandle(object sender, Historyfeydj.GongJiEventArgs e)
        {
            try
            {
                // A report is already being sent; a second click is ignored rather than queued,
                // since the worker runs one job at a time.
                if (nGjq4ipht6G.IsBusy)
                {
                    return;
                }
                object current = w5Gq4Njmtv5.Current;
                if (current == null)
                {
                    MessageBox.Show(NoRecordSelectedText());
                    return;
                }
                gongji dialog = new gongji();
                // IP information is preferred; the caller number is parsed only when the IP gives
                // nothing, and the dialog is told which source was used.
                string[] array = ParseIpInfo(e.strIP);
                if (array == null)
                {
                    array = ParseCidInfo(e.strCID);
                    if (array == null)
                    {
                        MessageBox.Show(NoVisitorInfoText());
                        return;
                    }
                    dialog.FromCid = true;
                }
                else
                {
                    dialog.FromIp = true;
                }
                // The parsed array is read at indexes 2, 3 and 4, so a non-null result must have
                // at least five entries.
                dialog.Country = array[2];
                dialog.Isp = array[4];
                dialog.Region = array[3];
                dialog.LoadData();
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string siteid = PublicData.siteid;
                string operatorName = GetOperatorName();
                string operatorId = GetOperatorId();
                string cid = "";
                string ip = "";
                if (dialog.BlockByCid)
                {
                    cid = e.strCID;
                }
                else
                {
                    ip = e.strIP;
                }
                // The controls are locked before the worker starts so no other action can run
                // until the report finishes.
                R8Rq4uHiFY5.Enabled = false;
                uvmq4LLplll.Enabled = false;
                h3Pq4TPJIXP.Enabled = false;
                eGJqhSvSuIA.Enabled = PhBq4a7O0BQ.Enabled = SJtq4B1A4lJ.Enabled = button2.Enabled = button10.Enabled = button3.Enabled = button4.Enabled = button8.Enabled = uVGq41BPrpB.Enabled = hmjq4QSttaS.Enabled = Lksqh6bic6t.ExportEnabled = Lksqh6bic6t.DetailEnabled = Lksqh6bic6t.GongJiEnabled = false;
                dUoq4PC1P4Z.Value = 0;
                dUoq4PC1P4Z.Visible = true;
                ORwq47n1pKk.Enabled = true;
                Fovq4xlpdJV.Text = SendingReportText();
                c2pqHWtxxQF = "";
                UseWaitCursor = true;
                // The worker reads this array by position: slots 2 and 3 hold only the chosen
                // block target (the other stays empty), while slots 9 and 11 always carry the
                // visitor's caller number and IP whichever was chosen.
                nGjq4ipht6G.RunWorkerAsync(new string[12]
                {
                    siteid,
                    operatorName,
                    cid,
                    ip,
                    dialog.Category,
                    dialog.Content,
                    dialog.Remark,
                    operatorId,
                    "",
                    e.strCID,
                    "",
                    e.strIP
                });
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }
    }
}
