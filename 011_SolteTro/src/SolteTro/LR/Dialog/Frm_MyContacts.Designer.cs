using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContacts : System.Windows.Forms.Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            StreamReader reader = null;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(((PublicData)PublicData.lr_cfgs[0]).culture);
            try
            {
                if (currentAction == GetResString(177762))
                {
                    string userId = ((string[])e.Argument)[1].ToString();
                    DateTime now = DateTime.Now;
                    e.Result = LoadHistory(userId, null, null, now.AddMonths(-((PublicData)PublicData.lr_cfgs[0]).months), DateTime.Now);
                    return;
                }

                Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
                http.PostMode = 2;
                http.UsePreAuthentication = true;
                http.AddPostKey(GetResString(18568), ((PublicData)PublicData.lr_cfgs[0]).sn);
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }

                if (currentAction == GetResString(503748))
                {
                    object[] values = (object[])e.Argument;
                    http.AddPostKey(GetResString(19416), values[0].ToString());
                    http.AddPostKey(GetResString(252632), values[1].ToString());
                    reader = http.PostResponseStreamReader(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(253254), GetUrlQuery()));
                }
                else if (currentAction == GetResString(114194))
                {
                    object[] values = (object[])e.Argument;
                    SolteTro.LR.DS.MyContactsDS loaded = LoadDS(values[0].ToString(), values[1].ToString(),
                    (bool)values[2], sortField, filterText, ref totalRows, ref totalPages);
                    e.Result = loaded;
                    return;
                }
                else if (currentAction == GetResString(503772))
                {
                    string[] fields = (string[])e.Argument;
                    MemoryStream buffer = new MemoryStream();
                    StreamWriter writer = new StreamWriter(buffer);
                    char separator = ' ';
                    string line = EscapeValue(fields[0]);
                    for (int n = 1; n <= 26; n++)
                    {
                        line = line + separator + EscapeValue(fields[n]);
                    }
                    writer.WriteLine(line);
                    writer.Flush();
                    MemoryStream upload = new MemoryStream();
                    buffer.WriteTo(upload);
                    http.AddPostFile(GetResString(25896), upload);
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(253150), GetUrlQuery()));
                }
                else if (currentAction == GetResString(503798))
                {
                    string id = e.Argument.ToString();
                    http.AddPostKey(GetResString(25964), id);
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(253212), GetUrlQuery()));
                }
                else if (currentAction == GetResString(190960))
                {
                    string[] parts = (string[])e.Argument;
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.AddPostKey(GetResString(20844), parts[0]);
                    http.AddPostKey(GetResString(25820), parts[1]);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(503828), GetUrlQuery()));
                }
                else if (currentAction == GetResString(190986))
                {
                    string[] parts = (string[])e.Argument;
                    http.AddPostKey(GetResString(25964), parts[0]);
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.AddPostKey(GetResString(20844), parts[1]);
                    http.AddPostKey(GetResString(25820), parts[2]);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(503884), GetUrlQuery()));
                }
                else if (currentAction == GetResString(191014))
                {
                    string key = (string)e.Argument;
                    http.AddPostKey(GetResString(25964), key);
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(503942), GetUrlQuery()));
                }
                else if (currentAction == GetResString(191046))
                {
                    string[] parts = (string[])e.Argument;
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.AddPostKey(GetResString(20844), parts[0]);
                    http.AddPostKey(GetResString(25820), parts[1]);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(503998), GetUrlQuery()));
                }
                else if (currentAction == GetResString(191078))
                {
                    string[] parts = (string[])e.Argument;
                    http.AddPostKey(GetResString(25964), parts[0]);
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.AddPostKey(GetResString(20844), parts[1]);
                    http.AddPostKey(GetResString(25820), parts[2]);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(504056), GetUrlQuery()));
                }
                else if (currentAction == GetResString(191112))
                {
                    string key = (string)e.Argument;
                    http.AddPostKey(GetResString(25964), key);
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(504116), GetUrlQuery()));
                }
                else if (currentAction == GetResString(504174))
                {
                    object[] exportArgs = (object[])e.Argument;
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    try
                    {
                        SolteTro.LR.DS.MyContactsDS exportData = (SolteTro.LR.DS.MyContactsDS)LoadExportData(exportArgs[0].ToString());
                        NPOIHelper excel = new NPOIHelper();
                        excel.EXCELPATH = exportArgs[1].ToString();
                        int sheetIndex = 0;
                        int rowIndex = 0;
                        bool hasRows = exportData.MyContacts.Rows.Count > 0;
                        foreach (DataRow row in exportData.MyContacts.Rows)
                        {
                            if (rowIndex == 59999 || rowIndex == 0)
                            {
                                rowIndex = 0;
                                sheetIndex++;
                                int excelCol = 0;
                                for (int colIndex = 1; colIndex < flexContacts.Cols.Count; colIndex++)
                                {
                                    C1.Win.C1FlexGrid.Column column = flexContacts.Cols[colIndex];
                                    if (column.Visible || column.Name == GetResString(190682) || column.Name == GetResString(190692))
                                    {
                                        if (column.Name == GetResString(190682) || column.Name == GetResString(190692))
                                        {
                                            excel.WriteCell(GetResString(164378) + sheetIndex.ToString(), 0, excelCol,
                                             column.Name == GetResString(190682) ? ExtraCaptionA() : ExtraCaptionB());
                                        }
                                        else
                                        {
                                            excel.WriteCell(GetResString(164378) + sheetIndex.ToString(), 0, excelCol, column.Caption);
                                        }
                                        excelCol++;
                                    }
                                }
                                excel.SetColumnWidth(GetResString(164378) + sheetIndex.ToString(), 15);
                            }

                            int cellCol = 0;
                            for (int col = 1; col < flexContacts.Cols.Count; col++)
                            {
                                C1.Win.C1FlexGrid.Column column = flexContacts.Cols[col];
                                if (!(column.Visible || column.Name == GetResString(190682) || column.Name == GetResString(190692)))
                                    continue;

                                string columnName = column.Name;
                                string cellText;
                                if (columnName == GetResString(190486))
                                {
                                    cellText = row[columnName].ToString();
                                    if (cellText != null && cellText.Length > 0 && cellText != GetResString(1670))
                                    {
                                        DataRow lookupRow = contactsData.Groups.FindByID(UnescapeValue(cellText.ToString()));
                                        cellText = lookupRow == null ? "" : lookupRow[GetResString(20844)].ToString();
                                    }
                                    else
                                    {
                                        cellText = "";
                                    }
                                }
                                else if (columnName == GetResString(190642))
                                {
                                    cellText = row[columnName].ToString();
                                    if (cellText != null && cellText.Length > 0 && cellText != GetResString(1670))
                                    {
                                        DataRow lookupRow = contactsData.Categories.FindByID(UnescapeValue(cellText.ToString()));
                                        cellText = lookupRow == null ? "" : lookupRow[GetResString(20844)].ToString();
                                    }
                                    else
                                    {
                                        cellText = "";
                                    }
                                }
                                else if (columnName == GetResString(190476))
                                {
                                    cellText = row[columnName].ToString();
                                    if (cellText == GetResString(16558))
                                        cellText = FirstOptionText();
                                    else if (cellText == GetResString(65790))
                                        cellText = SecondOptionText();
                                    else
                                        cellText = "";
                                }
                                else if (columnName == GetResString(26510))
                                {
                                    DateTime timeValue = new DateTime(Convert.ToInt64(row[columnName]));
                                    cellText = timeValue.ToString();
                                }
                                else if (columnName == GetResString(190682) || columnName == GetResString(190692))
                                {
                                    cellText = FormatValue(row[columnName].ToString());
                                }
                                else
                                {
                                    cellText = row[columnName].ToString();
                                }

                                excel.WriteCell(GetResString(164378) + sheetIndex.ToString(), rowIndex + 1, cellCol, cellText);
                                cellCol++;
                            }

                            rowIndex++;
                        }

                        if (hasRows == true)
                        {
                            excel.SaveWrite();
                        }

                        e.Result = new string[] { GetResString(26176) };
                        return;
                    }
                    catch (Exception error)
                    {
                        e.Result = new string[] { GetResString(504216), this.getErrMessage(error) };
                        this.showError(GetResString(26146) + this.getErrMessage(error));
                    }

                    return;
                }
                else if (currentAction == GetResString(504292))
                {
                    MemoryStream fileStream = (MemoryStream)e.Argument;
                    http.AddPostFile(GetResString(25896), fileStream);
                    http.AddPostKey(GetResString(19416), PublicData.siteid);
                    http.PostResponseString(string.Concat(((PublicData)PublicData.lr_cfgs[0]).serverurl,
                     GetResString(504314), GetUrlQuery()));
                }

                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }

                if (http.Error)
                {
                    e.Result = http.ErrorMessage;
                    return;
                }

                string returnCode = http.GetHTTPReturnValue(GetResString(18746));
                if (currentAction == GetResString(503772))
                {
                    if (returnCode == GetResString(253194))
                    {
                        string[] fields = (string[])e.Argument;
                        SaveContactRow(UnescapeValue(fields[24]), fields[0], fields[1], fields[2], fields[3], fields[4], fields[5],
                          fields[6], fields[7], fields[8], fields[9], fields[10], fields[11], fields[12], fields[13], fields[14], fields[15], fields[16],
                          UnescapeValue(fields[17]), fields[18], fields[19], UnescapeValue(fields[20]), fields[22], fields[23], fields[25], fields[26]);
                    }
                }
                else if (currentAction == GetResString(503798))
                {
                    if (returnCode == GetResString(189474))
                    {
                        string id = e.Argument.ToString();
                        RemoveContactRow(UnescapeValue(id));
                    }
                }
                else if (currentAction == GetResString(190960))
                {
                    if (returnCode == GetResString(504364))
                    {
                        string key = http.GetHTTPReturnValue(GetResString(25964));
                        string[] parts = (string[])e.Argument;
                        string firstValue = parts[0];
                        string secondValue = parts[1];
                        AddGroupRow(UnescapeValue(key), firstValue, secondValue);
                    }
                }
                else if (currentAction == GetResString(190986))
                {
                    if (returnCode == GetResString(504384))
                    {
                        string[] parts = (string[])e.Argument;
                        UpdateGroupRow(UnescapeValue(parts[0]), parts[1]);
                    }
                }
                else if (currentAction == GetResString(191014))
                {
                    if (returnCode == GetResString(504406))
                    {
                        string key = (string)e.Argument;
                        RemoveGroupRow(UnescapeValue(key));
                    }
                }
                else if (currentAction == GetResString(191046))
                {
                    if (returnCode == GetResString(504364))
                    {
                        string key = http.GetHTTPReturnValue(GetResString(25964));
                        string[] parts = (string[])e.Argument;
                        string firstValue = parts[0];
                        string secondValue = parts[1];
                        AddCategoryRow(UnescapeValue(key), firstValue, secondValue);
                    }
                }
                else if (currentAction == GetResString(191078))
                {
                    if (returnCode == GetResString(504384))
                    {
                        string[] parts = (string[])e.Argument;
                        string key = parts[0];
                        string firstValue = parts[1];
                        UpdateCategoryRow(UnescapeValue(key), firstValue);
                    }
                }
                else if (currentAction == GetResString(191112))
                {
                    if (returnCode == GetResString(504406))
                    {
                        string key = (string)e.Argument;
                        RemoveCategoryRow(UnescapeValue(key));
                    }
                }

                if (returnCode == GetResString(18752))
                {
                    string fileKey = http.GetHTTPReturnValue(GetResString(77154));
                    MemoryStream fileData = http.PostResponseWinwwLinkfile(reader, false);
                    if (fileData.Length > 0)
                    {
                        if (ReadStreamText(fileData) == GetResString(12220))
                        {
                            ImportContactsFile(DecodeFileKey(fileKey));
                            e.Result = GetResString(253304);
                        }
                        else
                        {
                            e.Result = GetResString(253334);
                        }

                        return;
                    }

                    e.Result = GetResString(26410);
                }
                else
                {
                    e.Result = returnCode;
                }
            }
            catch (Exception ex)
            {
                this.showError(GetResString(504426) + ex.ToString());
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }
    }
}
