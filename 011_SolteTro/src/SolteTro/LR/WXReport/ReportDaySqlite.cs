// The month picker the daily-statistics drill-through opens (ReportMain), which no file holds, written from that
// caller: it offers a date between the two it is given; OK returns it in dateTimePicker2.
using System;
using System.Windows.Forms;

namespace SolteTro.LR.WXReport
{
    public class ReportDaySqlite : Form
    {
        public DateTimePicker dateTimePicker2 = new DateTimePicker { Dock = DockStyle.Top };

        public ReportDaySqlite(DateTime from, DateTime to)
        {
            dateTimePicker2.MaxDate = to;
            dateTimePicker2.Value = from > to ? to : from;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(dateTimePicker2);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Name = "ReportDaySqlite";
            ClientSize = new System.Drawing.Size(240, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
