/*
 * Turns a DataTable of items into rows of the form's Cann table, and releases one extra member
 * when the form is disposed. SetLR_Cann copies each row's CCV, Description and Cann_Type into an
 * LRListItem. It keeps the items whose Cann_Type is "3-1". It then writes a placeholder top row,
 * one row per kept item, and under each item a row for every other kept item. Those nested rows
 * reuse the parent's CN.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetCann : System.Windows.Forms.Form
    {
        private void SetLR_Cann(DataTable oDataTable)
        {
            try
            {
                // A null or empty table returns before anything is written, so the dataset does
                // not even get the placeholder row.
                if (oDataTable == null || oDataTable.Rows.Count <= 0)
                    return;
                List<LRListItem> lstParent = new List<LRListItem>();
                foreach (DataRow oDataRow in oDataTable.Rows)
                {
                    LRListItem oLRListItem = new LRListItem();
                    oLRListItem.Code = oDataRow["CCV"].ToString();
                    oLRListItem.Description = oDataRow["Description"].ToString();
                    oLRListItem.Cann_Type = oDataRow["Cann_Type"].ToString();
                    // CN is not read from the DataRow here, so this filter depends on whatever
                    // value LRListItem itself gives CN.
                    if (oLRListItem.CN != -1)
                    {
                        lstParent.Add(oLRListItem);
                    }
                }

                List<LRListItem> lstResults = lstParent.FindAll(item => (item != null && item.Cann_Type == "3-1"));

                // The placeholder row uses -1 keys and empty text, and it is added first so its CN
                // can serve as OrderBy for each top-level row.
                LR_CannDS.CannRow oCannRow = (LR_CannDS.CannRow)lR_CannDS1.Cann.NewRow();
                oCannRow.SetParent("");
                oCannRow.CN = -1;
                oCannRow.NomenString = "";
                oCannRow.OrderBy = -1;
                oCannRow.Code = -1;
                oCannRow.Description = "";
                oCannRow.Cann_type = 0;


                lR_CannDS1.Cann.AddCannRow(oCannRow);
                foreach (LRListItem item in lstResults)
                {
                    LR_CannDS.CannRow oOtherCannRow = (LR_CannDS.CannRow)lR_CannDS1.Cann.NewRow();
                    oOtherCannRow.SetParent(item.Code);
                    oOtherCannRow.OrderBy = oCannRow.CN;
                    oOtherCannRow.NomenString = item.NomenString;
                    oOtherCannRow.CN = item.CN;
                    oOtherCannRow.Code = item.ID;
                    oOtherCannRow.Description = item.Description;
                    oOtherCannRow.Cann_type = item.Cann_type;


                    lR_CannDS1.Cann.AddCannRow(oOtherCannRow);
                    // The parent's CN is kept so that every child row below copies it instead of
                    // getting its own.
                    int intCn = oOtherCannRow.CN;

                    // lstResults already holds only "3-1" items, so this selects every other "3-1"
                    // item by ID. With three such items the table gets 1 + 3 + 6 = 10 rows.
                    List<LRListItem> lstSubResults = lstParent.FindAll(
                        child => (child != null && child.Cann_Type == item.Cann_Type && child.ID != item.ID));

                    foreach (LRListItem child in lstSubResults)
                    {
                        LR_CannDS.CannRow oChildCannRow = (LR_CannDS.CannRow)lR_CannDS1.Cann.NewRow();
                        oChildCannRow.SetParent(child.Code);
                        oChildCannRow.OrderBy = oOtherCannRow.CN;
                        oChildCannRow.NomenString = child.NomenString;
                        oChildCannRow.CN = intCn;
                        oChildCannRow.Code = child.ID;
                        oChildCannRow.Description = child.Description;
                        oChildCannRow.Cann_type = child.Cann_type;
                        lR_CannDS1.Cann.AddCannRow(oChildCannRow);
                    }
                }
            }
            catch (Exception exp)
            {
                // The error is rethrown as a plain Exception whose message holds the original's
                // full text, so callers cannot catch it by its original type.
                throw new Exception(exp.ToString());
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The extra member is released only on an explicit Dispose call, not on the finalizer
            // path.
            if (disposing)
            {
                if (SoQEQSsZwOk != null)
                {
                    SoQEQSsZwOk.Dispose();
                }
            }
            base.Dispose(disposing);
        }


    }
}
