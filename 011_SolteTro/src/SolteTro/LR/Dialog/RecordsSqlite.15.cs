/*
 * Builds the HTML pieces for exporting the chat-record grid. BuildExportHead writes a full HTML
 * page: a style block taken from the form's font and the '|'-separated colour list in
 * PublicData.Instance.fonts, then a summary of every active filter, read from the date pickers,
 * the grid's sort state, radiokind and the Mtoq4cm5XDf filter object. BuildExportColumns writes
 * the opening of a bordered table with a single header row. Its cells follow the column names in
 * LNGqHrDrQ4a, minus any name also listed in A3XqHOd8TmY.
 */
using System;
using System.Text;
using System.Windows.Forms;
using LiveWebClass.LiveDataClass;
using LiveWebClass.LiveGprsClass.WelcomeClass;
using GlobalSettings;
using SolteTro.LR.Class.Utils;
using SolteTro.LR.Class;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : System.Windows.Forms.Form
    {
        //导出页头与查询条件
        private string BuildExportHead()
        {
            string[] colors = PublicData.Instance.fonts.Split('|');
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            string reStr = "";

            // The form's own font name is applied to body, td and th, so the exported page uses
            // the same typeface as the dialog.
            s.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><style type=\"text/css\">body{font-family:" + this.Font.Name + ";}td{font-family:" + this.Font.Name + ";}th{font-family:" + this.Font.Name + ";}");

            //颜色样式
            if (colors.Length > 5)
            {
                // This needs at least six entries, because index 5 is used as the background
                // colour. A value such as "a|b|c|d|e|f" splits into six parts and passes; with
                // five or fewer, no colour classes are written at all.
                s.AppendLine(".c4{font-family:" + this.Font.Name + ";color:" + colors[4]
                    + ";}.c1{font-family:" + this.Font.Name + ";color:" + colors[1]
                    + ";}.c0{font-family:" + this.Font.Name + ";color:" + colors[0]
                    + ";}.c3{font-family:" + this.Font.Name + ";color:" + colors[3]
                    + ";}.c2{font-family:" + this.Font.Name + ";color:" + colors[2]
                    + ";}.bg{font-family:" + this.Font.Name + ";background-color:" + colors[5]
                    + ";}");
            }
            s.Append("</style></head><body>");

            s.Append("<div class=\"title\">" + "聊天记录" + "导出" + "</div>");
            s.Append("<div class=\"cond\">" + "查询条件" + "</div>");
            s.Append("<div class=\"info\">");
            // Both dates are formatted with the current culture's default DateTime format, so the
            // exported text depends on the machine's locale.
            s.Append("<br/>" + "查询条件" + "：时间 {start} 至 {end}".Replace("{start}", dateTimePicker2.Value.ToString()).Replace("{end}", dateTimePicker3.Value.ToString()));

            //排序
            if (h3Pq4TPJIXP.SortedColumn != null)
            {
                // Only Descending is labelled 降序; Ascending and SortOrder.None both produce 升序.
                s.Append("<br/>" + "排序：" + h3Pq4TPJIXP.SortedColumn.HeaderText + (h3Pq4TPJIXP.SortOrder == SortOrder.Descending ? "降序" : "升序"));
            }

            //消息类型
            if (radiokind == 1)
            {
                // Only radiokind values 1 to 6 add a message-type line; any other value, such as
                // 0, leaves the type out of the summary.
                s.Append("<br/>" + "图片" + "消息");
            }
            else if (radiokind == 2)
            {
                s.Append("<br/>" + "涂鸦" + "消息");
            }
            else if (radiokind == 3)
            {
                s.Append("<br/>" + "位置" + "消息");
            }
            else if (radiokind == 4)//网链
            {
                s.Append("<br/>" + "网链" + "消息");
            }
            else if (radiokind == 5)
            {
                s.Append("<br/>" + "文件" + "消息");
            }
            else if (radiokind == 6)
            {
                s.Append("<br/>" + "视频" + "消息");
            }

            //是否群聊
            if (Mtoq4cm5XDf.chatkind > 0)
                s.Append("<br/>" + "聊天类型：" + Convert.ToString(Mtoq4cm5XDf.chatkind));
            if (Mtoq4cm5XDf.startkind > 0)
                s.Append("<br/>" + "开始类型：" + Convert.ToString(Mtoq4cm5XDf.startkind));
            if (Mtoq4cm5XDf.endkind > 0)
                s.Append("<br/>" + "结束类型：" + Convert.ToString(Mtoq4cm5XDf.endkind));

            // Each of the following text filters adds one labelled line only when it is non-empty,
            // in a fixed order, so the summary lists just the conditions actually set.
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.cname))
                s.Append("<br/>" + "发信人：" + Mtoq4cm5XDf.cname);

            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.friendlink))
            {
                if (string.Equals(Mtoq4cm5XDf.friendlink, $""))
                    s.Append("<br/>" + "好友链接");
                s.Append("<br/>" + "链接：" + Mtoq4cm5XDf.friendlink);
            }

            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.searchlink))
            {
                if (string.Equals(Mtoq4cm5XDf.searchlink, $""))
                    s.Append("<br/>" + "网链");
                s.Append("<br/>" + "网链：" + Mtoq4cm5XDf.searchlink);
            }

            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.searchkey))
                s.Append("<br/>" + "关键词：" + Mtoq4cm5XDf.searchkey);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.info))
                s.Append("<br/>" + "群名称：" + Mtoq4cm5XDf.info);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.explain))
                s.Append("<br/>" + "拍摄地点：" + Mtoq4cm5XDf.explain);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.pingjia))
                s.Append("<br/>" + "涂鸦字体：" + Mtoq4cm5XDf.pingjia);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.ipfrom))
                s.Append("<br/>" + "IP：" + Mtoq4cm5XDf.ipfrom);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.lng))
                s.Append("<br/>" + "GPS坐标值：" + Mtoq4cm5XDf.lng);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.theoperator))
                s.Append("<br/>" + "操作员：" + Mtoq4cm5XDf.theoperator);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.operators))
                s.Append("<br/>" + "运营商：" + Mtoq4cm5XDf.operators);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.pageurl))
                s.Append("<br/>" + "页面：" + Mtoq4cm5XDf.pageurl);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.track))
                s.Append("<br/>" + "标题：" + Mtoq4cm5XDf.track);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.words))
                s.Append("<br/>" + "词汇：" + Mtoq4cm5XDf.words);
            if (!string.IsNullOrEmpty(Mtoq4cm5XDf.colorname))
                s.Append("<br/>" + "自建词：" + Mtoq4cm5XDf.colorname);

            s.Append("</div></body></html>");

            return reStr = s.ToString();
        }

        //导出表头
        private string BuildExportColumns()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            string reStr = "";
            int j = 0;

            s.Append("<table border=\"1\" cellspacing=\"0\"><TR>");
            // The first header cell is a fixed row-number column shaded #e6ebef, and it is always
            // present whatever the column list holds.
            s.Append("<TD bgcolor=\"#e6ebef\">" + "序号" + "</TD>");
            for (j = 0; j < LNGqHrDrQ4a.Length; j++)
            {
                bool isFind = false;
                // Names found in A3XqHOd8TmY are left out of the export, which keeps them out of
                // the header.
                if (Array.IndexOf(A3XqHOd8TmY, LNGqHrDrQ4a[j]) > -1)
                    isFind = true;
                if (!isFind)
                {
                    try
                    {
                        // The grid column is looked up by the name with "Col" appended, so "cname"
                        // maps to "cnameCol". If no such column exists, the lookup returns null
                        // and reading HeaderText throws.
                        s.Append(string.Format("<TD>{0}</TD>", h3Pq4TPJIXP.Columns[LNGqHrDrQ4a[j] + "Col"].HeaderText));
                    }
                    catch (Exception ex)
                    {
                        // A failed lookup shows the exception text, drops that one cell and moves
                        // on to the next name. The header row can therefore end up with fewer
                        // cells than the list has names.
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
            s.Append("</TR>");

            return reStr = s.ToString();
        }
    }
}
