// The chat window's history panel (MainFrm's historyControl; MainForm2 holds it as HisTab), which no file holds: written
// from its callers (MainFrm.3, .6, .50). A period (dateTimePicker2 to dateTimePicker3), a choice of what to list
// (rbcid: this visitor's chats), a link that asks for the newest data (lkbrnewdata) and the browser that shows the
// history (groupBox3's first control). SetTypeMode picks what the panel offers: 0 a site visitor's history, where the
// choice of records applies; 2 a Weibo visitor's, where it does not.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public class UserControl_History : UserControl
    {
        public DateTimePicker dateTimePicker2 = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
        public DateTimePicker dateTimePicker3 = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
        public RadioButton rbcid = new RadioButton { Text = "本访客", AutoSize = true };
        public LinkLabel lkbrnewdata = new LinkLabel { Text = "最新数据", AutoSize = true };
        public GroupBox groupBox3 = new GroupBox { Dock = DockStyle.Fill };

        public UserControl_History()
        {
            dateTimePicker2.Value = DateTime.Today.AddDays(-7);
            dateTimePicker3.Value = DateTime.Today;
            groupBox3.Controls.Add(new MyWebBrowser { Dock = DockStyle.Fill });
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            bar.Controls.AddRange(new Control[] { dateTimePicker2, dateTimePicker3, rbcid, lkbrnewdata });
            Controls.Add(groupBox3);
            Controls.Add(bar);
        }

        /// <summary>0: a site visitor's history (the record choice shows); 2: a Weibo visitor's (it does not).</summary>
        public void SetTypeMode(int mode)
        {
            rbcid.Visible = mode != 2;
        }
    }
}
