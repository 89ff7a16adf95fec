/*
 * Turns text holding SQL-style insert statements into a stream of text lines, one per data piece,
 * each made of six fields joined by spaces. Create_KeyWords splits the text at each ") values("
 * marker, takes column names from the first piece and, for each later piece, splits fields at
 * "','", keeps the text after each field's last ")" and writes the first six fields as one line.
 * RemoveString and RemoveTag clean each field before it is cut. Dispose releases one component
 * field along with the form.
 */
namespace SolteTro.LR.Robot
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class Frm_KeyWords : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MemoryStream Create_KeyWords(object aaa)
        {
            string expression = (string)aaa;
            DataTable targetTable = new DataTable();
            // The writer is only flushed, never disposed, so the stream stays open; after writing,
            // its Position sits at the end, so a reader must rewind it. The early returns below
            // give an empty stream.
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            char ch = ' ';
            int startIndex = expression.IndexOf("insert into ");
            if (startIndex <= -1)
            {
                return stream;
            }
            expression = expression.Substring(startIndex);
            startIndex = expression.LastIndexOf(") values(");
            if (startIndex <= -1)
            {
                return stream;
            }
            // Keeps only ") val" of the last marker, so the Replace below no longer matches it and
            // the last statement's value list ends up in the final split piece, which the loop
            // skips. Example: a lone "insert into t(x) values(1)" becomes "insert into t(x) val",
            // splits into one piece and yields an empty stream.
            expression = expression.Substring(0, startIndex + 5);
            bool flag = false;
            // The separator is the null character. Nulls already in the text are swapped for tabs
            // so they are not taken as split points, and flag restores them in each value.
            char separator = Conversions.ToChar(ControlChars.NullChar + "");
            if (expression.IndexOf(separator.ToString()) > -1)
            {
                flag = true;
                expression = expression.Replace(separator.ToString(), "\t");
            }
            string[] strArray = expression.Replace(") values(", separator.ToString()).Split(new char[] { separator });
            for (int num6 = 0; num6 < strArray.Length - 1; num6++)
            {
                DataRow row = targetTable.NewRow();
                string str6 = strArray[num6];
                if (str6.IndexOf("insert into ") <= -1)
                {
                    continue;
                }
                str6 = str6.Substring(str6.IndexOf("insert into "));
                // A piece is skipped when "constraint" appears at or before its first ")".
                if ((str6.IndexOf("constraint") >= 0) && (str6.IndexOf("constraint") <= str6.IndexOf(")")))
                {
                    continue;
                }
                str6 = str6.Replace("','", separator.ToString());
                string[] strArray2 = str6.Split(new char[] { separator });
                for (int index = 0; index < strArray2.Length - 1; index++)
                {
                    strArray2[index] = RemoveString(strArray2[index], "'");
                    // Only the text after an element's last ")" is kept, and elements without ")"
                    // are skipped. Example: "ab)cd" gives startIndex 3 and the value "cd". The
                    // last element of each split is never read.
                    startIndex = strArray2[index].LastIndexOf(")") + 1;
                    if (startIndex <= 0)
                    {
                        continue;
                    }
                    string str4 = strArray2[index].Substring(startIndex, strArray2[index].Length - startIndex);
                    if (flag)
                    {
                        str4 = str4.Replace("\t", separator.ToString());
                    }
                    // The first piece defines the columns. Repeated names get a counter, so a
                    // second "id" becomes "id1" and a third "id2".
                    if (num6 != 0)
                    {
                        row[index] = str4;
                    }
                    else
                    {
                        string columnName = str4;
                        int num10 = 1;
                        while (targetTable.Columns.Contains(columnName))
                        {
                            columnName = str4 + num10.ToString();
                            num10++;
                        }
                        targetTable.Columns.Add(columnName);
                    }
                }
                if (num6 > 0)
                {
                    // The table needs at least six columns, or this index throws. Cells never set
                    // stay DBNull and print as empty text.
                    string str = row.ItemArray[0].ToString().Trim();
                    str = str + ch + row.ItemArray[1].ToString().Trim();
                    str = str + ch + row.ItemArray[2].ToString().Trim();
                    str = str + ch + row.ItemArray[3].ToString().Trim();
                    str = str + ch + row.ItemArray[4].ToString().Trim();
                    str = str + ch + row.ItemArray[5].ToString().Trim();
                    writer.WriteLine(str);
                }
            }
            writer.Flush();
            return stream;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveString(string tmpHtml, string remove)
        {
            // Every occurrence of remove, with any "<" stripped from it, is deleted before
            // RemoveTag runs.
            tmpHtml = tmpHtml.Replace(remove.Replace("<", ""), "");
            tmpHtml = RemoveTag(tmpHtml, remove);
            return tmpHtml;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string RemoveTag(object source, object tag)
        {
            string text = (string)source;
            string pattern = (string)tag;
            if (pattern.Length < 1)
            {
                return text;
            }
            // The text comes back unchanged for an empty pattern, a pattern starting with "<" or
            // one ending with ")".
            if ((pattern.Substring(0, 1) == "<") || (pattern.Substring(pattern.Length - 1) == ")"))
            {
                return text;
            }
            int start = text.IndexOf(pattern.Replace(")", ""));
            if (start <= -1)
            {
                return text;
            }
            string rest = text.Substring(start, text.Length - start);
            int end = rest.IndexOf(")");
            if (end <= -1)
            {
                return text;
            }
            // Cuts from the match through the next ")". Example: "xfoo(1)y" with pattern "foo("
            // gives start 1 and end 5, so the result is "xy". Each pass shortens the text, and
            // recursion stops when no match or no closing ")" remains.
            text = text.Substring(0, start) + text.Substring(start + end + 1);
            if (text.IndexOf(pattern.Replace(")", "")) > -1)
            {
                text = RemoveTag(text, pattern);
            }
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The field is released only when disposing is true, that is, on an explicit Dispose
            // call.
            if (disposing && (this.JmaMnOaygf != null))
            {
                this.JmaMnOaygf.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
