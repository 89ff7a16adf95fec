/*
 * A form that shows notes in a web browser control next to a bound list of note rows. The
 * constructor applies shared fonts and column headers, sets permission flags, builds the browser
 * page from a stored font setting, and inserts two date pickers that default to the current month
 * into a tool strip. A background worker is created with cancellation enabled. The context menu,
 * export, print and link handlers all read the browser's current document. The link handlers act
 * on the element that has focus in that document.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using mshtml;

namespace SolteTro.LR.Dialog
{
  public partial class ViewNote_FW : Form
  {
    public ViewNote_FW()
    {
      InitializeComponent();
      // The one shared default font goes to three controls and to the form itself, so all text
      // matches.
      Font font = PublicData.DefaultFont;
      xNL605sJErE.Font = font;
      zZ060fB2PXC.Font = font;
      uja60lwXAcF.Font = font;
      Font = font;
      Icon = Resources.icon;
      Text = PublicData.SoftName + "" + PublicData.LoginUser.UserName + "" + Text;
      notekindtb = new DataTable();
      notekindtb.Columns.Add("Text", typeof(string));
      // Because this column is the primary key, adding a second row with the same integer value
      // throws a ConstraintException.
      notekindtb.PrimaryKey = new DataColumn[] { notekindtb.Columns.Add("", typeof(int)) };
      notekindtb.Columns.Add("", typeof(int));
      OQa6mIO6U2y.HeaderText = PublicData.ColumnTimeText;
      sY96mAm3Zdk.HeaderText = PublicData.ColumnTimeText;
      i696mtmby1i.HeaderText = PublicData.ColumnNoteText;
      QL26mC8yWyv.HeaderText = PublicData.ColumnNoteText;
      URp6mV8hNmL.HeaderText = PublicData.ColumnIdText;
      s9k6mDOFRNR.HeaderText = PublicData.ColumnIdText;
      // The id columns stay in the grids and keep their values; they are only hidden from view.
      URp6mV8hNmL.Visible = false;
      s9k6mDOFRNR.Visible = false;
      SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind) PublicData.Instance.quanxianint;
      // A nonzero result counts as full rights, which overrides the single permission bits below.
      bool allRights = SQLVague.SQLwherenamework(SetOperatorFrm.operatorkind.k2) != 0;
      rou6mwkCNQf = allRights || (quanxian & SetOperatorFrm.operatorkind.k11) != 0;
      // This flag is the reverse case: it is true only for a user without full rights whose
      // permission value has the k34 bit set.
      Sx46mlvNGmt = !allRights && (quanxian & SetOperatorFrm.operatorkind.k34) != 0;
      // The control is shown to users with full rights, or to users whose k44 bit is clear.
      lnL6mjvpAnE.Visible = allRights || (quanxian & SetOperatorFrm.operatorkind.k44) == 0;
      string[] fonts = PublicData.Instance.fonts.Split('|');
      // A stored setting with five or fewer '|'-separated parts is reset before it is split again.
      if (fonts.Length <= 5)
      {
        PublicData.Instance.fonts = "";
        fonts = PublicData.Instance.fonts.Split('|');
      }
      // The page is built from font entries 0, 2, 3 and 4 and from the form's BackColor, converted
      // to an HTML colour string.
      vvv60i6bZQ0.DocumentText = "" + fonts[0] + "" + ColorTranslator.ToHtml(BackColor) + "" + fonts[0] + "" + ColorTranslator.ToHtml(BackColor) + "" + ColorTranslator.ToHtml(BackColor) + "" + fonts[4] + "" + fonts[0] + "" + fonts[3] + "" + fonts[2] + "";
      timepickerStart = new ToolStripDateTimePicker();
      timepickerEnd = new ToolStripDateTimePicker();
      timepickerStart.Format = DateTimePickerFormat.Custom;
      timepickerEnd.Format = DateTimePickerFormat.Custom;
      timepickerStart.CustomFormat = PublicData.DateTimeFormat;
      timepickerEnd.CustomFormat = PublicData.DateTimeFormat;
      timepickerStart.ImeMode = timepickerEnd.ImeMode = ImeMode.Off;
      #region 设置日期
      //开始时间为本月第一天，结束时间为当前时间，最大日期为本月最后一天
      timepickerStart.MaxDate = timepickerEnd.MaxDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddMilliseconds(-1);
      timepickerStart.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
      timepickerEnd.Value = DateTime.Now;
      #endregion 
      // In both branches the end picker lands one original item after the start picker, because
      // the second index already counts the start picker just inserted.
      if (PublicData.LoginUser.UserType != "")
      {
        oWP6m8mu9YL.Items.Insert(2, timepickerStart);
        oWP6m8mu9YL.Items.Insert(4, timepickerEnd);
      }
      else
      {
        oWP6m8mu9YL.Items.Insert(1, timepickerStart);
        oWP6m8mu9YL.Items.Insert(3, timepickerEnd);
      }
      // Both pickers take the pixel width of the sample date string, so the custom format fits.
      int width = PublicData.GetStrWidth(PublicData.DateTimeSample);
      timepickerStart.Size = new Size(width, timepickerStart.Height);
      timepickerEnd.Size = new Size(width, timepickerEnd.Height);
      TwE6mRcgvaW = new BackgroundWorker();
      TwE6mRcgvaW.WorkerSupportsCancellation = true;
      TwE6mRcgvaW.WorkerReportsProgress = false;
      TwE6mRcgvaW.DoWork += BackgroundWorker_DoWork;
      TwE6mRcgvaW.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
    }

    private void Context_Opening(object sender, CancelEventArgs e)
    {
      // Cancelling here keeps the menu closed while the browser has no loaded body.
      if (vvv60i6bZQ0.Document.Body == null)
      {
        e.Cancel = true;
        return;
      }
      IHTMLDocument2 document = vvv60i6bZQ0.Document.DomDocument as IHTMLDocument2;
      IHTMLAnchorElement tag = document.activeElement as IHTMLAnchorElement;
      bool isLink = tag != null && !tag.href.StartsWith("");
      YCv6m69J1lg.Enabled = isLink;
      Adw6m9DkdqX.Enabled = isLink;
      SVS6mqYbsXY.Enabled = tag != null && tag.href.StartsWith("");
      bool hasText = !string.IsNullOrEmpty(vvv60i6bZQ0.Document.Body.InnerText);
      WBN60zQWYLC.Enabled = hasText;
      IRk60pwV9OT.Enabled = hasText;
      IHTMLTxtRange sele = document.selection.createRange() as IHTMLTxtRange;
      RWc60vJlRj0.Enabled = !string.IsNullOrEmpty(sele.text);
      // This item is enabled unless the selection already equals the whole body text.
      e6E60r8DUin.Enabled = sele.text != vvv60i6bZQ0.Document.Body.InnerText;
    }

    private void ExecCommandMenu1_Click(object sender, EventArgs e)
    {
      vvv60i6bZQ0.Document.ExecCommand("", false, null);
    }

    private void ExecCommandMenu2_Click(object sender, EventArgs e)
    {
      vvv60i6bZQ0.Document.ExecCommand("", false, null);
    }

    private void Export(object sender, EventArgs e)
    {
      var saveFileDialog = new SaveFileDialog();
      string fileName = PublicData.NoteFileName;
      // With no current row, the method returns before any save dialog is shown.
      var current = eAp60LCpQ7V.Current;
      if (current == null) return;
      DataRowView row = (DataRowView) current;
      // The default file name is the note file prefix followed by the current row's Text value.
      fileName += row.Row["Text"].ToString();
      saveFileDialog.FileName = fileName;
      saveFileDialog.Filter = string.Format(PublicData.GetLocalization(), "html网页|*.html");
      if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
      StreamWriter objWriter = File.CreateText(saveFileDialog.FileName);
      string body = vvv60i6bZQ0.Document.Body.OuterHtml;
      // The browser's GetHtml output is written first, then the body's outer HTML, in that order.
      objWriter.Write(vvv60i6bZQ0.GetHtml());
      objWriter.Write(body);
      objWriter.Close();
    }

    private void PrintingClick(object sender, EventArgs e)
    {
      vvv60i6bZQ0.Print();
    }

    private void CopyLink_Click(object sender, EventArgs e)
    {
      if (vvv60i6bZQ0.Document.Body == null) return;
      IHTMLDocument2 document = vvv60i6bZQ0.Document.DomDocument as IHTMLDocument2;
      // Only an anchor that has focus is used; any other active element leaves the clipboard
      // unchanged.
      IHTMLAnchorElement tag = document.activeElement as IHTMLAnchorElement;
      if (tag == null) return;
      Clipboard.SetText(tag.href);
    }

    private void OpenLink_Click(object sender, EventArgs e)
    {
      if (vvv60i6bZQ0.Document.Body == null) return;
      IHTMLDocument2 document = vvv60i6bZQ0.Document.DomDocument as IHTMLDocument2;
      IHTMLAnchorElement tag = document.activeElement as IHTMLAnchorElement;
      if (tag == null) return;
      // Process.Start hands the href to the shell, which opens it with the default handler for
      // that link type.
      Process.Start(tag.href);
    }
  }
}
