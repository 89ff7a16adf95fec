/*
 * Opens a save dialog and starts a background worker that writes to the chosen file, using
 * settings read from the form. While the worker runs, the progress bar is reset and shown, and
 * most input controls are disabled. A helper reads a whole file stream, finds a fixed byte marker,
 * and returns the zero-terminated text stored at a set offset after it. The marker search scans
 * backward, so the match chosen is the one nearest the end of the range it checks.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class Frm_KeyWords : Form
    {
   /// <summary>
   /// Returns an empty string when the marker is not found; the stream is read fully and closed
   /// before the search.
   /// </summary>
   private static string ReadEmbeddedText(object a)
      {
         string big = "";
         System.IO.FileStream fileStream = (System.IO.FileStream)a;
         byte[] array = new byte[fileStream.Length];
         fileStream.Read(array, 0, array.Length);
         fileStream.Close();
         int num = IndexOfBytes(array, new byte[]
         {
            11,
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            11,
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            30,
            16,
            0,
            0
         });
         if (num <= -1)
         {
            return big;
         }
         // The offset counts from the marker's start, so with a 20-byte marker the text begins 8
         // bytes after the marker ends.
         num += 28;
         ArrayList arrayList = new ArrayList();
         // Collection stops at the first zero byte, or before the array's last byte if no zero
         // comes first.
         for (int i = num; i < array.Length - 1; i++)
         {
            byte b = array[i];
            if (b == 0)
            {
               break;
            }
            arrayList.Add(b);
         }
         byte[] text = new byte[arrayList.Count];
         for (int i = 0; i < arrayList.Count; i++)
         {
            text[i] = (byte)arrayList[i];
         }
         // Decoding uses Encoding.Default, so the resulting text depends on the platform's default
         // encoding.
         big = Encoding.Default.GetString(text);
         return big;
      }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int IndexOfBytes(object a, object b)
      {
         int result = -1;
         int patternLength = ((Array)b).Length;
         if (patternLength < 1)
         {
            return -1;
         }
         int sourceLength = ((Array)a).Length;
         if (sourceLength - 1 < patternLength)
         {
            return -1;
         }
         byte[] array = (byte[])a;
         byte[] array2 = (byte[])b;
         // With a 100-byte source and a 20-byte pattern, the first start checked is 79, then 78,
         // down to 0; the first full match found is returned.
         for (int start = sourceLength - patternLength - 1; start > -1; start--)
         {
            int matched = 0;
            for (int k = 0; k < patternLength; k++)
            {
               if (array[start + k] == array2[k])
               {
                  matched++;
               }
            }
            if (matched == patternLength)
            {
               result = start;
               break;
            }
         }
         return result;
      }

        private void eLZMPeGQ1R(object sender, EventArgs args)
      {
         // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a second
         // click is ignored.
         if (l9JMogxbRR.IsBusy)
         {
            return;
         }
         SaveFileDialog dialog = new SaveFileDialog();
         dialog.Filter = "";
         dialog.FileName = "";
         if (dialog.ShowDialog() != DialogResult.OK)
         {
            return;
         }
         string fileName = dialog.FileName;
         // Convert.ToInt32 throws FormatException on non-numeric text, which happens before any
         // control state changes.
         xufMYqpaGD = Convert.ToInt32(H0WMs3ZRxT.Text);
         PsoMy4CG2T = Convert.ToInt32(pnZMaUUlGO.Text);
         string filter = "";
         if (!string.IsNullOrEmpty(wpfM3DGLWS.Filter))
         {
            filter = filter + "" + wpfM3DGLWS.Filter;
         }
         BYAMVatu5G.Value = 0;
         BYAMVatu5G.Visible = true;
         cWcMpd1nbx.Enabled = true;
         fIZMts1pvZ.Text = "";
         bool enabled;
         // The chained assignment sets enabled to false, which every following line then applies.
         gutM2Q2C3v.Enabled = enabled = false;
         bpCMAj9f7u.Enabled = enabled;
         X0HM1Y951a.Enabled = enabled;
         USJMW9oU8n.Enabled = enabled;
         Mh8MrsUCtF.Enabled = enabled;
         TSXMQ0Jo5e.Enabled = enabled;
         uyicqL3Fqh.Enabled = enabled;
         xtaMDos5Yj.Enabled = enabled;
         nWNcSpmNWo.Enabled = enabled;
         IMJMChUqW3.Enabled = enabled;
         hlcMlOcpQt.Enabled = enabled;
         g38MOOpYJ4.Enabled = enabled;
         goiMRxtxSL.Enabled = enabled;
         EK5MiVn120.Enabled = enabled;
         wmUccNx3Ly.Enabled = false;
         string f = "";
         string g = "";
         string i = xtaMDos5Yj.SelectedIndex.ToString();
         string k = "";
         KVIM0LyVZR = "";
         UseWaitCursor = true;
         // The nine values go to the worker as one object array in a fixed order, ending with the
         // chosen file name.
         l9JMogxbRR.RunWorkerAsync(new object[]
         {
            PublicData.siteid,
            filter,
            xufMYqpaGD,
            PsoMy4CG2T,
            f,
            g,
            i,
            k,
            fileName
         });
      }
    }
}
