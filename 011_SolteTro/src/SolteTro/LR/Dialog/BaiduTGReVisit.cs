namespace SolteTro.LR.Dialog
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using SolteTro.LR;

    public partial class BaiduTGReVisit : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (GetMouseRowIndex(e) < 0 || GetMouseColumnIndex(e) < 0)
                {
                    return;
                }

                if (sourceType == 1)
                {
                    DataRow row3 = (DataRow)GetDataRowAt(GetTableRows(recordTable), GetMouseRowIndex(e));
                    object cells = GetRowCells(GetGridRowAt(GetGridRows(recordGrid), GetMouseRowIndex(e)));
                    chatwords = (string)GetFormattedCellValue(GetCellByName(cells, DecodeString(524168)));
                    string str = "";
                    bool sourceMatched = MatchesText(ToText(GetRowValue(row3, DecodeString(16992))), DecodeString(44930));
                    str = (string)ConcatTwo(str, ApplyXstFilter(ToText(GetRowValue(row3, DecodeString(17290))), sourceMatched));
                    str = (string)ConcatTwo(str, BuildYiAiTaoInfoHtml(ToText(GetRowValue(row3, DecodeString(17020)))));
                    str = (string)ConcatTwo(str, BuildYiAiTaoInfoHtml(ToText(GetRowValue(row3, DecodeString(16830)))));

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(475308)))))
                    {
                        string records = EqualsText(ToText(GetRowValue(row3, DecodeString(475324))), DecodeString(40708)) ? string.Empty : (string)GetPrimaryRecords();
                        str = (string)ConcatArray(new string[]
                        {
                            str,
                            (string)DecodeString(45814),
                            (string)GetSecondaryRecords(),
                            (string)DecodeString(45884),
                            (string)ToText(GetRowValue(row3, DecodeString(475308))),
                            records,
                            (string)DecodeString(45652)
                        });
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(16602)))))
                    {
                        str = (string)ConcatArray(new string[]
                        {
                            str,
                            (string)DecodeString(45814),
                            (string)GetTertiaryRecords(),
                            (string)DecodeString(143780),
                            (string)ToText(GetRowValue(row3, DecodeString(16602))),
                            (string)DecodeString(45652)
                        });
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(475308)))))
                    {
                        bool hasAppInfo = !GetRowValue(row3, DecodeString(17998)).Equals(DBNull.Value)
                            && !IsEmptyText(ToText(GetRowValue(row3, DecodeString(17998))));
                        if (hasAppInfo)
                        {
                            QuickAppUserInfo info = JsonConvert.DeserializeObject<QuickAppUserInfo>((string)ToText(GetRowValue(row3, DecodeString(17006))));
                            str = (string)ConcatTwo(str, BuildQuickAppInfo(info));
                        }
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(523850)))))
                    {
                        str = (string)ConcatArray(new string[]
                        {
                            str,
                            (string)DecodeString(45814),
                            (string)GetSessionList(),
                            (string)DecodeString(45884),
                            (string)ToText(GetRowValue(row3, DecodeString(523850))),
                            (string)DecodeString(45652)
                        });
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(523866)))))
                    {
                        str = (string)ConcatArray(new string[]
                        {
                            str,
                            (string)DecodeString(45814),
                            (string)GetAccountSettings(),
                            (string)DecodeString(45952),
                            (string)ConvertToListItem(ToText(GetRowValue(row3, DecodeString(523866)))),
                            (string)DecodeString(46110)
                        });
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(16516)))))
                    {
                        str = (string)ConcatArray(new string[]
                        {
                            str,
                            (string)DecodeString(45814),
                            (string)GetCachedTokens(),
                            (string)DecodeString(143780),
                            (string)ToText(GetRowValue(row3, DecodeString(16516))),
                            (string)DecodeString(45652)
                        });
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(16536)))))
                    {
                        str = (string)ConcatArray(new string[]
                        {
                            str,
                            (string)DecodeString(45814),
                            (string)GetRecentTopics(),
                            (string)DecodeString(143474),
                            (string)ToText(GetRowValue(row3, DecodeString(16536))),
                            (string)DecodeString(46110)
                        });
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(16428)))))
                    {
                        if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(16578)))))
                        {
                            str = (string)ConcatArray(new string[]
                            {
                                str,
                                (string)DecodeString(45814),
                                (string)GetUserProfiles(),
                                (string)DecodeString(143780),
                                (string)ToText(GetRowValue(row3, DecodeString(16578))),
                                (string)DecodeString(45652)
                            });
                        }
                        else if (ToInt(GetRowValue(row3, DecodeString(16428))) > 0)
                        {
                            if (((PublicData)GetPublicData()).colorkinds0 != null && ((PublicData)GetPublicData()).colorkinds0.Length > 0)
                            {
                                int index = Array.IndexOf<string>(((PublicData)GetPublicData()).colorkinds0, (string)ToText(GetRowValue(row3, DecodeString(16428))));
                                if (index > -1 && ((PublicData)GetPublicData()).colorkinds1 != null && ((PublicData)GetPublicData()).colorkinds1.Length > 0)
                                {
                                    string str8 = ((PublicData)GetPublicData()).colorkinds1[index];
                                    if (!IsEmptyText(str8))
                                    {
                                        str = (string)ConcatArray(new string[]
                                        {
                                            str,
                                            (string)DecodeString(45814),
                                            (string)GetUserProfiles(),
                                            (string)DecodeString(143780),
                                            (string)FormatText(str8),
                                            (string)DecodeString(45652)
                                        });
                                    }
                                }
                            }
                        }
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(17086)))))
                    {
                        str = (string)ConcatTwo(str, ToText(GetRowValue(row3, DecodeString(17086))));
                    }

                    if (!IsEmptyText(ToText(GetRowValue(row3, DecodeString(524078))))
                        && !IsBaiduAppMsgCenterUrl(ToText(GetRowValue(row3, DecodeString(524078)))))
                    {
                        str = (string)ConcatArray(new string[]
                        {
                            str,
                            (string)DecodeString(45814),
                            (string)GetPendingMessages(),
                            (string)DecodeString(415756),
                            (string)ToText(GetRowValue(row3, DecodeString(524078))),
                            (string)DecodeString(415842),
                            (string)ToText(GetRowValue(row3, DecodeString(524078))),
                            (string)DecodeString(45794),
                            (string)ToText(GetRowValue(row3, DecodeString(524078))),
                            (string)DecodeString(46756)
                        });
                    }

                    str = (string)ConcatThree(
                        str,
                        BuildInfoHtml(
                            ToText(GetRowValue(row3, DecodeString(16232))),
                            ToText(GetRowValue(row3, DecodeString(524066))),
                            ToText(GetRowValue(row3, DecodeString(35964))),
                            ToText(GetRowValue(row3, DecodeString(16992)))),
                        BuildSessionInfoHtml(
                            ToText(GetRowValue(row3, DecodeString(16246))),
                            ToText(GetRowValue(row3, DecodeString(16956))),
                            ToText(GetRowValue(row3, DecodeString(16974))),
                            ToText(GetRowValue(row3, DecodeString(524126)))));
                    this.info = str;
                    tracks = (string)GetFormattedCellValue(GetCellByName(cells, DecodeString(524156)));
                    tracks = (string)FormatText(ToText(tracks));
                }
                else if (sourceType == 2)
                {
                    string cid = (string)GetFormattedCellValue(GetCellByName(GetRowCells(GetGridRowAt(GetGridRows(recordGrid), GetMouseRowIndex(e))), DecodeString(475308)));
                    DateTime start = starttime;
                    DateTime end = endtime;
                    string[] records = (string[])QueryRecordsByDate(cid, null, null, start, end, queryScope);
                    DataRow[] rows = (DataRow[])SelectRows(GetHistoryTable(historyStore), ConcatThree(DecodeString(100702), cid, DecodeString(64904)));
                    if (rows.Length == 0)
                    {
                        AddHistoryRow(GetHistoryTable(historyStore), cid, records[0], records[1], records[2], records[3], records[4]);
                    }
                    DataRow x = (DataRow)FindHistoryByCid(GetHistoryTable(historyStore), cid);
                    chatwords = (string)ToText(GetRowValue(x, DecodeString(104670)));
                    this.info = (string)ToText(GetRowValue(x, DecodeString(104682)));
                    tracks = (string)ToText(GetRowValue(x, DecodeString(104694)));
                }

                if (GetTabSelectedIndex(detailTabs) == 0)
                {
                    SetBrowserDocumentText(detailBrowser, ConcatFour(this.Html, DecodeString(525748), ToText(chatwords), DecodeString(525776)));
                }
                else if (GetTabSelectedIndex(detailTabs) == 1)
                {
                    SetBrowserDocumentText(detailBrowser, ConcatFour(this.Html, DecodeString(525748), ToText(this.info), DecodeString(525776)));
                }
                else if (GetTabSelectedIndex(detailTabs) == 2)
                {
                    SetBrowserDocumentText(detailBrowser, ConcatFour(this.Html, DecodeString(525748), ToText(tracks), DecodeString(525776)));
                }
            }
            catch (Exception exception)
            {
                WriteLog(ConcatTwo(DecodeString(525808), exception.ToString()));
            }
        }
    }
}
