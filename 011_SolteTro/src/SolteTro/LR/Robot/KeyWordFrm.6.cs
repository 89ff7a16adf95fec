/*
 * Pulls a zero-terminated text field out of a binary file by finding the last occurrence of a
 * fixed byte marker, and starts a background export from the form. ReadStreamText loads the whole
 * file, asks IndexOfBytes for the marker position, then decodes the bytes that follow a fixed
 * offset. OnExportClick collects a target file, two numeric values and the grid filter, locks the
 * UI, and hands everything to keywordWorker as one argument array.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : Form
    {
        //读取文件中标记之后的文本
        private static string ReadStreamText(object path)
        {
            string text = "";
            // The whole file is loaded into memory at once, and its Length is cast to int to size
            // the buffer.
            FileStream stream = File.OpenRead((string)path);
            byte[] data = new byte[(int)stream.Length];
            stream.Read(data, 0, data.Length);
            stream.Close();

            //文本前的标记
            byte[] marker = new byte[] { 11, 0, 0, 0, 0, 0, 0, 0, 11, 0, 0, 0, 0, 0, 0, 0, 30, 16, 0, 0 };
            int index = IndexOfBytes(data, marker);
            if (index <= -1)
            {
                // When no marker is found the caller gets an empty string rather than null.
                return text;
            }
            // The offset counts from the start of the marker: a marker found at 100 puts the text
            // at 128, eight bytes past the marker's 20-byte end.
            index += 28;

            //读取到结束符为止
            ArrayList list = new ArrayList();
            for (int i = index; i < data.Length - 1; i++)
            {
                byte value = data[i];
                // The first zero byte ends the text, so bytes are collected one at a time because
                // the length isn't known in advance.
                if (value == 0)
                {
                    break;
                }
                list.Add(value);
            }

            byte[] result = new byte[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = Convert.ToByte(list[i]);
            }
            // The bytes are decoded with the system default encoding, so the result depends on the
            // machine's settings.
            text = Encoding.Default.GetString(result);
            return text;
        }

        //从后向前查找字节序列的位置
        private static int IndexOfBytes(object source, object pattern)
        {
            byte[] data = (byte[])source;
            byte[] marker = (byte[])pattern;
            int found = -1;
            int markerLength = marker.Length;
            if (markerLength < 1)
            {
                return -1;
            }
            int dataLength = data.Length;
            if (dataLength - 1 < markerLength)
            {
                return -1;
            }
            // Scanning backward means the first full match found is the last occurrence in the
            // data.
            for (int start = dataLength - markerLength - 1; start > -1; start--)
            {
                // Every byte of the window is compared even after a mismatch, and only a full
                // count is treated as a hit.
                int matches = 0;
                for (int k = 0; k < markerLength; k++)
                {
                    if (data[start + k] == marker[k])
                    {
                        matches++;
                    }
                }
                if (matches == markerLength)
                {
                    found = start;
                    break;
                }
            }
            return found;
        }

        //导出
        private void OnExportClick(object sender, EventArgs e)
        {
            // A click while the worker is still running is ignored.
            if (keywordWorker.IsBusy)
            {
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = LoadRTORecords();
            dialog.Filter = "";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = dialog.FileName;
            // Convert.ToInt32 throws FormatException on non-numeric text, and this happens before
            // any control is disabled.
            expectedCount = Convert.ToInt32(minimumTextBox.Text);
            currentPage = Convert.ToInt32(maximumTextBox.Text);

            //筛选条件
            string filter = "";
            // The binding source's current filter is carried into the export so that it matches
            // what the grid shows.
            if (!string.IsNullOrEmpty(keyWordBindingSource.Filter))
            {
                filter = string.Concat(filter, "", keyWordBindingSource.Filter);
            }

            progressBar.Value = 0;
            progressBar.Visible = true;
            refreshTimer.Enabled = true;
            statusLabel.Text = string.Empty;

            //工作期间禁用控件
            mainToolStrip.Enabled = buttonPanel.Enabled = keywordBox.Enabled = addButton.Enabled = filterGroup2.Enabled = filterGroup.Enabled = categoryCombo.Enabled = fieldCombo.Enabled = resultsGrid.Enabled = refreshButton.Enabled = editButton.Enabled = addButton2.Enabled = deleteButton.Enabled = backButton.Enabled = false;
            exportButton.Enabled = false;

            string category = categoryCombo.SelectedValue.ToString();
            currentAction = "";
            UseWaitCursor = true;
            // Everything the worker needs is packed into one object array, and the chosen file
            // name is its ninth element.
            keywordWorker.RunWorkerAsync(new object[] { PublicData.siteid, filter, expectedCount, currentPage, "", "", category, "", fileName });
        }
    }
}
