/*
 * Exports the Work table of an LR_CannDS to a spreadsheet on a BackgroundWorker, reports progress
 * to the form, and handles the search box, the filtered grid and a few enable states. The DoWork
 * handler fills blank codes, saves the dataset, writes a header row and the data rows through
 * NPOIHelper, and saves the workbook. It returns a status string that the completed handler turns
 * into a message: "00" for success, "99" when the workbook save fails, or exception text. Progress
 * calls come from the worker thread, so wR2EVFwVHjC marshals itself onto the UI thread.
 */
namespace SolteTro.LR.Dialog
{
  using C1.Win.C1FlexGrid;
  using SolteTro.LR;
  using SolteTro.LR.Dialog;
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Windows.Forms;

  public partial class SetCann : Form
  {
    /// <summary>
    /// Progress is reset before the outcome is checked, so the progress control is hidden even
    /// after a cancel or error. A null Result or "99" shows the connection error message, "00"
    /// shows the success message, and any other text is shown as it is.
    /// </summary>
    private void tSuEVaqBoou(object sender, RunWorkerCompletedEventArgs e)
    {
      this.wR2EVFwVHjC(0);
      if (e.Cancelled)
      {
        return;
      }
      if (e.Error != null)
      {
        MessageBox.Show(e.Error.ToString());
        return;
      }
      if (e.Result != null && e.Result.ToString() != "99")
      {
        if (e.Result.ToString() != "00")
        {
          MessageBox.Show(e.Result.ToString());
        }
        else
        {
          MessageBox.Show(Resources.ExportOk());
        }
      }
      else
      {
        MessageBox.Show(Resources.ConnetErr());
      }
    }

    private void ypXEVB7T3oY(object sender, DoWorkEventArgs e)
    {
      try
      {
        NPOIHelper helper = new NPOIHelper();
        this.wR2EVFwVHjC(5);
        helper.SetWorkSheet(this.HrmEVzcV3E0);
        this.wR2EVFwVHjC(5);
        LR_CannDS cdsWork = e.Argument as LR_CannDS;
        // With a null or empty table nothing is written, but the workbook is still saved and the
        // result is "00".
        if (cdsWork != null && cdsWork.Work != null && cdsWork.Work.Rows.Count != 0)
        {
          foreach (DataRow row in cdsWork.Work.Rows)
          {
            // Blank codes are stored as -1, which marks the rows changed so HasChanges is true and
            // Save persists them before export.
            if (row["Code1"].ToString().Trim() == "")
            {
              row["Code1"] = -1;
            }
            if (row["Code2"].ToString().Trim() == "")
            {
              row["Code2"] = -1;
            }
          }
          if (cdsWork.HasChanges())
          {
            cdsWork.Save();
          }
          // Progress goes 5, 5, 40, 40, 100 and then 0. The final 0 hides the control again before
          // the completed handler runs.
          int currentProgressPercent = 40;
          for (int colIndex = 0; colIndex < cdsWork.Work.Columns.Count; colIndex++)
          {
            try
            {
              // Row 0 holds the column captions, so data row i is written to sheet row i + 1. A
              // failing cell is logged and skipped rather than aborting the export.
              helper.Write("WORK", 0, colIndex, cdsWork.Work.Columns[colIndex].Caption);
            }
            catch (Exception exception)
            {
              Console.WriteLine(exception);
            }
          }
          this.wR2EVFwVHjC(currentProgressPercent);
          for (int rowIndex = 0; rowIndex < cdsWork.Work.Rows.Count; rowIndex++)
          {
            for (int colIndex = 0; colIndex < cdsWork.Work.Columns.Count; colIndex++)
            {
              try
              {
                helper.Write("WORK", rowIndex + 1, colIndex, cdsWork.Work.Rows[rowIndex][colIndex].ToString());
              }
              catch (Exception exception)
              {
                Console.WriteLine(exception);
              }
            }
          }
          this.wR2EVFwVHjC(currentProgressPercent);
        }
        try
        {
          helper.Save();
          this.wR2EVFwVHjC(100);
          e.Result = "00";
          this.wR2EVFwVHjC(0);
        }
        catch (Exception exception)
        {
          e.Result = "99";
          Console.WriteLine(exception);
        }
      }
      catch (Exception exception)
      {
        // Any failure outside the workbook save ends here, and its full text becomes the Result
        // the user sees.
        e.Result = exception.ToString();
        Console.WriteLine(exception);
      }
    }

    /// <summary>
    /// This runs on both the worker and UI threads. Invoke re-enters on the UI thread through
    /// dgtProess. Zero resets the value, hides the control and sets the ready text. Any other value
    /// only sets Value and does not make the control visible.
    /// </summary>
    private void wR2EVFwVHjC(int percent)
    {
      if (this.llPEQjOfSjg.InvokeRequired)
      {
        this.llPEQjOfSjg.Invoke(new dgtProess(this.wR2EVFwVHjC), new object[] { percent });
        return;
      }
      if (percent == 0)
      {
        this.q2NEQ0xmUeK.Value = 0;
        this.q2NEQ0xmUeK.Visible = false;
        this.m4uEQkl2qGs.Text = Resources.Ready();
      }
      else
      {
        this.q2NEQ0xmUeK.Value = percent;
      }
    }

    private void iUZEVLUcqxt(object sender, EventArgs e)
    {
      // Clears the box only while it still shows the RE_ASSIGN placeholder text.
      if (string.Compare(this.hXCEQtGpscC.Text, Resources.RE_ASSIGN()) != 0)
      {
        return;
      }
      this.hXCEQtGpscC.Text = "";
    }

    private void JVLEVsLF6ap(object sender, EventArgs e)
    {
      // Refills an empty box with the placeholder and calls ReMEVk9ya2t.
      if (!string.IsNullOrEmpty(this.hXCEQtGpscC.Text))
      {
        return;
      }
      this.hXCEQtGpscC.Text = Resources.RE_ASSIGN();
      this.ReMEVk9ya2t();
    }

    private void TtIEVbQAkbG(object sender, EventArgs e)
    {
      // Placeholder or empty text calls ReMEVk9ya2t instead of filtering.
      if (string.Compare(this.hXCEQtGpscC.Text, Resources.RE_ASSIGN()) == 0)
      {
        this.ReMEVk9ya2t();
        return;
      }
      if (string.IsNullOrEmpty(this.hXCEQtGpscC.Text))
      {
        this.ReMEVk9ya2t();
        return;
      }
      // Redraw is suspended while the grid is rebuilt. Setting Count to 1 keeps only row 0.
      this.HKcEQcd8Sam.Redraw = false;
      this.HKcEQcd8Sam.Rows.Count = 1;
      // Doubling quotes escapes the text for the DataTable.Select filter, so O'Neil becomes
      // O''Neil. The text goes into the expression twice, between resource fragments.
      string searchText = this.hXCEQtGpscC.Text.Trim().Replace("'", "''");
      DataRow[] rowArray = this.lR_CannDS1.Work.Select(string.Concat(new string[] {
        Resources.ORG_AC(),
        searchText,
        Resources.REP_NO(),
        searchText,
        Resources.ORD_ID()
      }), Resources.SortKey());
      foreach (DataRow row in rowArray)
      {
        // Rows whose Report value yields an empty display id are left out of the grid.
        if (string.IsNullOrEmpty(this.KiRscvGuEP5r5cE8VkV2(row[Resources.Report()].ToString())))
        {
          continue;
        }
        int rowIndex = this.HKcEQcd8Sam.Rows.Count;
        this.HKcEQcd8Sam.Rows.Add();
        this.HKcEQcd8Sam.Rows[rowIndex].Visible = true;
        this.HKcEQcd8Sam[rowIndex, Resources.ORDER_DATE()] = row[Resources.ORDER_DATE()];
        this.HKcEQcd8Sam[rowIndex, Resources.CREATE_dtms()] = row[Resources.CREATE_dtms()];
        this.HKcEQcd8Sam[rowIndex, Resources.ORD_CONTENT_TXT()] = row[Resources.ORD_CONTENT_TXT()];
        this.HKcEQcd8Sam[rowIndex, Resources.Report()] = row[Resources.Report()];
        this.HKcEQcd8Sam[rowIndex, "Code1"] = row["Code1"];
        this.HKcEQcd8Sam[rowIndex, "Code2"] = row["Code2"];
        int code1 = this.bDchBMGunA0y5h6FkOc5(row["Code1"]);
        int code2 = this.bDchBMGunA0y5h6FkOc5(row["Code2"]);
        this.HKcEQcd8Sam[rowIndex, Resources.ST_CXNO()] = this.Oxxp2DGu40p56OHhwUhB(code1, code2, this.eBlEQQbwOxB.SelectedItem.ToString());
        this.HKcEQcd8Sam[rowIndex, Resources.DisplayID()] = this.KiRscvGuEP5r5cE8VkV2(row[Resources.Report()].ToString());
        this.HKcEQcd8Sam.Rows[rowIndex].Style = this.HKcEQcd8Sam.Styles[CellStyleEnum.Subtotal0];
      }
      this.HKcEQcd8Sam.Redraw = true;
    }

    private void wddEV2GSJ4P(object sender, CancelEventArgs e)
    {
      // The four items are enabled only while the box shows the placeholder.
      bool enabled = string.Compare(this.hXCEQtGpscC.Text, Resources.RE_ASSIGN()) == 0;
      this.dvmEQKcSfq9.Enabled = enabled;
      this.GkCEQUY75cv.Enabled = enabled;
      this.OhaEQmfqvZ2.Enabled = enabled;
      this.RoGEQPvNeG3.Enabled = enabled;
    }

    private void uFFEVAcyE4W(object sender, EventArgs e)
    {
      // The three controls stay disabled while Op8EVXNusH5 runs. The finally block re-enables them
      // even if it throws, and the call is skipped when nothing is selected (index -1).
      this.EvYEQYRaMun.Enabled = false;
      this.sdpEQJgesGq.Enabled = false;
      this.UL8EQy3MoVS.Enabled = false;
      try
      {
        if (this.eBlEQQbwOxB.SelectedIndex >= 0)
        {
          this.Op8EVXNusH5();
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
      }
      finally
      {
        this.EvYEQYRaMun.Enabled = true;
        this.sdpEQJgesGq.Enabled = true;
        this.UL8EQy3MoVS.Enabled = true;
      }
    }

    private void UUWEVCjHNPe(object sender, EventArgs e)
    {
      // The modal dialog is blocked while lR_CannDS1 holds unsaved changes. XlEEQ6aGjhC is reset
      // to 0 before the dialog opens.
      if (this.lR_CannDS1.HasChanges())
      {
        MessageBox.Show(Resources.SaveFirst());
        return;
      }
      this.XlEEQ6aGjhC = 0;
      this.kaXEQXyxRDQ.ShowDialog();
    }

    /// <summary>
    /// Matches wR2EVFwVHjC so that method can pass itself to Invoke.
    /// </summary>
    private delegate void dgtProess(int percent);
  }
}
