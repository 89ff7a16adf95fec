/*
 * Derives a client's labels from the current client's Track text and applies the first configured
 * label that matches. InitClientLabelConfig collects distinct matched strings from Track and
 * compares them against the cached label configurations. In update mode the match is persisted
 * through SaveClientLabelInFo, which reloads the labels only when the save writes rows. Otherwise
 * the match is shown as a single coloured button in ucSLFPLabel. Both paths share
 * CurrentClientLabelConfig, which SaveClientLabelInFo needs to be set and resets to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using CRM.Manage.DataManage;
using CRM.Models;
using System.Windows.Forms;

namespace CRM.Manage.UC.Module
{
    public partial class UCClientInFoEdit : UCEditBase
    {
        /// <summary>
        /// 加载标签配置
        /// </summary>
        private void InitClientLabelConfig()
        {
            // Without a Track value there is nothing to match, so no label is chosen and the
            // display is left unchanged.
            if (CurrentClientInFoParam == null || string.IsNullOrEmpty(CurrentClientInFoParam.Track))
                return;

            //字符串数组筛选
            List<string> labelList = new List<string>();

            // The prefix check picks the extraction rule. One branch keeps only a named group from
            // each match, and the other keeps the whole match text.
            if (CurrentClientInFoParam.Track.StartsWith((string)LoadItemById(44948)))
            {
                Regex keywordPattern = new Regex((string)LoadItemById(719826), RegexOptions.IgnoreCase);
                //匹配到的结果放在MatchCollection集合对象oMatchCollection中
                MatchCollection oMatchCollection = keywordPattern.Matches(CurrentClientInFoParam.Track);
                //按循环顺序访问集合中的每个元素
                foreach (Match oMatch in oMatchCollection)
                {
                    string oResult = oMatch.Groups[(string)LoadItemById(719900)].ToString();
                    // Empty captures are dropped and repeats are kept once. For example, two
                    // matches of "abc" add a single entry.
                    if (string.IsNullOrEmpty(oResult) || labelList.Contains(oResult))
                        continue;
                    labelList.Add(oResult);
                }
            }
            else
            {
                Regex inpattern = new Regex((string)LoadItemById(719910), RegexOptions.IgnoreCase);
                //匹配到的结果放在MatchCollection集合对象oMatchCollection中
                MatchCollection oMatchCollection = inpattern.Matches(CurrentClientInFoParam.Track);
                //按循环顺序访问集合中的每个元素
                foreach (Match oMatch in oMatchCollection)
                {
                    //循环MatchCollection得到当前的匹配到的值
                    string oResult = oMatch.ToString();
                    if (string.IsNullOrEmpty(oResult) || labelList.Contains(oResult))
                        continue;
                    labelList.Add(oResult);
                }
            }

            // With no candidate strings, no configuration can match, so the cache is not scanned.
            if (labelList.Count <= 0)
                return;

            ClientLabelConfig[] labelConfigs = CacheDataMange.ClientLabelConfigManageModel.Cache;
            foreach (ClientLabelConfig configPar in labelConfigs)
            {
                // Configurations whose Status is true are skipped; only those with Status false
                // take part.
                if (configPar.Status)
                    continue;

                // Comment holds comma-separated suffixes. An empty entry, as from a trailing
                // comma, ends-with-matches every keyword.
                string[] labels = configPar.Comment.Split(new char[] { ',' });
                foreach (string lable in labels)
                {
                    foreach (string keyword in labelList)
                    {
                        // The match is a case-insensitive suffix test. For example, keyword
                        // "FooBar" matches suffix "bar" but not "foo".
                        if (!keyword.ToLower().EndsWith(lable.ToLower()))
                            continue;

                        CurrentClientLabelConfig = configPar;
                        // Comment is replaced by the matched keyword, so the saved record and the
                        // tooltip carry the text found in Track rather than the configured suffix
                        // list.
                        CurrentClientLabelConfig.Comment = keyword;

                        // In update mode the label is stored instead of drawn, and the method ends
                        // at the first match.
                        if (this.CurrentOperationType == DataOperationType.Update)
                        {
                            SaveClientLabelInFo();
                            return;
                        }

                        // The panel is cleared and its fixed control re-added, so only one label
                        // button is ever shown after a match.
                        ucSLFPLabel.Controls.Clear();
                        ucSLFPLabel.Controls.Add(igecoicOiZl);

                        Button lbItem = new Button();
                        lbItem.Margin = new Padding(1, 1, 0, 0);
                        lbItem.AutoSize = true;
                        lbItem.FlatStyle = FlatStyle.Flat;
                        lbItem.Text = CurrentClientLabelConfig.Title;

                        string tipText = (string)LoadItemById(720052) + CurrentClientLabelConfig.Comment;
                        tipText = tipText + (string)LoadItemById(720066) + DateTime.Now.ToString();
                        lbItem.Tag = tipText;

                        ToolTip toolTip = new ToolTip();
                        toolTip.ToolTipTitle = lbItem.Text;
                        toolTip.SetToolTip(lbItem, tipText);

                        // Without a configured colour the button is white on black. A value such
                        // as "#FF0000" is parsed as an HTML colour and paired with white text.
                        if (string.IsNullOrEmpty(CurrentClientLabelConfig.ColorValue))
                        {
                            lbItem.BackColor = Color.White;
                            lbItem.ForeColor = Color.Black;
                        }
                        else
                        {
                            lbItem.BackColor = ColorTranslator.FromHtml(CurrentClientLabelConfig.ColorValue);
                            lbItem.ForeColor = Color.White;
                        }

                        ucSLFPLabel.Controls.Add(lbItem);
                        // Only the first matching configuration, suffix and keyword combination is
                        // applied.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 保存客户标签
        /// </summary>
        private void SaveClientLabelInFo()
        {
            // Requires InitClientLabelConfig to have chosen a configuration first.
            if (CurrentClientLabelConfig == null)
                return;

            // Both ids pass through EscapeSqlText before being concatenated into the lookup query
            // for this client and label.
            string sql = string.Concat(new string[]
            {
                (string)LoadItemById(197856),
                EscapeSqlText(CurrentClientInFo.Id),
                (string)LoadItemById(720082),
                EscapeSqlText(CurrentClientLabelConfig.Id),
                (string)LoadItemById(64904)
            });

            SQLiteCRMDbContext sqliteCrmDb = CacheDataMange.GetCacheCrmBaseDbContext();
            try
            {
                List<ClientLabelInFo> finfos = sqliteCrmDb.ClientLabelInFoModel.Get(sql);

                ClientLabelInFo labelInFo = new ClientLabelInFo();
                labelInFo.Id = Guid.NewGuid().ToString((string)LoadItemById(9590));
                labelInFo.TokenTime = 0L;

                // An existing record is reused and marked with TokenTime 1; a new record keeps the
                // fresh id and TokenTime 0.
                if (finfos != null && finfos.Count > 0)
                {
                    labelInFo = finfos[0];
                    labelInFo.TokenTime = 1L;
                    string dateFormat = (string)LoadItemById(197132);
                    // If the existing record's creation time, formatted with that pattern, equals
                    // the current time in the same format, nothing is written. The return still
                    // clears the chosen configuration.
                    if (labelInFo.CreateTime.ToString(dateFormat) == DateTime.Now.ToString(dateFormat))
                    {
                        CurrentClientLabelConfig = null;
                        return;
                    }
                }

                labelInFo.ClientId = CurrentClientInFo.Id;
                labelInFo.LabelId = CurrentClientLabelConfig.Id;
                labelInFo.Comment = CurrentClientLabelConfig.Comment;
                labelInFo.CreateUserId = (string)LoadItemById(197978);
                labelInFo.CreateUserName = (string)LoadItemById(720116);
                labelInFo.CreateTime = DateTime.Now;

                sqliteCrmDb.ClientLabelInFoModel.Remove(labelInFo);
                sqliteCrmDb.ClientLabelInFoModel.Add(labelInFo);
                sqliteCrmDb.ClientLabelInFoModel.Update(labelInFo);

                // The label display is reloaded only when the save reports changed rows.
                if (sqliteCrmDb.SaveChanges() > 0)
                    LoadClientLabels();
            }
            finally
            {
                // The context is disposed even when a query or save throws.
                if (sqliteCrmDb != null)
                    sqliteCrmDb.Dispose();
            }

            CurrentClientLabelConfig = null;
        }

        private static string EscapeSqlText(string value)
        {
            // Single quotes are doubled for SQL string literals, so "O'Brien" becomes "O''Brien".
            // Null is returned unchanged, and string.Concat then treats it as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
