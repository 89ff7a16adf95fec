/*
 * A dialog that shows a generated HTML page in a browser control and offers a start and end date
 * picker for a query range. The constructor builds the page from the pipe-separated font list,
 * sets both pickers to the same custom format, caps them at the end of the current month and keeps
 * the end date no earlier than the start. The Html property reads the body markup back, and writes
 * new markup after rewriting it and passing it through CleanHtml.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
    public partial class Frm_MaliciousVisitors : Form
    {
        public Frm_MaliciousVisitors()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            string[] array = PublicData.Instance.fonts.Split(new char[] { '|' });
            // Only lists with at least six entries are used, so indexes 0 to 5 are always in
            // range; with fewer, the page is left as the designer set it.
            if (array.Length > 5)
            {
                // The page joins the page head and style with the form's font name and the list
                // entries in the order 4, 1, 0, 3, 2, 3, 2, 5.
                RRGAm43dAM.DocumentText = string.Concat(new string[]
                {
                    GetString(113768), GetPageHead(), GetString(13678), GetPageStyle(),
                    GetString(13780), Font.Name, GetString(14160), Font.Name,
                    GetString(14342), Font.Name, GetString(14486), Font.Name,
                    GetString(14572), array[4], GetString(14626), Font.Name,
                    GetString(14572), array[1], GetString(14696), Font.Name,
                    GetString(14572), array[0], GetString(14758), Font.Name,
                    GetString(14572), array[3], GetString(14824), Font.Name,
                    GetString(14572), array[2], GetString(14882), Font.Name,
                    GetString(14572), array[3], GetString(14950), Font.Name,
                    GetString(14572), array[2], GetString(15010), Font.Name,
                    GetString(15066), array[5], GetString(15118)
                });
                RRGAm43dAM.DocumentText = string.Concat(new string[]
                {
                    GetString(113768), GetPageHead(), GetString(13678), GetPageStyle(),
                    GetString(13780), Font.Name, GetString(14160), Font.Name,
                    GetString(14342), Font.Name, GetString(14486), Font.Name,
                    GetString(14572), array[4], GetString(14626), Font.Name,
                    GetString(14572), array[1], GetString(14696), Font.Name,
                    GetString(14572), array[0], GetString(14758), Font.Name,
                    GetString(14572), array[3], GetString(14824), Font.Name,
                    GetString(14572), array[2], GetString(14882), Font.Name,
                    GetString(14572), array[3], GetString(14950), Font.Name,
                    GetString(14572), array[2], GetString(15010), Font.Name,
                    GetString(15066), array[5], GetString(15118)
                });
            }

            DateTime now = DateTime.Now;
            // AddMonths clamps the day, so going back one month from the 31st lands on the last
            // day of the earlier, shorter month.
            DateTime start = now.AddMonths(-Convert.ToInt32(GetQueryMonths()));
            dateTimePicker2.Format = DateTimePickerFormat.Custom;
            dateTimePicker3.Format = DateTimePickerFormat.Custom;
            dateTimePicker2.CustomFormat = GetDateFormat();
            dateTimePicker3.CustomFormat = GetDateFormat();
            dateTimePicker3.ImeMode = ImeMode.Off;
            dateTimePicker2.ImeMode = ImeMode.Off;
            // The first day of next month minus one millisecond is the last instant of this month,
            // so no date after the current month can be picked.
            DateTime monthEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddMilliseconds(-1.0);
            dateTimePicker3.MaxDate = monthEnd;
            dateTimePicker2.MaxDate = monthEnd;
            // The handlers are attached before the values are set, so the two assignments below
            // already pass through the range check.
            dateTimePicker2.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
            dateTimePicker3.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
            // The start is the first millisecond of the start day rather than the current time of
            // day.
            dateTimePicker2.Value = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 1);
            dateTimePicker3.Value = DateTime.Now;
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Only the end picker is ever moved, whichever picker changed, so raising the start
            // past the end pulls the end up to match.
            if (dateTimePicker3.Value < dateTimePicker2.Value)
            {
                dateTimePicker3.Value = dateTimePicker2.Value;
            }
        }

        public String Html
        {
            get
            {
                String text = null;
                // When there is no body yet, an empty string is returned instead of null.
                if (RRGAm43dAM.Document.Body != null)
                {
                    text = RRGAm43dAM.Document.Body.InnerHtml;
                }
                else
                {
                    text = "";
                }

                return text;
            }
            set
            {
                // A null value throws here, since Replace is called on it directly.
                value = value.Replace(GetString(12994), GetString(13012));
                value = Regex.Replace(value, GetString(13030), GetString(13048), RegexOptions.IgnoreCase);
                value = Regex.Replace(value, GetString(69094), GetString(69110), RegexOptions.IgnoreCase);
                value = Regex.Replace(value, GetString(69128), GetString(69150), RegexOptions.IgnoreCase);
                value = CleanHtml(value);
                // If the body exists, only its inner markup is replaced; otherwise the whole
                // document text is replaced.
                if (RRGAm43dAM.Document.Body != null)
                {
                    RRGAm43dAM.Document.Body.InnerHtml = value;
                }
                else
                {
                    RRGAm43dAM.DocumentText = value;
                }
            }
        }
    }
}
