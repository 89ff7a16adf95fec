/*
 * Exports chat records from a SQLite chat database into a spreadsheet built with NPOIHelper,
 * spreading rows over sheets named L1, L2 and so on. A JSON parameter string supplies the room and
 * channel values plus optional time, subname and nickname filters, which narrow an outer query
 * over the chat table. For each outer row, the code reads matching entries from a separate
 * anchor.db beside the executing assembly, then queries the chat table again by room, channel and
 * that row's time. Each result of that second query becomes one spreadsheet row that combines chat
 * fields with the anchor values. The workbook is saved several times during the loop, and the
 * method returns a status string.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using IxreDor.Common;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : JSObject
    {
        /// <summary>
        /// Expects para to be a JSON object with the keys strV, strDesktopPath, time, strsubName
        /// and strnikeName, and filepath2 to be the output file given to xls.Create. Exceptions
        /// inside the try block are caught and turned into a status string instead of being
        /// propagated.
        /// </summary>
        public static string SetExcelMessageServer(string para, string filepath2)
        {
            // Parsing happens before the try block, so malformed JSON in para throws to the caller
            // rather than producing a status string.
            JObject vComObj = JObject.Parse(para);
            // result is set to "true" only after at least one outer chat row has been processed
            // and the workbook saved; r holds the user-type label of the current inner row.
            string result = "";
            string r = "";

            NPOIHelper xls = new NPOIHelper();
            string filepath = filepath2;
            // The file must be created before any Set call, because every later write goes through
            // this helper instance.
            xls.Create(filepath);

            // Writes the 15 header cells, columns 0 to 14, in row 0 of the first sheet; the loop
            // below writes the same header again to whichever sheet is current.
            xls.Set("L1", 0, 0, "群弹幕聊天记录导出");
            xls.Set("L1", 0, 1, "消息时间");
            xls.Set("L1", 0, 2, "粉丝级别");
            xls.Set("L1", 0, 3, "房间管理");
            xls.Set("L1", 0, 4, "直播等级");
            xls.Set("L1", 0, 5, "标记");
            xls.Set("L1", 0, 6, "nickname");
            xls.Set("L1", 0, 7, "待定");
            xls.Set("L1", 0, 8, "待定");
            xls.Set("L1", 0, 9, "待定");
            xls.Set("L1", 0, 10, "弹幕信息");
            xls.Set("L1", 0, 11, "礼物情况");
            xls.Set("L1", 0, 12, "房间专属表情");
            xls.Set("L1", 0, 13, "红包弹幕");
            xls.Set("L1", 0, 14, "底部弹幕");
            // z is the number in the current sheet name and i counts data rows written to that
            // sheet, which drives the switch to a new sheet at 10000.
            int z = 1;
            // The strDesktopPath value is bound later as the @channelId parameter of both chat
            // queries.
            string strV = vComObj["strV"].ToObjStr();
            string strChannel = vComObj["strDesktopPath"].ToObjStr();
            string strDate = vComObj["time"].ToObjStr();
            string strsubName = vComObj["strsubName"].ToObjStr();
            string strnikeName = vComObj["strnikeName"].ToObjStr();
            int i = 0;

            // These variables are declared outside the loops, so when anchor.db has no row for a
            // time, the values from the previous outer row carry over into the new spreadsheet
            // rows.
            string level = "";
            string title = "";
            string role = "";
            string giftInfo = "";
            string wordsMetal = "";
            string redPack = "";
            string fansBottom = "";
            string nickName = "";
            string subName = "";
            string senderLevel = "";
            string remark = "";

            // keywords and keywordNames are parallel arrays: a match on keywords[k] writes
            // keywordNames[k], so both must keep the same length and order.
            string[] keywords = { "em01", "em02", "em03", "em04", "em05", "em06", "em07", "em08", "em09", "em10", "em11", "em12", "em13", "em14", "em15", "em16" };
            string[] keywordNames = { "表情1", "表情2", "表情3", "表情4", "表情5", "表情6", "表情7", "表情8", "表情9", "表情10", "表情11", "表情12", "表情13", "表情14", "表情15", "表情16" };

            // The chat database path is relative, built from the current site id folder and the
            // configured database file name.
            string aaa = Path.Combine(PublicClass.currentSiteId + "/", PublicClass.chatAndMsgDbFileName);

            string sql;
            // WHERE 1=1 lets each optional filter be appended as " and ..." no matter which of the
            // others are present.
            sql = "SELECT time,nickname,subname,senderlevel,user_admin,jindutiao,msg,gift,wordsmetal,redpack,fansbottom FROM chat WHERE 1=1 ";
            // A blank or whitespace-only filter adds no clause. The parameter for each clause is
            // added under the same condition further down, so the two blocks must stay in step.
            if (!String.IsNullOrWhiteSpace(strDate))
            {
                sql += " and time = @timeStr";
            }
            if (!String.IsNullOrWhiteSpace(strsubName))
            {
                sql += " and subname = @subname";
            }
            if (!String.IsNullOrWhiteSpace(strnikeName))
            {
                sql += " and nickname = @nikename";
            }
            string dbPath = @"Data Source=" + aaa;

            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(dbPath))
                {
                    cnn.Open();
                    using (SQLiteTransaction trans = (SQLiteTransaction)cnn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(cnn))
                        {
                            cmd.CommandText = sql;

                            // The room and channel parameters are added to the outer command on
                            // every call, whether or not any filter clause is present.
                            SQLiteParameter roomId_sqp = new SQLiteParameter("@roomid", strV.Trim());
                            SQLiteParameter userId_sqp = new SQLiteParameter("@channelId", strChannel.Trim());
                            cmd.Parameters.Add(roomId_sqp);
                            cmd.Parameters.Add(userId_sqp);
                            if (!String.IsNullOrWhiteSpace(strDate))
                            {
                                SQLiteParameter timeStr_sqp = new SQLiteParameter("@timeStr", strDate);
                                cmd.Parameters.Add(timeStr_sqp);
                            }
                            if (!String.IsNullOrWhiteSpace(strsubName))
                            {
                                SQLiteParameter subname_sqp = new SQLiteParameter("@subname", strsubName);
                                cmd.Parameters.Add(subname_sqp);
                            }
                            if (!String.IsNullOrWhiteSpace(strnikeName))
                            {
                                SQLiteParameter nikename_sqp = new SQLiteParameter("@nikename", strnikeName);
                                cmd.Parameters.Add(nikename_sqp);
                            }
                            using (SQLiteDataReader rdr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    // strDate is overwritten with this row's time, so the anchor
                                    // lookup and the second chat query use each outer row's own
                                    // time rather than the time filter.
                                    strDate = rdr["time"].ToString();
                                    nickName = rdr["nickname"].ToString();
                                    subName = rdr["subname"].ToString();
                                    // The "level_" text in senderlevel is replaced by the
                                    // user_admin value; for example, "level_5" with user_admin "A"
                                    // becomes "A5".
                                    senderLevel = rdr["senderlevel"].ToString().Replace("level_", rdr["user_admin"].ToString());

                                    // anchor.db is located next to the executing assembly and
                                    // opened again for every outer chat row.
                                    string anchorDbPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/", "anchor.db");
                                    using (SQLiteConnection connectionss = new SQLiteConnection(@"Data Source=" + anchorDbPath))
                                    {
                                        connectionss.Open();
                                        using (SQLiteTransaction transss = (SQLiteTransaction)connectionss.BeginTransaction())
                                        {
                                            using (SQLiteCommand commandss = new SQLiteCommand(connectionss))
                                            {
                                                commandss.CommandText = "select * from anchor where time = @time";
                                                commandss.Parameters.Add(new SQLiteParameter("@time", strDate));

                                                using (SQLiteDataReader readerss = (SQLiteDataReader)commandss.ExecuteReader())
                                                {
                                                    // When several anchor rows share the time, the
                                                    // values of the last one read are the ones written.
                                                    while (readerss.Read())
                                                    {
                                                        level = readerss["level"].ToString();
                                                        title = readerss["title"].ToString();
                                                        remark = readerss["remark"].ToString();
                                                        // Role is tested with Contains, with "1" checked
                                                        // before "2", so a value such as "12" gets the first
                                                        // label.
                                                        if (readerss["role"].ToString().Contains("1"))
                                                        {
                                                            role = "粉丝团";
                                                        }
                                                        else if (readerss["role"].ToString().Contains("2"))
                                                        {
                                                            role = "(房管)";
                                                        }
                                                        else
                                                        {
                                                            role = "";
                                                        }
                                                        giftInfo = readerss["giftinfo"].ToString();
                                                        wordsMetal = readerss["wordsmetal"].ToString();
                                                        // This column is read by a non-ASCII name, so the
                                                        // anchor table must have a column with exactly that
                                                        // name.
                                                        redPack = readerss["红包弹幕"].ToString();
                                                        fansBottom = readerss["fansbottom"].ToString();
                                                    }
                                                    // The workbook is saved here once per outer row,
                                                    // before that row's data cells are written, and the
                                                    // status is already marked as success.
                                                    xls.Save();
                                                    result = "true";
                                                }
                                            }
                                            transss.Commit();
                                        }
                                    }

                                    using (SQLiteCommand command = new SQLiteCommand(cnn))
                                    {
                                        // The second query reuses the outer connection while the
                                        // outer reader is still open, and selects all chat rows
                                        // for the same room, channel and time.
                                        command.CommandText = "select usertype,msgtype,msg,gift from chat where roomid = @roomid and channelid = @channelId and time = @time";
                                        command.Parameters.Add(new SQLiteParameter("@roomid", strV.Trim()));
                                        command.Parameters.Add(new SQLiteParameter("@channelId", strChannel.Trim()));
                                        command.Parameters.Add(new SQLiteParameter("@time", strDate));

                                        using (SQLiteDataReader reader = (SQLiteDataReader)command.ExecuteReader())
                                        {
                                            while (reader.Read())
                                            {
                                                string userType = reader["usertype"].ToString();
                                                // Contains is checked in order "0", then "1", so a
                                                // value such as "10" maps to the first label and
                                                // anything without either digit maps to the last.
                                                if (userType.Contains("0"))
                                                {
                                                    r = "主播";
                                                }
                                                else if (userType.Contains("1"))
                                                {
                                                    r = "房管";
                                                }
                                                else
                                                {
                                                    r = "观众";
                                                }

                                                // Trace: i starts at 0, so the first row goes to L1
                                                // row 1 and i becomes 1. After 10000 rows i is
                                                // 10000, so the next row sets z to 2 and i to 1 and
                                                // goes to L2 row 1 without incrementing. The
                                                // following row goes to L2 row 2, and each later
                                                // sheet also holds 10000 data rows.
                                                bool newSheet = i >= 10000;
                                                int row;
                                                if (newSheet)
                                                {
                                                    z++;
                                                    i = 1;
                                                    row = i;
                                                }
                                                else
                                                {
                                                    row = i + 1;
                                                }
                                                // The sheet name is rebuilt for every row, so rows
                                                // switch to the new sheet as soon as z changes.
                                                string sheet = "L" + z.ToString();

                                                xls.Set(sheet, row, 0, strDate);
                                                xls.Set(sheet, row, 1, r);

                                                string msgType = reader["msgtype"].ToString();
                                                string content = reader["msg"].ToString();
                                                string text;
                                                // The message type is matched with Contains in the
                                                // order 1, 2, 3, so a type containing several of
                                                // these digits takes the first branch that matches.
                                                if (msgType.Contains("1"))
                                                {
                                                    // Only type-1 content ending in "}]}" is treated as
                                                    // JSON and replaced by its href value; other type-1
                                                    // content is written as is.
                                                    if (content.Length >= 3 && content.Substring(content.Length - 3) == "}]}")
                                                    {
                                                        text = JObject.Parse(content)["href"].ToString();
                                                    }
                                                    else
                                                    {
                                                        text = content;
                                                    }
                                                }
                                                else if (msgType.Contains("2"))
                                                {
                                                    // Type-2 content is always parsed as JSON, so
                                                    // content that is not a JSON object with href
                                                    // throws, and the catch block ends the whole export.
                                                    text = JObject.Parse(content)["href"].ToString();
                                                }
                                                else if (msgType.Contains("3"))
                                                {
                                                    // Type-3 content starting with "[p" is written as a
                                                    // fixed placeholder label instead of the raw text.
                                                    if (content.Length >= 2 && content.Substring(0, 2).Contains("[p"))
                                                    {
                                                        text = "[图片]";
                                                    }
                                                    else
                                                    {
                                                        text = content;
                                                    }
                                                }
                                                else if (!newSheet && content.Length > 2 && content.Substring(0, 2).Contains("[e"))
                                                {
                                                    string lowered = content.Trim().ToLower();
                                                    // If no keyword appears in the trimmed, lowercased
                                                    // content, the cell gets empty text; otherwise the
                                                    // first keyword found in array order decides the
                                                    // label.
                                                    text = "";
                                                    for (int k = 0; k < keywords.Length; k++)
                                                    {
                                                        if (lowered.IndexOf(keywords[k]) != -1)
                                                        {
                                                            text = keywordNames[k];
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    text = content;
                                                }
                                                xls.Set(sheet, row, 2, text);

                                                // Columns 4 onward repeat the anchor values and the
                                                // outer row's fields, so every inner row produced
                                                // from the same outer row shares them.
                                                xls.Set(sheet, row, 3, reader["gift"].ToString());
                                                xls.Set(sheet, row, 4, level);
                                                xls.Set(sheet, row, 5, title);
                                                xls.Set(sheet, row, 6, nickName);
                                                xls.Set(sheet, row, 7, subName);
                                                xls.Set(sheet, row, 8, senderLevel);
                                                xls.Set(sheet, row, 9, remark);
                                                xls.Set(sheet, row, 10, role);
                                                xls.Set(sheet, row, 11, giftInfo);
                                                xls.Set(sheet, row, 12, wordsMetal);
                                                xls.Set(sheet, row, 13, redPack);
                                                xls.Set(sheet, row, 14, fansBottom);
                                                // i is not incremented on the first row of a new
                                                // sheet because it was already set to 1 for that
                                                // row, which keeps the next row at row 2.
                                                if (!newSheet)
                                                {
                                                    i++;
                                                }

                                                // The header is rewritten on the current sheet for
                                                // every data row, which is how sheets L2 and later
                                                // get their header row.
                                                xls.Set(sheet, 0, 0, "群弹幕聊天记录导出");
                                                xls.Set(sheet, 0, 1, "消息时间");
                                                xls.Set(sheet, 0, 2, "粉丝级别");
                                                xls.Set(sheet, 0, 3, "房间管理");
                                                xls.Set(sheet, 0, 4, "直播等级");
                                                xls.Set(sheet, 0, 5, "标记");
                                                xls.Set(sheet, 0, 6, "nickname");
                                                xls.Set(sheet, 0, 7, "待定");
                                                xls.Set(sheet, 0, 8, "待定");
                                                xls.Set(sheet, 0, 9, "待定");
                                                xls.Set(sheet, 0, 10, "弹幕信息");
                                                xls.Set(sheet, 0, 11, "礼物情况");
                                                xls.Set(sheet, 0, 12, "房间专属表情");
                                                xls.Set(sheet, 0, 13, "红包弹幕");
                                                xls.Set(sheet, 0, 14, "底部弹幕");
                                            }
                                            // Saving after each outer row's inner results keeps
                                            // the file on disk up to date with all rows written so
                                            // far.
                                            xls.Save();
                                            result = "true";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.ToString().IndexOf("") != -1)
                {
                    result = "false";
                }
                else
                {
                    result = "";
                }
            }
            return result;
        }
    }
}
