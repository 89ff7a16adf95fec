/*
 * Prepares an export of the rows held in `rows`: it picks a dated output file under the export
 * root according to `outputDir`, moves any same-named file from the root into that dated folder,
 * and records the file's last write time. Each row is then appended to the export table of
 * `dataSet`, which may be handed to the main form for a reload depending on operator rights and
 * the form's current selections. The same rows are written as space-separated text lines into
 * memory and passed with `defaultValue` to `backgroundWorker`. `RunInBackground` starts a separate
 * worker that receives `rows` directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using SolteTro.LR;
using SolteTro.LR.Dialog;

namespace DataTableExport
{
    internal partial class DataTableJsonExporter
    {
        private void WriteExport()
        {
            try
            {
                // The two branches differ only in the `Mode` they set and in whether the current
                // time is part of the file name; if `outputDir` matches neither, `outputPath`
                // keeps its earlier value.
                if (Equals(outputDir, GetString(757820)))
                {
                    Mode = GetString(758312);
                    string root = GetExportRoot();
                    if (!Directory.Exists(root))
                    {
                        Directory.CreateDirectory(root);
                    }
                    // The dated folder sits directly under the root and is created on first use
                    // each day.
                    outputPath = string.Concat(root, FormatDate(DateTime.Now), GetString(25310));
                    if (!Directory.Exists(outputPath))
                    {
                        Directory.CreateDirectory(outputPath);
                    }
                    outputPath = string.Concat(new string[]
                    {
                        outputPath,
                        GetString(471084),
                        FormatDate(DateTime.Now),
                        GetString(33992),
                        FormatTime(DateTime.Now),
                        GetString(33992),
                        defaultValue,
                        GetString(100466)
                    });
                    // Same file name as `outputPath`, but directly under the root; if it exists it
                    // is copied over any file in the dated folder and then deleted, which amounts
                    // to a move that replaces.
                    string source = string.Concat(new string[]
                    {
                        root,
                        GetString(471084),
                        FormatDate(DateTime.Now),
                        GetString(33992),
                        FormatTime(DateTime.Now),
                        GetString(33992),
                        defaultValue,
                        GetString(100466)
                    });
                    if (File.Exists(source))
                    {
                        File.Copy(source, outputPath, true);
                        File.Delete(source);
                    }
                }
                else if (Equals(outputDir, GetString(757858)))
                {
                    Mode = GetString(758340);
                    string root = GetExportRoot();
                    if (!Directory.Exists(root))
                    {
                        Directory.CreateDirectory(root);
                    }
                    outputPath = string.Concat(root, FormatDate(DateTime.Now), GetString(25310));
                    if (!Directory.Exists(outputPath))
                    {
                        Directory.CreateDirectory(outputPath);
                    }
                    // Without the time part this branch names one file per day for each
                    // `defaultValue`, so later exports on the same day target the same path.
                    outputPath = string.Concat(new string[]
                    {
                        outputPath,
                        GetString(471084),
                        FormatDate(DateTime.Now),
                        GetString(33992),
                        defaultValue,
                        GetString(100466)
                    });
                    string source = string.Concat(new string[]
                    {
                        root,
                        GetString(471084),
                        FormatDate(DateTime.Now),
                        GetString(33992),
                        defaultValue,
                        GetString(100466)
                    });
                    if (File.Exists(source))
                    {
                        File.Copy(source, outputPath, true);
                        File.Delete(source);
                    }
                }

                // A missing file is recorded as zero ticks, not as an error.
                if (File.Exists(outputPath))
                {
                    FileInfo info = new FileInfo(outputPath);
                    LastWriteTicks = info.LastWriteTime.Ticks;
                }
                else
                {
                    LastWriteTicks = 0L;
                }

                // Three columns are always copied as strings; three others are copied only when
                // non-empty, so empty source values leave the new row's default in place, and one
                // column goes through `ConvertCellValue`.
                for (int i = 0; i < rows.Count; i++)
                {
                    DataRow row = GetExportTable(dataSet).NewRow();
                    row[GetString(14698)] = rows[i][GetString(14698)].ToString();
                    row[GetString(16766)] = rows[i][GetString(16766)].ToString();
                    row[GetString(439170)] = rows[i][GetString(439170)].ToString();
                    if (rows[i][GetString(439190)].ToString() != "")
                    {
                        row[GetString(439190)] = rows[i][GetString(439190)].ToString();
                    }
                    if (rows[i][GetString(439212)].ToString() != "")
                    {
                        row[GetString(439212)] = rows[i][GetString(439212)].ToString();
                    }
                    row[GetString(1238)] = ConvertCellValue(rows[i][GetString(1238)].ToString());
                    if (rows[i][GetString(439224)].ToString() != "")
                    {
                        row[GetString(439224)] = rows[i][GetString(439224)].ToString();
                    }
                    GetExportTable(dataSet).Rows.Add(row);
                }

                // The main form is only touched when right k2 is granted or right k30 is not.
                if (GetOperatorRight(SetOperatorFrm.operatorkind.k2) != 0L || GetOperatorRight(SetOperatorFrm.operatorkind.k30) == 0L)
                {
                    MainFrm form = mainForm;
                    // Reload happens only if the form shows the same `defaultValue` and its second
                    // combo box matches the mode just set: index 0 with the second branch's mode,
                    // index 1 with the first's.
                    if (Equals(form.comboBox3.SelectedValue.ToString(), defaultValue)
                        && ((form.comboBox2.SelectedIndex == 0 && Equals(Mode, GetString(758340)))
                            || (form.comboBox2.SelectedIndex == 1 && Equals(Mode, GetString(758312)))))
                    {
                        // The refreshed data set is published through `PublicData` before the form
                        // reloads, and the first combo box's text is cleared first.
                        PublicData.Instance.CannDS = dataSet;
                        form.comboBox1.Text = "";
                        form.ReloadData();
                    }
                }

                // Each line has eight values joined by seven spaces; the sixth value is always an
                // escaped empty string and the seventh is written without `EscapeField`.
                MemoryStream buffer = new MemoryStream();
                StreamWriter writer = new StreamWriter(buffer);
                char separator = ' ';
                for (int i = 0; i < rows.Count; i++)
                {
                    object[] fields = new object[15];
                    fields[0] = EscapeField(rows[i][GetString(14698)].ToString());
                    fields[1] = separator;
                    fields[2] = EscapeField(rows[i][GetString(16766)].ToString());
                    fields[3] = separator;
                    fields[4] = EscapeField(rows[i][GetString(439170)].ToString());
                    fields[5] = separator;
                    fields[6] = EscapeField(rows[i][GetString(439190)].ToString());
                    fields[7] = separator;
                    fields[8] = EscapeField(rows[i][GetString(439212)].ToString());
                    fields[9] = separator;
                    fields[10] = EscapeField("");
                    fields[11] = separator;
                    fields[12] = rows[i][GetString(1238)].ToString();
                    fields[13] = separator;
                    fields[14] = EscapeField(rows[i][GetString(439224)].ToString());
                    string line = string.Concat(fields);
                    writer.WriteLine(line);
                }
                // Flushing pushes the writer's buffered characters into `buffer`; without it, the
                // copy below could miss the last lines.
                writer.Flush();

                // The worker receives a two-element array: the stream copy first, then
                // `defaultValue`.
                MemoryStream result = new MemoryStream();
                buffer.WriteTo(result);
                object[] args = new object[2];
                args[0] = result;
                args[1] = defaultValue;
                backgroundWorker.RunWorkerAsync(args);
            }
            catch (Exception ex)
            {
                // Any failure, including file system errors, is logged and swallowed, and in that
                // case the background worker is not started.
                LogError(ex);
            }
        }

        /// <summary>
        /// A new worker is created on every call; its handlers are attached before `RunWorkerAsync`
        /// so the completion handler is registered before the work begins.
        /// </summary>
        private void RunInBackground()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(WriteExcelWorkbook);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HandleSubmitCompleted);
            worker.RunWorkerAsync(rows);
        }
    }
}
