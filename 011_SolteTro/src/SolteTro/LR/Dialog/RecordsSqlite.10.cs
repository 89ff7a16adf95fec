/*
 * Event handlers of the RecordsSqlite form that react to the page reached through Gijq4lqtjy4 and
 * to the condition checked on nGjq4ipht6G. Three handlers read the document from Gijq4lqtjy4, take
 * an element from it as an IHTMLAnchorElement and send the anchor's values to other form routines.
 * One of them runs a chain of key-matched commands, some guarded by an operator-rights check.
 * Another picks one of three filter dialogs and writes the accepted values back into Mtoq4cm5XDf
 * and IsExactMatch. When aCsq487r9lC.ipfrom is null, that handler instead resets form state and
 * hands two picker dates to nGjq4ipht6G, while a further handler waits in a loop on nGjq4ipht6G
 * before its final call with the form.
 */
using SolteTro.LR.Business;
using SolteTro.LR.Business.Record;
using SolteTro.LR.Dialog;
using SolteTro.LR.Utilities;
using SolteTro.LR.Utilities.Database;
using SolteTro.LR.Utilities.Exchange;
using mshtml;
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// Passes the anchor's value to FIepGWuCP7yeH3qsbWbZ only when the check against the text
        /// for key 69066 holds; a failed first check, a non-anchor element or a failed key check
        /// each end the handler with no action.
        /// </summary>
        private void a6bqJlpL4ID(object sender, EventArgs e)
        {
            if (KjmDhPur3TJcdBs9okZw(pioKFcurbs4HaPLcquG1(VNLXUvurLOA7mmOF5GMC(Gijq4lqtjy4)), null))
            {
                return;
            }
            // The as casts give null instead of throwing when the object lacks the requested COM
            // interface, so a non-anchor element reaches the null test below.
            IHTMLDocument2 document = YQ9VTsureeqJgDtTu2VU(VNLXUvurLOA7mmOF5GMC(Gijq4lqtjy4)) as IHTMLDocument2;
            IHTMLAnchorElement anchor = q2ySgrurXb7My6ExpGD1(document) as IHTMLAnchorElement;
            // Casting to object makes this a plain reference comparison with null.
            if ((object)anchor == null || !aJlLNyuJHralkIORbgsh(Ky7FiBur6Q5nWS8c16Ml(anchor), Lb93PkuJYEushj4bW8JK(69066)))
            {
                return;
            }
            FIepGWuCP7yeH3qsbWbZ(Ky7FiBur6Q5nWS8c16Ml(anchor));
        }

        /// <summary>
        /// Same lookup as a6bqJlpL4ID, but any anchor's value goes to y0UvZHur5OnXJsRPCfOy without
        /// the key check.
        /// </summary>
        private void Ah4qJRRIf0c(object sender, EventArgs e)
        {
            if (KjmDhPur3TJcdBs9okZw(pioKFcurbs4HaPLcquG1(VNLXUvurLOA7mmOF5GMC(Gijq4lqtjy4)), null))
            {
                return;
            }
            IHTMLDocument2 document = YQ9VTsureeqJgDtTu2VU(VNLXUvurLOA7mmOF5GMC(Gijq4lqtjy4)) as IHTMLDocument2;
            IHTMLAnchorElement anchor = q2ySgrurXb7My6ExpGD1(document) as IHTMLAnchorElement;
            if ((object)anchor == null)
            {
                return;
            }
            y0UvZHur5OnXJsRPCfOy(Ky7FiBur6Q5nWS8c16Ml(anchor));
        }

        private void LBMqJ3awvwU(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (KjmDhPur3TJcdBs9okZw(pioKFcurbs4HaPLcquG1(VNLXUvurLOA7mmOF5GMC(Gijq4lqtjy4)), null))
                {
                    return;
                }
                IHTMLDocument2 document = YQ9VTsureeqJgDtTu2VU(VNLXUvurLOA7mmOF5GMC(Gijq4lqtjy4)) as IHTMLDocument2;
                IHTMLAnchorElement anchor = q2ySgrurXb7My6ExpGD1(document) as IHTMLAnchorElement;
                if ((object)anchor == null)
                {
                    // pFIeQ2uGwXwRta8D96t4 gets the event args and false here and again at the
                    // end; the early return above skips it.
                    pFIeQ2uGwXwRta8D96t4(e, false);
                    return;
                }

                // This test stands apart from the else-if chain below, so one anchor can take this
                // path and also one of the chain's branches.
                if (aJlLNyuJHralkIORbgsh(Ky7FiBur6Q5nWS8c16Ml(anchor), Lb93PkuJYEushj4bW8JK(69066)))
                {
                    string url = (string)Ky7FiBur6Q5nWS8c16Ml(anchor);
                    // When the value also matches key 310686, it is rebuilt before navigation from
                    // PublicData.serverurl, the text for 310730 and the result of
                    // hMRNVfuxgOIYgWfFNGYj on the value, the text for 310740 and an empty string.
                    if (noTq2nuOQs6wJF0eyl1k(url, Lb93PkuJYEushj4bW8JK(310686)))
                    {
                        url = (string)DNasVruxsf7qvnh8bkjg(((PublicData)vC66iCuJEgRqyCa8Sico()).serverurl, Lb93PkuJYEushj4bW8JK(310730), hMRNVfuxgOIYgWfFNGYj(url, Lb93PkuJYEushj4bW8JK(310740), ""));
                    }
                    FIepGWuCP7yeH3qsbWbZ(url);
                }

                // The comparison is called with true as its third argument and must return zero;
                // the second check uses key 63752, the same test oA9qJf26ODr uses to choose
                // ClassificationQuery.
                if (PJ1Pw4ur1akwddNC1Owb(anchor) != null
                    && Lsk4IcurmfRwMrPQujsH(PJ1Pw4ur1akwddNC1Owb(anchor), Lb93PkuJYEushj4bW8JK(119252), true) == 0
                    && Um4mVJuJKeALSNhoQ84k(Ih0X5ruJ0yP3TuSWPTBU(BjlcUWuJ9Un8MSweeBrA()), Lb93PkuJYEushj4bW8JK(63752)))
                {
                    // If the looked-up element passes the null check and its value passes the
                    // emptiness test, a frmIPAdd is prefilled before fuMS9MurzCLk3m9qGCOd receives
                    // it: textBox1 gets that value and textBox2 is cleared.
                    HtmlElement element = (HtmlElement)BlK61wurWY20dl1uiQYV(VNLXUvurLOA7mmOF5GMC(Gijq4lqtjy4), Lb93PkuJYEushj4bW8JK(119274));
                    if (TcN7P7urTjTsmVWkDEHe(element, null))
                    {
                        string address = (string)wYKWVvurUJeZjqLE81Aa(element);
                        if (!MvP9FuufeCt9LBoJPdSH(address))
                        {
                            frmIPAdd ipAddDialog = new frmIPAdd();
                            g37pwluJyFix9ufCUJby(ipAddDialog.textBox1, address);
                            g37pwluJyFix9ufCUJby(ipAddDialog.textBox2, "");
                            fuMS9MurzCLk3m9qGCOd(ipAddDialog);
                        }
                    }
                }
                else if (PJ1Pw4ur1akwddNC1Owb(anchor) != null && noTq2nuOQs6wJF0eyl1k(PJ1Pw4ur1akwddNC1Owb(anchor), Lb93PkuJYEushj4bW8JK(119290)))
                {
                    string command = (string)hMRNVfuxgOIYgWfFNGYj(PJ1Pw4ur1akwddNC1Owb(anchor), Lb93PkuJYEushj4bW8JK(119290), "");
                    if (!MvP9FuufeCt9LBoJPdSH(command))
                    {
                        // The command is split at '_' with empty entries dropped, and at least two
                        // pieces are needed: "a_b" and "a__b" both give ["a","b"], while "a" or
                        // "_a" give one piece, so nothing runs.
                        string[] parts = (string[])bA4eepuJlDxJgRqqZXc7(command, new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length > 1)
                        {
                            // The action runs when tSqFahuJvU2AIYXWwaN2 returns true or the k54
                            // bit is set in quanxianint; otherwise the result of
                            // wol073uOIbjcotUQddVt goes to fX6wvaufhoMlCw8Apskh and the action is
                            // skipped.
                            SetOperatorFrm.operatorkind rights = (SetOperatorFrm.operatorkind)((PublicData)vC66iCuJEgRqyCa8Sico()).quanxianint;
                            if (!tSqFahuJvU2AIYXWwaN2(vC66iCuJEgRqyCa8Sico()) && (rights & SetOperatorFrm.operatorkind.k54) == 0)
                            {
                                fX6wvaufhoMlCw8Apskh(wol073uOIbjcotUQddVt());
                            }
                            else
                            {
                                // The first piece goes through VDdnnNuuuj1xWpHQd3yB and the second
                                // is passed as text, with the constant 1 as the third argument.
                                TiUqHTEJp1j(VDdnnNuuuj1xWpHQd3yB(parts[0]), parts[1], 1);
                            }
                        }
                    }
                }
                else if (PJ1Pw4ur1akwddNC1Owb(anchor) != null && noTq2nuOQs6wJF0eyl1k(PJ1Pw4ur1akwddNC1Owb(anchor), Lb93PkuJYEushj4bW8JK(241018)))
                {
                    // Same parsing and rights rule as the branch above, but the pieces go to
                    // u1WqJrs00RL with no third argument.
                    string command = (string)hMRNVfuxgOIYgWfFNGYj(PJ1Pw4ur1akwddNC1Owb(anchor), Lb93PkuJYEushj4bW8JK(241018), "");
                    if (!MvP9FuufeCt9LBoJPdSH(command))
                    {
                        string[] parts = (string[])bA4eepuJlDxJgRqqZXc7(command, new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length > 1)
                        {
                            SetOperatorFrm.operatorkind rights = (SetOperatorFrm.operatorkind)((PublicData)vC66iCuJEgRqyCa8Sico()).quanxianint;
                            if (!tSqFahuJvU2AIYXWwaN2(vC66iCuJEgRqyCa8Sico()) && (rights & SetOperatorFrm.operatorkind.k54) == 0)
                            {
                                fX6wvaufhoMlCw8Apskh(wol073uOIbjcotUQddVt());
                            }
                            else
                            {
                                u1WqJrs00RL(VDdnnNuuuj1xWpHQd3yB(parts[0]), parts[1]);
                            }
                        }
                    }
                }
                else if (PJ1Pw4ur1akwddNC1Owb(anchor) != null && noTq2nuOQs6wJF0eyl1k(PJ1Pw4ur1akwddNC1Owb(anchor), Lb93PkuJYEushj4bW8JK(241042)))
                {
                    string target = (string)hMRNVfuxgOIYgWfFNGYj(PJ1Pw4ur1akwddNC1Owb(anchor), Lb93PkuJYEushj4bW8JK(241042), "");
                    if (!MvP9FuufeCt9LBoJPdSH(target))
                    {
                        // The remaining text goes to y0UvZHur5OnXJsRPCfOy, the routine Ah4qJRRIf0c
                        // also uses.
                        y0UvZHur5OnXJsRPCfOy(target);
                    }
                }

                pFIeQ2uGwXwRta8D96t4(e, false);
            }
            catch (Exception ex)
            {
                // The exception goes through mMcbL7ufs2U53IJGXtUA to fX6wvaufhoMlCw8Apskh and is
                // not rethrown, so the end call on e is skipped for that event.
                fX6wvaufhoMlCw8Apskh(mMcbL7ufs2U53IJGXtUA(ex));
            }
        }

        /// <summary>
        /// When the check on nGjq4ipht6G holds, pAPgyvuGsnhlg6C1MN5k is called on it, then
        /// Uj6mCPuGhTSxFSlGm1yu runs repeatedly until the check stops holding, and only then does
        /// oFhYuHuGL1SJ4tSnnSKB get the form; if the check never clears, this handler never
        /// returns.
        /// </summary>
        private void krUqJijdriE(object sender, EventArgs e)
        {
            if (Y93naIuuVid0ypx6WO6x(nGjq4ipht6G))
            {
                pAPgyvuGsnhlg6C1MN5k(nGjq4ipht6G);
                while (Y93naIuuVid0ypx6WO6x(nGjq4ipht6G))
                {
                    Uj6mCPuGhTSxFSlGm1yu();
                }
            }
            oFhYuHuGL1SJ4tSnnSKB(this);
        }

        private void oA9qJf26ODr(object sender, EventArgs e)
        {
            // Does nothing while the same check that krUqJijdriE waits on still holds.
            if (Y93naIuuVid0ypx6WO6x(nGjq4ipht6G))
            {
                return;
            }

            if (aCsq487r9lC.ipfrom != null)
            {
                // The flag is set before any dialog opens, so it stays true even when the dialog
                // is cancelled.
                ANAqHfYGS0J = true;
                if (Um4mVJuJKeALSNhoQ84k(LNK2CpuCf8R20vMP4ljm(), Lb93PkuJYEushj4bW8JK(16558)))
                {
                    // RecordsFilter1 exchanges only Mtoq4cm5XDf, so IsExactMatch keeps its
                    // previous value on this path.
                    RecordsFilter1 recordsFilter1 = new RecordsFilter1(aCsq487r9lC);
                    yW4ZVxuCOiQmLkRBq5c6(recordsFilter1, Mtoq4cm5XDf);
                    // A result other than OK leaves Mtoq4cm5XDf, IsExactMatch and tRXq4A5KYje
                    // untouched; bmRqJIlRSM0 runs only after all of them are updated.
                    if (TZH7w2uCCxISYNMw2iph(recordsFilter1, this) != DialogResult.OK)
                    {
                        return;
                    }
                    Mtoq4cm5XDf = NAsvM4uCr7GIqcGtPYpf(recordsFilter1);
                    aHTY9ruJaoAS8cJK4SvW(tRXq4A5KYje, Lb93PkuJYEushj4bW8JK(16558));
                    bmRqJIlRSM0();
                }
                else if (Um4mVJuJKeALSNhoQ84k(Ih0X5ruJ0yP3TuSWPTBU(BjlcUWuJ9Un8MSweeBrA()), Lb93PkuJYEushj4bW8JK(63752)))
                {
                    // Chosen only when the first check fails and the key 63752 check holds; both
                    // values are passed in and read back.
                    ClassificationQuery classificationQuery = new ClassificationQuery(aCsq487r9lC);
                    W3ykBSuCGCCnFP9sjvqh(classificationQuery, Mtoq4cm5XDf);
                    MJ9jVMuCMjgkYJmMDFEW(classificationQuery, IsExactMatch);
                    if (TZH7w2uCCxISYNMw2iph(classificationQuery, this) != DialogResult.OK)
                    {
                        return;
                    }
                    Mtoq4cm5XDf = ByfGm8uCDrMaMGGVoQdR(classificationQuery);
                    IsExactMatch = OW5TrGuCijQGQa2lEnc3(classificationQuery);
                    aHTY9ruJaoAS8cJK4SvW(tRXq4A5KYje, Lb93PkuJYEushj4bW8JK(16558));
                    bmRqJIlRSM0();
                }
                else
                {
                    // Fallback when neither check holds, with the same exchange of both values as
                    // ClassificationQuery.
                    RecordsFilter recordsFilter = new RecordsFilter(aCsq487r9lC);
                    lcpONIuC7ZwPUOBC5plk(recordsFilter, Mtoq4cm5XDf);
                    Ymb8JLuCjRE0JmswGqTU(recordsFilter, IsExactMatch);
                    if (TZH7w2uCCxISYNMw2iph(recordsFilter, this) != DialogResult.OK)
                    {
                        return;
                    }
                    Mtoq4cm5XDf = TuWKqsuCclowSTlnMQ4i(recordsFilter);
                    IsExactMatch = qFKn9EuCNmK32Mcc7cpG(recordsFilter);
                    aHTY9ruJaoAS8cJK4SvW(tRXq4A5KYje, Lb93PkuJYEushj4bW8JK(16558));
                    bmRqJIlRSM0();
                }
                return;
            }

            ANAqHfYGS0J = true;
            // With no ipfrom, dUoq4PC1P4Z gets 0 and then true through two calls, other fields are
            // set and LlmqJ2NDY4h runs, all before the final call on nGjq4ipht6G.
            CsXDShuupLKWQPTZD9jl(dUoq4PC1P4Z, 0);
            nR5YhmuJR0H6sHrM431F(dUoq4PC1P4Z, true);
            agtgUAuCxJjYtiqZORiF(ORwq47n1pKk, true);
            aHTY9ruJaoAS8cJK4SvW(Fovq4xlpdJV, Rb5UyZuGbbYMDptM87Z1());
            c2pqHWtxxQF = (string)Lb93PkuJYEushj4bW8JK(309510);
            NfQ8tbuuBL1ByWmKtrxv(this, true);
            LlmqJ2NDY4h();
            // The two dates are packed into one object array, the value from dateTimePicker2 first
            // and the one from dateTimePicker3 second.
            PavgBOuOFYpPc2WbCoab(nGjq4ipht6G, new object[] { EdVEqduueTvE2cZQbNFj(dateTimePicker2), EdVEqduueTvE2cZQbNFj(dateTimePicker3) });
        }
    }
}
