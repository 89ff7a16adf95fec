using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void n7S6lCmmoTY(object sender, EventArgs e)
        {
            // When history access needs the extra check and it has not been passed yet, staff must
            // pass the auth dialog first. Success is stored, so the dialog is not shown again.
            if (((PublicData)kPcEH6T2nv4dPsNx4uqI()).history_must_wx && !hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.mDeEjiJQnLP)
            {
                frmWXHistoryAuth frmWXHistoryAuth2 = new frmWXHistoryAuth();
                if (f8ytEeTvfFYvaSLHaq9m(frmWXHistoryAuth2) != DialogResult.OK)
                {
                    return;
                }
                hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.mDeEjiJQnLP = true;
            }

            // When the records window is already open, it is brought forward and focused instead
            // of opening a second copy.
            for (int num = 0; num < c0CYfXT0gxKpIG3NpdOV(t3LQ0JT04wSUB8f4DAu3()); num++)
            {
                if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(LnasScT0Ey4vaEV9so0M(t3LQ0JT04wSUB8f4DAu3(), num)), pHaYxoToIcMst3wBbSa3(249518)))
                {
                    cx73fBT0Ym3QTO9QfJYx(LnasScT0Ey4vaEV9so0M(t3LQ0JT04wSUB8f4DAu3(), num));
                    qEKQodT0Ks3ZP8CpgqJN(LnasScT0Ey4vaEV9so0M(t3LQ0JT04wSUB8f4DAu3(), num));
                    ifGiiqT0o6AddkLEVi8y(LnasScT0Ey4vaEV9so0M(t3LQ0JT04wSUB8f4DAu3(), num));
                    return;
                }
            }

            RecordsSqlite recordsSQLite = new RecordsSqlite();
            K46qkDTefHiHBGkpUVpn(recordsSQLite);
        }

        private void Ohh6lDhXZ5v(object sender, EventArgs e)
        {
            // Sends the key from column 0 of the current grid row as the command's data.
            String _text = NWfp6GTSrZVI37LfsJ1C(this.zi06iilCEiN, Ik9nasTlkjpeLGmyIbNC(this.zi06iilCEiN), 0).ToString();
            HttpRequestPM _k = new HttpRequestPM();
            _k.cmd = (string)pHaYxoToIcMst3wBbSa3(65882);
            _k.otherdata = _text;
            // Skips the queue if an equal request is already waiting.
            if (WEQ7nhT2BBgLMDjd7lij(TaskList, _k))
            {
                return;
            }
            kyxiTqT2auNBieprUPju(TaskList, _k);
        }

        private void DsX6lWI6k7E(object sender, EventArgs e)
        {
            // As with the records window, only one code generator window stays open at a time.
            for (int num = 0; num < ((Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; num++)
            {
                if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[num]), pHaYxoToIcMst3wBbSa3(125928)))
                {
                    cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[num]);
                    qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[num]);
                    ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[num]);
                    return;
                }
            }
            MakeCode _c = new MakeCode();
            gBJQPcTZxNjwlmN5T7Dm(_c, this);
        }

        private void wE06lOqvTPk(object sender, EventArgs e)
        {
            // Works only on the currently selected visitor; without a matching row nothing opens.
            DataRow _dr = (DataRow)Ij7LvQTl2HiK45Q7CV4v(X9Y4qiT2HdTy5dvSNAup(((PublicData)kPcEH6T2nv4dPsNx4uqI()).ods), ((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid);
            if (_dr == null)
            {
                return;
            }

            string full = oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(240088)).ToString();
            string caption = oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(40674)).ToString();
            string topic = oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(40688)).ToString();

            CrmUrl _crmUrl = new CrmUrl();
            YGj80BTl0eVJpa6qRgiN(_crmUrl.textBox2, full);
            YGj80BTl0eVJpa6qRgiN(_crmUrl.textBox4, caption);
            YGj80BTl0eVJpa6qRgiN(_crmUrl.textBox7, topic);

            if (QMZ3W4TZTs9kf3ycxqRs(_crmUrl, this) != DialogResult.OK)
            {
                return;
            }

            caption = (string)qPKDjLT3rXoN2KIP40t3(UYHsL0TlGE0RMkTgslTK(_crmUrl.textBox4));
            // Nothing is sent when the caption and topic are both unchanged; the full value is
            // never edited here, so it is only passed along with the request.
            if (O9tU9CTZ21dwjaxHyecS(caption, oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(40674)).ToString())
                && O9tU9CTZ21dwjaxHyecS(UYHsL0TlGE0RMkTgslTK(_crmUrl.textBox7), topic))
            {
                return;
            }

            HttpRequestPM _k = new HttpRequestPM();
            _k.cmd = (string)pHaYxoToIcMst3wBbSa3(247418);
            _k.sid = ((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid;
            // The server gets the values in this order: caption, topic, full.
            _k.otherdata = new String[] { caption, (string)UYHsL0TlGE0RMkTgslTK(_crmUrl.textBox7), full };
            // A matching request already in the queue is not added a second time.
            if (WEQ7nhT2BBgLMDjd7lij(TaskList, _k))
            {
                return;
            }
            kyxiTqT2auNBieprUPju(TaskList, _k);
        }

        #region 查找

        private void Nng6lwmo05g(object sender, EventArgs e)
        {
            // When the visitor table has no rows, shows a message and skips opening the search
            // dialog.
            if (JyCTqPTdDKJoyOT5YWl7(um2mX3TZ0v0Z41Ot8qhw(X9Y4qiT2HdTy5dvSNAup(((PublicData)kPcEH6T2nv4dPsNx4uqI()).ods))) == 0)
            {
                jSBxcWT9fXY5BBLk8bw2(oxnQ7ATpjGfWa9LR41xy());
                return;
            }

            FindGuest findGuest = new FindGuest();
            // Fills the dialog with the previous search text and checkbox states, so a repeated
            // search keeps its settings.
            YGj80BTl0eVJpa6qRgiN(findGuest.textBox1, FFF6r4kpkd2);
            YPRDCyTpcd7nQeno7EEf(findGuest.checkBox1, FUI6rhguvVM);
            YPRDCyTpcd7nQeno7EEf(findGuest.checkBox2, RB56rnXhAqx);
            YPRDCyTpcd7nQeno7EEf(findGuest.checkBox3, ia06rIho2ir);

            int _startIndex = -1;
            if (((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid != null)
            {
                _startIndex = WKbZFITSOxIuBrSWAHdr(this.zi06iilCEiN, ((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid, 0, 0, false, true, true);
            }
            // Turns the current row into the first row to search; a not-found result of -1 also
            // becomes 0, so the search then covers the whole grid.
            _startIndex++;

            if (QMZ3W4TZTs9kf3ycxqRs(findGuest, this) != DialogResult.OK)
            {
                return;
            }

            // These fields keep the choices for the next search; they are saved only after OK.
            FFF6r4kpkd2 = (string)qPKDjLT3rXoN2KIP40t3(UYHsL0TlGE0RMkTgslTK(findGuest.textBox1));
            FUI6rhguvVM = QcdVX9TpN3PrXo6UOLnY(findGuest.checkBox1);
            RB56rnXhAqx = QcdVX9TpN3PrXo6UOLnY(findGuest.checkBox2);
            ia06rIho2ir = QcdVX9TpN3PrXo6UOLnY(findGuest.checkBox3);

            // Search starts on the row after the current visitor and runs to the end; the second
            // loop wraps from row 0 up to that start, so each row is checked at most once. With no
            // current visitor the start is 0 and the second loop does nothing.
            for (int i = _startIndex; i < jQDhEkT2FQ3ejUyRR256(XF8bTETkhPWOoQNKjooK(this.zi06iilCEiN)); i++)
            {
                C1.Win.C1FlexGrid.Node _g = (C1.Win.C1FlexGrid.Node)dUhWdyTl8veVVWHt6m1E(en3DHNTldGAIuHQrZIDI(XF8bTETkhPWOoQNKjooK(this.zi06iilCEiN), i));
                // Only nodes at level 2 are matched; other levels and rows without a node are
                // skipped.
                if (_g == null || bLWQqkTdluewRL7728IJ(_g) != 2)
                {
                    continue;
                }
                DataRow _dr = (DataRow)Ij7LvQTl2HiK45Q7CV4v(
                    X9Y4qiT2HdTy5dvSNAup(((PublicData)kPcEH6T2nv4dPsNx4uqI()).ods),
                    NWfp6GTSrZVI37LfsJ1C(this.zi06iilCEiN, i, 0).ToString());
                if (_dr == null)
                {
                    continue;
                }
                bool _found = false;
                // Any enabled criterion that matches is enough (OR); a row is a hit if the search
                // text occurs in any checked field.
                if (FUI6rhguvVM && jM0v0YTv6vXo5gamKigN(CsEiWDTlRsbuk5fFfjGU(oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(40674)).ToString(), oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(41256)).ToString(), oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(33538)).ToString()), FFF6r4kpkd2) > -1)
                {
                    _found = true;
                }
                if (RB56rnXhAqx && jM0v0YTv6vXo5gamKigN(oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(74932)).ToString(), FFF6r4kpkd2) > -1)
                {
                    _found = true;
                }
                if (ia06rIho2ir && jM0v0YTv6vXo5gamKigN(xZQFscTl1RnTRWIqeJvb(oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(74918)).ToString()), FFF6r4kpkd2) > -1)
                {
                    _found = true;
                }
                if (_found)
                {
                    // Makes the node visible before selecting the row, so the hit is not left
                    // inside a collapsed group.
                    v48rOPTSEFdeKNexxMdl(_g);
                    DPMyyjTpnPtl4rt9xtbR(this.zi06iilCEiN, i, 1, true);
                    return;
                }
            }

            for (int i = 0; i < _startIndex; i++)
            {
                C1.Win.C1FlexGrid.Node _g = (C1.Win.C1FlexGrid.Node)dUhWdyTl8veVVWHt6m1E(en3DHNTldGAIuHQrZIDI(XF8bTETkhPWOoQNKjooK(this.zi06iilCEiN), i));
                if (_g == null || bLWQqkTdluewRL7728IJ(_g) != 2)
                {
                    continue;
                }
                DataRow _dr = (DataRow)Ij7LvQTl2HiK45Q7CV4v(
                    X9Y4qiT2HdTy5dvSNAup(((PublicData)kPcEH6T2nv4dPsNx4uqI()).ods),
                    NWfp6GTSrZVI37LfsJ1C(this.zi06iilCEiN, i, 0).ToString());
                if (_dr == null)
                {
                    continue;
                }
                bool _found = false;
                if (FUI6rhguvVM && jM0v0YTv6vXo5gamKigN(CsEiWDTlRsbuk5fFfjGU(oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(40674)).ToString(), oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(41256)).ToString(), oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(33538)).ToString()), FFF6r4kpkd2) > -1)
                {
                    _found = true;
                }
                if (RB56rnXhAqx && jM0v0YTv6vXo5gamKigN(oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(74932)).ToString(), FFF6r4kpkd2) > -1)
                {
                    _found = true;
                }
                if (ia06rIho2ir && jM0v0YTv6vXo5gamKigN(xZQFscTl1RnTRWIqeJvb(oCiHovTZ30UMauFxN8Ri(_dr, pHaYxoToIcMst3wBbSa3(74918)).ToString()), FFF6r4kpkd2) > -1)
                {
                    _found = true;
                }
                if (_found)
                {
                    v48rOPTSEFdeKNexxMdl(_g);
                    DPMyyjTpnPtl4rt9xtbR(this.zi06iilCEiN, i, 1, true);
                    return;
                }
            }

            // Reached only when no row in either pass matched.
            jSBxcWT9fXY5BBLk8bw2(YkSUEGTp4kOsT6C1OIhA());
        }

        #endregion
    }
}
