/*
 * These methods keep the task grid zi06iilCEiN in step with task status. A task row is found by
 * matching its name in column 0. SetTaskRowData fills that row, and BuildElapsedMessage builds a
 * status text that can end with an elapsed-time suffix. It may also queue a single follow-up
 * HttpRequestPM in TaskList, using the string ipe6rZH3hbh to remember names already queued.
 * ApplyNodeStatusStyle sets the column 1 style of a node from a state string, and the two caption
 * methods rewrite a target node's caption with an adjusted count after an add or a remove.
 */
using System;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void SetTaskRowData(string taskName, object[] data)
        {
            // The search looks for the task name in column 0 from row 0, ignores case, needs a
            // full match and wraps around; FindRow returns -1 when no row matches.
            int row = zi06iilCEiN.FindRow(taskName, 0, 0, false, true, true);
            if (row <= -1)
                return;

            h4jDGmTSGlmywBAGnZk0(zi06iilCEiN.Rows[row], data);
        }

        private string BuildElapsedMessage(object[] args, int kind, string text, string mode, string taskName)
        {
            // When args has seven or more items, args[6] replaces the text passed in.
            if (args != null && args.Length > 6)
                text = args[6].ToString();
            char separator = ' ';

            // Kinds 5, 6 and 8 wrap args[0] and args[1] in fixed pieces, but only when both are
            // non-null; kind 0 instead appends a formatted piece built from args[2].
            if ((kind == 5 || kind == 6 || kind == 8) && args[0] != null && args[1] != null)
            {
                text = string.Concat(new object[] { text, separator, pHaYxoToIcMst3wBbSa3(64016), args[0], pHaYxoToIcMst3wBbSa3(30166), args[1], pHaYxoToIcMst3wBbSa3(77628) });
            }
            else if (kind == 0)
            {
                text = string.Concat(text, separator, XsBlZfT2YLYQPBi3THEV(n9IuPkTSDXRF3uffaT5l(), pHaYxoToIcMst3wBbSa3(25746), args[2].ToString()));
            }

            // The elapsed suffix is added only when mode is empty or equals the configured value;
            // any other mode returns the text as built so far.
            if (!O9tU9CTZ21dwjaxHyecS(mode, "") && !O9tU9CTZ21dwjaxHyecS(mode, AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK())))
                return text;
            if (kind == 0 || kind >= 10)
                return text;
            // args[3] must hold a DateTime start time; anything else ends processing here, so no
            // suffix is added.
            if (args[3].GetType() != typeof(DateTime))
                return text;

            DateTime started = (DateTime)args[3];
            TimeSpan elapsed = DateTime.Now - started;

            // Tasks running longer than the configured limit are queued once for a follow-up request
            if (taskName != null && kind == 7
                && O9tU9CTZ21dwjaxHyecS(mode, AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()))
                && elapsed.Seconds > mw5qgJTS7IMJ5D8MwVLn(NWfNapT2MHUtISWKd3aK())
                && mw5qgJTS7IMJ5D8MwVLn(NWfNapT2MHUtISWKd3aK()) > 0)
            {
                // ipe6rZH3hbh holds task names joined one after another, each followed by the same
                // terminator. Searching for name plus terminator keeps a task from being queued
                // twice while its name stays in the string.
                if (string.IsNullOrEmpty(ipe6rZH3hbh) || ipe6rZH3hbh.IndexOf(string.Concat(taskName, pHaYxoToIcMst3wBbSa3(123994))) == -1)
                {
                    ipe6rZH3hbh = string.Concat(ipe6rZH3hbh, taskName, pHaYxoToIcMst3wBbSa3(123994));
                    HttpRequestPM request = new HttpRequestPM();
                    request.cmd = (string)pHaYxoToIcMst3wBbSa3(241756);
                    request.sid = taskName;
                    // The Contains check keeps a second request that TaskList already treats as
                    // equal from being added.
                    if (!TaskList.Contains(request))
                        TaskList.Add(request);
                }
            }

            // elapsed.Hours, Minutes and Seconds are components of the TimeSpan, not totals, and
            // only the largest nonzero one is shown. For example, 0h 5m 20s gives 5 with the
            // minute suffix, and 25 hours gives 1 because days are dropped. The limit check above
            // also uses the Seconds component, so 2m 5s counts as 5. Under one second, no suffix
            // is added.
            if (elapsed.Hours > 0)
            {
                text = string.Concat(new object[] { text, separator, YSQ4ZSTSjnVwhiOl1PpN(), elapsed.Hours.ToString(), ikT7bQTScHCkGBkcal27() });
            }
            else if (elapsed.Minutes > 0)
            {
                text = string.Concat(new object[] { text, separator, YSQ4ZSTSjnVwhiOl1PpN(), elapsed.Minutes.ToString(), NMIdCdTSNFZtOjWXPbQa() });
            }
            else if (elapsed.Seconds > 0)
            {
                text = string.Concat(new object[] { text, separator, YSQ4ZSTSjnVwhiOl1PpN(), elapsed.Seconds.ToString(), AMj9fbTSna6ZwLlqsrMs() });
            }
            return text;
        }

        private void ApplyNodeStatusStyle(Node node, Node parentNode, string state, bool collapse, string styleName)
        {
            try
            {
                // Without a grandparent of node, the method returns at once, which also skips the
                // check at the end.
                Node ancestor = parentNode.GetNode(NodeTypeEnum.Parent);
                if (ancestor == null)
                    return;

                if (MUJKQcT9cj6D3Hc7RTGl(state, string.Concat(AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()), pHaYxoToIcMst3wBbSa3(241688)))
                    || MUJKQcT9cj6D3Hc7RTGl(state, string.Concat(AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()), pHaYxoToIcMst3wBbSa3(241708)))
                    || MUJKQcT9cj6D3Hc7RTGl(state, pHaYxoToIcMst3wBbSa3(241790)))
                {
                    v48rOPTSEFdeKNexxMdl(node);

                    bool keep;
                    // keep is false when the form check fails or the window is minimized. For
                    // states other than the 241698 one it is true, and for that state it is the
                    // opposite of collapse.
                    if (!MKSD2TT034PuZ9YoGyWR(this) || WindowState == FormWindowState.Minimized)
                        keep = false;
                    else if (!O9tU9CTZ21dwjaxHyecS(state, string.Concat(AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()), pHaYxoToIcMst3wBbSa3(241698))))
                        keep = true;
                    else
                        keep = !collapse;
                    if (!keep)
                        PR3AEGTSKPcoLigcDYcE(node);

                    // States other than the 241688 one always get style 239712 in column 1; that
                    // state decides from its data row instead.
                    if (!MUJKQcT9cj6D3Hc7RTGl(state, string.Concat(AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()), pHaYxoToIcMst3wBbSa3(241688))))
                    {
                        zi06iilCEiN.SetCellStyle(node.Row.Index, 1, zi06iilCEiN.Styles[pHaYxoToIcMst3wBbSa3(239712)]);
                    }
                    else
                    {
                        string taskName = zi06iilCEiN[node.Row.Index, 0].ToString();
                        DataRow dataRow = (DataRow)Ij7LvQTl2HiK45Q7CV4v(X9Y4qiT2HdTy5dvSNAup(((PublicData)kPcEH6T2nv4dPsNx4uqI()).ods), taskName);
                        CellStyle style;
                        // The threshold is 1 when the setting returns 1 and 0 otherwise. A missing
                        // row, or a field value at or below the threshold, gets style 239712; for
                        // example, a value of 1 gets it under setting 1 but has its style cleared
                        // otherwise.
                        if (dataRow == null || Q8ED9JTlZWL1S1Wal4oV(dataRow[pHaYxoToIcMst3wBbSa3(241800)]) <= (s65kdlTShtogLyy1V9qd(NWfNapT2MHUtISWKd3aK()) == 1 ? 1 : 0))
                            style = zi06iilCEiN.Styles[pHaYxoToIcMst3wBbSa3(239712)];
                        else
                            style = null;
                        zi06iilCEiN.SetCellStyle(node.Row.Index, 1, style);
                    }

                    // The ancestor goes through the same helper after the node has been styled.
                    v48rOPTSEFdeKNexxMdl(ancestor);
                }
                else if (MUJKQcT9cj6D3Hc7RTGl(state, pHaYxoToIcMst3wBbSa3(241818)))
                {
                    CellStyle current = zi06iilCEiN.GetCellStyle(node.Row.Index, 1);
                    // A named style is applied only when the cell has no style or its current
                    // style name passes the check against 239712, so other styles already set are
                    // kept.
                    if (!string.IsNullOrEmpty(styleName) && (current == null || iDu2dGTZDFf2RT8ZNkVq(current.Name, pHaYxoToIcMst3wBbSa3(239712))))
                        zi06iilCEiN.SetCellStyle(node.Row.Index, 1, zi06iilCEiN.Styles[styleName]);
                }
                else if (zi06iilCEiN.GetCellStyle(node.Row.Index, 1) != null)
                {
                    // Every other state clears any style in column 1.
                    zi06iilCEiN.SetCellStyle(node.Row.Index, 1, (CellStyle)null);
                }

                if (O9tU9CTZ21dwjaxHyecS(zi06iilCEiN[node.Row.Index, 0].ToString(), mfd6rQ2gC4R))
                    Nmv6Rm3cBqG(true);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with a prefix and are not rethrown, so a failure leaves
                // the styling partly applied.
                oO38GHTS2fT1BHG8TphO(string.Concat(pHaYxoToIcMst3wBbSa3(241828), ex.ToString()));
            }
        }

        private void UpdateCaptionAfterAdd(Node sourceNode, Node targetNode)
        {
            // The caption changes only when the source node's value matches the expected one and
            // its count is zero or more.
            if (!MUJKQcT9cj6D3Hc7RTGl(sWJTOZTSZDTUPOwBkDKS(sourceNode).ToString(), QdDgG9TSLTTydUa7BFxY()))
                return;
            if (nRL2MBTSvylbsOuSxJJk(sourceNode) < 0)
                return;

            // The new caption is the task name, the formatted looked-up value, and the source
            // count plus one; for example, a count of 2 shows 3.
            pQuqS7TS01t5FXjCxTyY(targetNode, string.Concat(new object[]
            {
                zi06iilCEiN[targetNode.Row.Index, 0],
                pHaYxoToIcMst3wBbSa3(241740),
                OZSbBUTSRPF6WH9OnfiE(QKjwVXTSlf4ZL4xqOAXy(kPcEH6T2nv4dPsNx4uqI(), zi06iilCEiN[targetNode.Row.Index, 0].ToString())),
                pHaYxoToIcMst3wBbSa3(77628),
                nRL2MBTSvylbsOuSxJJk(sourceNode) + 1,
                QtviYWTS9ZhvEEurEdVO()
            }));
        }

        private void UpdateCaptionAfterRemove(Node sourceNode, Node targetNode)
        {
            if (!MUJKQcT9cj6D3Hc7RTGl(sWJTOZTSZDTUPOwBkDKS(sourceNode).ToString(), QdDgG9TSLTTydUa7BFxY()))
                return;
            // The target's current value must also pass the check against the trailing piece
            // before its caption is touched.
            if (!IBCbtMTSSgKO6cbllfXL(sWJTOZTSZDTUPOwBkDKS(targetNode).ToString(), QtviYWTS9ZhvEEurEdVO()))
                return;

            // When the source count is not 1, the caption shows the count minus one.
            if (nRL2MBTSvylbsOuSxJJk(sourceNode) != 1)
            {
                pQuqS7TS01t5FXjCxTyY(targetNode, string.Concat(new object[]
                {
                    zi06iilCEiN[targetNode.Row.Index, 0],
                    pHaYxoToIcMst3wBbSa3(241740),
                    OZSbBUTSRPF6WH9OnfiE(QKjwVXTSlf4ZL4xqOAXy(kPcEH6T2nv4dPsNx4uqI(), zi06iilCEiN[targetNode.Row.Index, 0].ToString())),
                    pHaYxoToIcMst3wBbSa3(77628),
                    nRL2MBTSvylbsOuSxJJk(sourceNode) - 1,
                    QtviYWTS9ZhvEEurEdVO()
                }));
                return;
            }

            // When the source count is 1, the trailing count is dropped. A looked-up value of
            // exactly 4 is replaced by a fixed piece instead of its formatted form.
            int count = QKjwVXTSlf4ZL4xqOAXy(kPcEH6T2nv4dPsNx4uqI(), zi06iilCEiN[targetNode.Row.Index, 0].ToString());
            if (count != 4)
            {
                pQuqS7TS01t5FXjCxTyY(targetNode, string.Concat(new object[]
                {
                    zi06iilCEiN[targetNode.Row.Index, 0],
                    pHaYxoToIcMst3wBbSa3(241740),
                    OZSbBUTSRPF6WH9OnfiE(count),
                    pHaYxoToIcMst3wBbSa3(77628)
                }));
            }
            else
            {
                pQuqS7TS01t5FXjCxTyY(targetNode, string.Concat(new object[]
                {
                    zi06iilCEiN[targetNode.Row.Index, 0],
                    pHaYxoToIcMst3wBbSa3(241740),
                    GXQTtMT0IE9PjiNEKxU9(),
                    pHaYxoToIcMst3wBbSa3(77628)
                }));
            }
        }
    }
}
