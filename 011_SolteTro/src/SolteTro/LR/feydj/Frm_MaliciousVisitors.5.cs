/*
 * Builds a text summary of one visitor record from a split lookup result, and shows stored text
 * for the row selected in a bound list. MakeEydjInfo picks one of two lookups by CID_Checked,
 * rewrites fields 3 and 4 through a chain of string tests, and joins the fields with fixed text
 * pieces. BuildVisitorInfo forwards to XbpSUuh2uYSAP14VYby5 with the bool that
 * aFpVQbhoUSqgI3nIcVLg returns for SWvAcsTBTT. ShowSelectedVisitor uses that same bool to pick its
 * key column. It then sets Html from a matching table row, or, when no row matches, resets several
 * controls and fields and calls PsH2DYhgkIFZpe5AL4Wo with the key and a date range.
 */
namespace SolteTro.LR.feydj
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class Frm_MaliciousVisitors : Form
    {
        /// <summary>
        /// Returns the joined summary, the NJnH4Fh2JIm0ovY6wdle text when the lookup gives null, or
        /// an empty string when any step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MakeEydjInfo(string cid_ip, bool CID_Checked)
        {
            string result;
            try
            {
                // Each lookup result is cast to string[], so a non-null result of another type
                // throws InvalidCastException and is handled by the catch below.
                string[] fields = CID_Checked
                    ? (string[])DqJntBhgPNwrBdgDku2X(cid_ip)
                    : (string[])uKTD7vhgF2HhFHmRJT1v(cid_ip);
                // A null lookup result returns NJnH4Fh2JIm0ovY6wdle's text instead of the record
                // layout, so callers can tell it apart from the empty string returned on failure.
                if (fields == null)
                {
                    result = (string)NJnH4Fh2JIm0ovY6wdle();
                }
                else
                {
                    // Indices 0 through 7 are all read, so the array needs at least eight
                    // elements; a shorter one throws IndexOutOfRangeException and yields "". A
                    // null field 4 throws on ToString in the same way.
                    string item2 = fields[2];
                    string item3 = fields[3];
                    string item4 = fields[4].ToString();

                    // item4 is tested against five constant texts in turn, and only the first
                    // passing branch runs; an item4 that passes none keeps its original text.
                    if (SxUK6iho5AWkO7sjKbur(item4, OcxnTyhKrYx6FWlwUe3D(16558)))
                    {
                        item4 = (string)h8GmV9hgBuHQI84jBft4();
                    }
                    else if (SxUK6iho5AWkO7sjKbur(item4, OcxnTyhKrYx6FWlwUe3D(65790)))
                    {
                        // When item3 also passes the test against the 117446 text, both item3 and
                        // item4 are replaced; otherwise only item4 changes. item3 then takes the
                        // same replacement text that case 0 of ShowSelectedVisitor substitutes.
                        if (SxUK6iho5AWkO7sjKbur(item3, OcxnTyhKrYx6FWlwUe3D(117446)))
                        {
                            item3 = (string)hviGZ1hgaqMPgEBhmOKK();
                            item4 = (string)kcxGuVhgHlRpgfKS5UIR();
                        }
                        else
                        {
                            item4 = (string)MSkdMOhgtpB3drekB78t();
                        }
                    }
                    else if (SxUK6iho5AWkO7sjKbur(item4, OcxnTyhKrYx6FWlwUe3D(65796)))
                    {
                        if (SxUK6iho5AWkO7sjKbur(item3, OcxnTyhKrYx6FWlwUe3D(117446)))
                        {
                            item3 = (string)hviGZ1hgaqMPgEBhmOKK();
                            item4 = (string)kcxGuVhgHlRpgfKS5UIR();
                        }
                        else
                        {
                            item4 = (string)JPU8G0hgQr0bJ4rTEM0d();
                        }
                    }
                    else if (SxUK6iho5AWkO7sjKbur(item4, OcxnTyhKrYx6FWlwUe3D(117468)))
                    {
                        // The last two branches check item3 with rVelnIhgYkfC5uQdnF74 before
                        // testing it, and test it with g1BIcwhgIVPmYS3rMT3T instead of
                        // SxUK6iho5AWkO7sjKbur.
                        if (!rVelnIhgYkfC5uQdnF74(item3) && g1BIcwhgIVPmYS3rMT3T(item3, OcxnTyhKrYx6FWlwUe3D(117446)))
                        {
                            item3 = (string)hviGZ1hgaqMPgEBhmOKK();
                            item4 = (string)dtdnHdhg6G3ZPVdR3JfY();
                        }
                        else
                        {
                            item4 = (string)sZLxtEhg5t8Dg2YOXj1r();
                        }
                    }
                    else if (SxUK6iho5AWkO7sjKbur(item4, OcxnTyhKrYx6FWlwUe3D(117474)))
                    {
                        if (!rVelnIhgYkfC5uQdnF74(item3) && g1BIcwhgIVPmYS3rMT3T(item3, OcxnTyhKrYx6FWlwUe3D(117446)))
                        {
                            item3 = (string)hviGZ1hgaqMPgEBhmOKK();
                            item4 = (string)N6hvnShg1O7bWCeLfG0G();
                        }
                        else
                        {
                            item4 = (string)FKF7SehgmNJlvYQs22em();
                        }
                    }

                    // Fields 0, 1, 2, 5, 6 and 7 are used exactly as the lookup returned them.
                    string item5 = fields[5];
                    string item7 = fields[7];
                    string item6 = fields[6];
                    string item0 = fields[0];
                    string item1 = fields[1];

                    // The header is first built around item0. When CID_Checked is true, it is
                    // rebuilt around item1 with a different label and the first build is
                    // discarded.
                    string header = (string)WtGSR6hoZ7g4Cgqnx7n2(new string[]
                    {
                        (string)OcxnTyhKrYx6FWlwUe3D(117480),
                        (string)touSbYhgWHcZIUoPvYbQ(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117516),
                        item0,
                        (string)OcxnTyhKrYx6FWlwUe3D(117534)
                    });
                    if (CID_Checked)
                    {
                        header = (string)WtGSR6hoZ7g4Cgqnx7n2(new string[]
                        {
                            (string)OcxnTyhKrYx6FWlwUe3D(117480),
                            (string)eHJcOVhgU53dYVe2AW1C(),
                            (string)OcxnTyhKrYx6FWlwUe3D(117516),
                            item1,
                            (string)OcxnTyhKrYx6FWlwUe3D(117534)
                        });
                    }

                    // Pieces are joined in label, 117516 piece, value order. The values appear as
                    // item4, item3, item2, item5, item7, item6, not in index order, so reordering
                    // fields means editing this array rather than the reads above.
                    result = (string)WtGSR6hoZ7g4Cgqnx7n2(new string[]
                    {
                        (string)OcxnTyhKrYx6FWlwUe3D(117586),
                        (string)XpqMvZhgzU4g6WCpo9qk(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117946),
                        header,
                        (string)OcxnTyhKrYx6FWlwUe3D(117480),
                        (string)ho2psph2w9afAtKvZe7g(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117516),
                        item4,
                        (string)OcxnTyhKrYx6FWlwUe3D(118092),
                        (string)T4fi9Zh2sbmm7lHJCElW(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117516),
                        item3,
                        (string)OcxnTyhKrYx6FWlwUe3D(118176),
                        (string)nsfWoXh2hEkcSlumIOcY(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117516),
                        item2,
                        (string)OcxnTyhKrYx6FWlwUe3D(118092),
                        (string)kaqCO9h2LJYMlG2G9iO8(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117516),
                        item5,
                        (string)OcxnTyhKrYx6FWlwUe3D(118092),
                        (string)WHxR9Mh2bhO1tCqYTa9J(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117516),
                        item7,
                        (string)OcxnTyhKrYx6FWlwUe3D(118092),
                        (string)y4M7eah2Tbip78vdWh9p(),
                        (string)OcxnTyhKrYx6FWlwUe3D(117516),
                        item6,
                        (string)OcxnTyhKrYx6FWlwUe3D(118270)
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, casts, indexing or joining ends here. Its text
                // goes to OLCT2JhkkrT2lbLy2gOD and the caller receives an empty string.
                OLCT2JhkkrT2lbLy2gOD(ex.ToString());
                result = "";
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildVisitorInfo(string cidIp)
        {
            // Uses the same aFpVQbhoUSqgI3nIcVLg(SWvAcsTBTT) bool that ShowSelectedVisitor uses to
            // choose its key column.
            return (string)XbpSUuh2uYSAP14VYby5(cidIp, aFpVQbhoUSqgI3nIcVLg(SWvAcsTBTT));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSelectedVisitor()
        {
            // Leaves Html untouched when jemhFCh2xiLw7rsvCZ8r returns false for G26Axl9UXX, a
            // control this method itself passes false below.
            if (!jemhFCh2xiLw7rsvCZ8r(G26Axl9UXX))
            {
                return;
            }

            // A null current item ends the call with Html unchanged.
            object current = MpbNyphkeavLuYQ0vKry(tCNAeMy4N5);
            if (current == null)
            {
                return;
            }

            // A current item that is not a DataRowView throws here, and this method has no catch.
            DataRowView rowView = (DataRowView)current;
            string key = "";
            // If the column value is DBNull, ToString gives an empty key, which the empty-key
            // check below handles.
            if (aFpVQbhoUSqgI3nIcVLg(SWvAcsTBTT))
            {
                key = H1qiEOhkdQHXsPlelP3T(iDWSEHhkXGIXHKPeEClG(rowView), OcxnTyhKrYx6FWlwUe3D(33538)).ToString();
            }
            else
            {
                key = H1qiEOhkdQHXsPlelP3T(iDWSEHhkXGIXHKPeEClG(rowView), OcxnTyhKrYx6FWlwUe3D(33760)).ToString();
            }

            // An empty key clears Html rather than leaving text from the previous selection.
            if (rVelnIhgYkfC5uQdnF74(key))
            {
                Html = "";
                return;
            }

            DataRow row = (DataRow)f3IytJhk8jRWJ2r4fsCV(CvQs8Ghkvv0as3a5TwoT(pB3AuGXoUy), key);
            if (row != null)
            {
                // The index from v2ZAkVTJbW picks one of five columns. A value outside 0 to 4,
                // such as -1, matches no case, so Html keeps its old text and the method still
                // returns.
                switch (rrr22yhkRgDbxqxJFHMk(v2ZAkVTJbW))
                {
                    case 2:
                        Html = H1qiEOhkdQHXsPlelP3T(row, OcxnTyhKrYx6FWlwUe3D(114638)).ToString();
                        break;
                    case 3:
                        Html = H1qiEOhkdQHXsPlelP3T(row, OcxnTyhKrYx6FWlwUe3D(41004)).ToString();
                        break;
                    case 4:
                        Html = H1qiEOhkdQHXsPlelP3T(row, OcxnTyhKrYx6FWlwUe3D(41016)).ToString();
                        break;
                    case 1:
                        Html = H1qiEOhkdQHXsPlelP3T(row, OcxnTyhKrYx6FWlwUe3D(114650)).ToString();
                        break;
                    case 0:
                        // Case 0 replaces the 117446 text in the column with
                        // hviGZ1hgaqMPgEBhmOKK's text, the same substitution MakeEydjInfo applies
                        // to item3.
                        Html = (string)wOwjm3hoK1T24tsAnkK7(H1qiEOhkdQHXsPlelP3T(row, OcxnTyhKrYx6FWlwUe3D(114624)).ToString(), OcxnTyhKrYx6FWlwUe3D(117446), hviGZ1hgaqMPgEBhmOKK());
                        break;
                }
                return;
            }

            // With no cached row, nothing is started while mHNDdrhgL3o4OD5Et80V reports true for
            // WhdAy5g6pd.
            if (mHNDdrhgL3o4OD5Et80V(WhdAy5g6pd))
            {
                return;
            }

            // Six controls are passed false, including G26Axl9UXX, which is tested at entry, and
            // v2ZAkVTJbW, which supplies the column index.
            qBtM1ahk0YtJ6ItVGjfs(G26Axl9UXX, false);
            qBtM1ahk0YtJ6ItVGjfs(HWWAPamNvx, false);
            qBtM1ahk0YtJ6ItVGjfs(qLXATLnWnK, false);
            qBtM1ahk0YtJ6ItVGjfs(iUAAjArqxG, false);
            qBtM1ahk0YtJ6ItVGjfs(v2ZAkVTJbW, false);
            qBtM1ahk0YtJ6ItVGjfs(X6YA5iGeZw, false);
            // VdqALTj9uZ and TCQAEECr0j are reset to zero before the call is started.
            VdqALTj9uZ = 0d;
            p3jQSahgwR3lGpJsgHby(TCQAEECr0j, 0);
            mpbFnlhkPfIsdKwnp34V(TCQAEECr0j, true);
            j8y3L9hkqualJw67rq8o(KrCAXsY7eF, true);
            S4gKoahky0tkJh3bEuuf(vZ8ASwWDaM, aD7t0Ch2fyNxRnC1nmxl());
            qg2ABqsHki = (string)OcxnTyhKrYx6FWlwUe3D(114216);
            PagXpihkEuDpTD8Hka3I(this, true);
            // FyMZOEhkJktUNwjUlH6R brackets the PsH2DYhgkIFZpe5AL4Wo call, with one value before
            // it and another after.
            FyMZOEhkJktUNwjUlH6R(this, Lwej7sh2OVMLr7e2JcA8());
            // The range ends at the dateTimePicker3 value and starts N months earlier. For N of 3
            // it spans three months, and AddMonths clamps a day 31 to the last day of a shorter
            // month; a negative N would put the start after the end.
            PsH2DYhgkIFZpe5AL4Wo(WhdAy5g6pd, new object[]
            {
                key,
                meJI4xho8Py970GsVAvk(dateTimePicker3).AddMonths(-btObOTho9Gy81rTtGJRP(sfX7wvhoRlM78L8BFnfB())),
                meJI4xho8Py970GsVAvk(dateTimePicker3)
            });
            FyMZOEhkJktUNwjUlH6R(this, iwac24hkTAT6QuKGBgaF());
        }
    }
}
