/*
 * Refreshes multi-account Weibo data in SQLite through five ordered phases started by
 * UpdateWeiboQueryData. Rows for the current _syncGuid in the staging table
 * LR_WeiBo_TempTable_InsertMultiuser are first inserted into LR_WeiBo_MultiuserData, filtered by
 * the SortOrder values in PublicData.ConfigWeibo. Next the phases flag fan-count changes, fill the
 * combined columns, and derive further columns in LR_WeiBo_TempTable_Multiuser. The last phase
 * copies results back into the data table. Each phase catches and logs its own exceptions, so a
 * failing phase does not stop later ones, and all phases share the _watchForEveryUpdate stopwatch
 * for per-step timing.
 */
using ZenteTo.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace ZenteTo
{
    partial class SynData
    {
        /// <summary>
        /// Runs the phases in a fixed order because later phases read columns written by earlier
        /// ones; for example, the last phase copies String_FensiChange, which the second phase
        /// computes, so swapping them would copy stale values.
        /// </summary>
        void UpdateWeiboQueryData(DataAccessSqlite dac) //一次查询
        {
            try
            {
                // _watch times the whole run only when IsOpenStopWatch is on, while each phase
                // uses _watchForEveryUpdate separately.
                if (PublicData.IsOpenStopWatch)
                {
                    _watch.Start();
                }

                InsertQueryDataTable(dac);

                InsertTempUpdateTable(dac);

                InsertConcatDataTable(dac);

                UpdateTempTableField(dac);

                UpdateQueryTableDataField(dac);

                if (PublicData.IsOpenStopWatch)
                {
                    _watch.Stop();

                    Loger.Debug(string.Concat("更新多账户数据表总耗时", _watch.Elapsed.TotalSeconds), "");
                }
            }
            catch
            {
            }
            finally
            {
                // The reset runs even after an exception, so elapsed time never carries over into
                // the next run.
                _watch.Reset();
            }
        }

        /// <summary>
        /// Phase six runs both statements from GetUpdateQueryDataSqls in a single ExecuteSqlTran
        /// call.
        /// </summary>
        void UpdateQueryTableDataField(DataAccessSqlite dac)  //六
        {
            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Start();
                }

                //更新查询表的数据 综合数据字段
                List<string> list = GetUpdateQueryDataSqls();

                dac.ExecuteSqlTran(list);

                // Reports one full progress step for this phase.
                CalcProcess(UiMsg.BackMsg.Progress, 1, 1);
                // The timing log joins every executed statement, separated by dashed lines, after
                // the elapsed seconds.
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    //耗时统计
                    var sbWatch = new StringBuilder();
                    foreach (var snl in list)
                    {
                        sbWatch.AppendLine("------------------------------------------------------------");
                        sbWatch.AppendLine(snl);
                    }
                    _watchForEveryUpdate.Stop();
                    Loger.Debug(string.Concat("更新多账户查询表的综合数据字段", _watchForEveryUpdate.Elapsed.TotalSeconds, sbWatch.ToString()), "");
                }
            }
            catch (Exception ex)
            {
                Loger.ErrLog(ex, "RefreshMultiUserWeiboData", "更新查询表的综合数据字段-出错日志");
            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Reset();
                }
            }
        }

        List<string> GetUpdateQueryDataSqls()
        {
            List<string> list = new List<string>();
            // For each data row with at least one temp row at the same Concat_Addr, takes
            // String_FensiChange from the first match (LIMIT 1). The count(*)>0 guard leaves
            // unmatched rows unchanged instead of setting them to NULL.
            list.Add(@"UPDATE LR_WeiBo_MultiuserData SET [Concat_FensiChange] = 
            (SELECT [String_FensiChange] FROM LR_WeiBo_TempTable_Multiuser WHERE LR_WeiBo_MultiuserData.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr  LIMIT 1)
            WHERE (SELECT count(*) FROM LR_WeiBo_TempTable_Multiuser WHERE LR_WeiBo_MultiuserData.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr )>0;");

            // For rows whose String_Sort contains _syncGuid, builds a search text from
            // Concat_DataSort with 'Concat_YiQingMinganUser' swapped for 'YiQingMinganUser' plus '
            // desc', and replaces that text with 'YiQingMinganUser'. For example, Concat_DataSort
            // 'Concat_YiQingMinganUser' turns 'YiQingMinganUser desc,x' into 'YiQingMinganUser,x'.
            list.Add(string.Format(@"update LR_WeiBo_MultiuserData set String_Sort=replace(String_Sort,replace(Concat_DataSort,'Concat_YiQingMinganUser','YiQingMinganUser') || ' desc' ,'YiQingMinganUser')
where String_Sort like '%{0}%'", _syncGuid));
            return list;
        }

        /// <summary>
        /// Phase five runs the statements one at a time, not in a transaction, so a failure midway
        /// leaves earlier statements applied. Before each statement it re-runs the Concat_Machine
        /// aggregation, and it reports 1/list.Count of progress per statement.
        /// </summary>
        void UpdateTempTableField(DataAccessSqlite dac)  //五
        {
            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Start();
                }

                List<string> list = GetUpdateTempTableSqls();
                foreach (var sql in list)
                {
                    // Sums Concat_Machine over the staging rows at the same address, with 1*
                    // coercing text to a number and skipping rows where Concat_Addr is 1, and this
                    // statement does not filter by Guid. A NULL sum becomes 0, NullIf turns 0 into
                    // NULL, and json_each plus json_group_array wrap the result. For example,
                    // machines 2 and 3 give '[5]', and no rows give '[]'.
                    dac.ExecuteSql("UPDATE LR_WeiBo_TempTable_Multiuser SET Concat_Machine =(SELECT json_group_array(value) FROM json_each(NullIf( (SELECT CASE WHEN SUM(1 * Concat_Machine) IS NULL THEN 0 ELSE SUM(1 * Concat_Machine) END FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser  WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr  and LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr <> 1 ORDER BY Concat_Machine) AS t), 0)));");
                    dac.ExecuteSql(sql);
                    CalcProcess(UiMsg.BackMsg.Progress, 1, list.Count);
                }
                // The log mirrors execution order by writing the aggregation statement before each
                // listed statement.
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    //耗时统计
                    var sbWatch = new StringBuilder();
                    foreach (var snl in list)
                    {
                        sbWatch.AppendLine("------------------------------------------------------------");
                        sbWatch.AppendLine("UPDATE LR_WeiBo_TempTable_Multiuser SET Concat_Machine =(SELECT json_group_array(value) FROM json_each(NullIf( (SELECT CASE WHEN SUM(1 * Concat_Machine) IS NULL THEN 0 ELSE SUM(1 * Concat_Machine) END FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser  WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr  and LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr <> 1 ORDER BY Concat_Machine) AS t), 0)));");
                        sbWatch.AppendLine(snl);
                    }
                    _watchForEveryUpdate.Stop();
                    Loger.Debug(string.Concat("更新多账户查询表的指定字段", _watchForEveryUpdate.Elapsed.TotalSeconds, sbWatch.ToString()), "");

                }
            }
            catch (Exception ex)
            {
                Loger.ErrLog(ex, "RefreshMultiUserWeiboData", "更新查询表的指定字段-出错日志");
            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Reset();
                }
            }
        }

        /// <summary>
        /// The copy statements come before the NULL-defaulting ones, so NULLs copied from staging
        /// are then replaced with 0.
        /// </summary>
        List<string> GetUpdateTempTableSqls()
        {
            List<string> list = new List<string>();

            // Copies four columns from the staging row with the same address and the current
            // _syncGuid. If several rows match, each scalar subquery takes the first one SQLite
            // returns. Addresses without a staging row are skipped by the count guard.
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET 
[DateTime_CachedDateTime] = (SELECT DateTime_CachedDateTime FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}'),
[String_ProjName] = (SELECT String_ProjName FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}'),
[PushBarStatus] = (SELECT PushBarStatus FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}'),
[DateTime_PushStatusDate] = (SELECT DateTime_PushStatusDate FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}')
WHERE (SELECT count(1) FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}')>0;", _syncGuid));

            // Applies the same sum-to-JSON pattern as Concat_Machine to Concat_Flag, restricted to
            // _syncGuid and applied to every temp row, so an address with no staging rows gets
            // '[]'.
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET [Concat_Flag] =(SELECT json_group_array(value) FROM json_each(NullIf((SELECT CASE WHEN SUM(1 * Concat_Flag) IS NULL THEN 0 ELSE SUM(1 * Concat_Flag) END FROM (SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}' ORDER BY Concat_Flag) AS t),0)));", _syncGuid));

            // Takes Int_FensiGroupCount from the staging row with the lowest Concat_Machine for
            // this address and guid, and writes '' when that value is NULL.
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET 
[Int_FensiGroupCount] = (SELECT  CASE WHEN (SELECT Int_FensiGroupCount FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}' ORDER BY Concat_Machine) AS t limit 1) is NULL THEN '' ELSE  (SELECT Int_FensiGroupCount FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}' ORDER BY Concat_Machine) AS t limit 1) END)
WHERE (SELECT count(1) FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}')>0;", _syncGuid));

            // Takes String_WeiboMachine from the same lowest-Concat_Machine staging row, using ''
            // for NULL, and skips addresses that have no matching staging row.
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET 
[String_WeiboMachine] = (SELECT  CASE WHEN (SELECT String_WeiboMachine FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}' ORDER BY Concat_Machine) AS t limit 1) is NULL THEN '' ELSE  (SELECT String_WeiboMachine FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}' ORDER BY Concat_Machine) AS t limit 1) END) 
where (SELECT count(1) FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}')>0;", _syncGuid));

            // Matches only an exact empty string, since =' ' never matches a NULL Concat_Flag.
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET [Concat_Flag]='A|' WHERE [Concat_Flag]=''", _syncGuid));

            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET YiQingMinganUser =0 WHERE YiQingMinganUser is null;"));
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET Int_ActiveValue =0 WHERE Int_ActiveValue is null;"));
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET YongHuLeiXing = Project_UserType WHERE (select type from pragma_table_info('LR_WeiBo_TempTable_Multiuser') where name='YongHuLeiXing') = 'nvarchar';"));
            // Sets YongHuLeiXing to 0 when the column is declared exactly 'int' or 'INTEGER'.
            list.Add(string.Format(@"UPDATE LR_WeiBo_TempTable_Multiuser SET YongHuLeiXing = 0 WHERE (select type from pragma_table_info('LR_WeiBo_TempTable_Multiuser') where name='YongHuLeiXing') in ('int','INTEGER');"));

            return list;
        }

        /// <summary>
        /// Phase one builds a quoted, comma-separated list from the non-empty SortOrder values. For
        /// example, values a and b'c give 'a','b''c' after single quotes are doubled and the
        /// leading comma is trimmed. When no values remain, nothing is inserted, but progress is
        /// still reported and the log shows an empty statement.
        /// </summary>
        void InsertQueryDataTable(DataAccessSqlite dac) //一
        {
            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Start();
                }

                StringBuilder sb = new StringBuilder();
                foreach (JObject jo in PublicData.ConfigWeibo)
                {
                    //指定排序表达式
                    string disortOrderStr = ((string)jo["SortOrder"]);

                    if (!disortOrderStr.IsNullOrEmpty())
                    {
                        // Doubling single quotes keeps a quote inside a SortOrder value from
                        // ending the SQL string literal.
                        sb.Append(",'" + disortOrderStr.Replace("'", "''") + "'");
                    }
                }

                string disortOrder = sb.ToString();

                if (disortOrder.StartsWith(","))
                {
                    disortOrder = disortOrder.TrimStart(',');
                }

                string sql = string.Empty;

                if (!disortOrder.IsNullOrEmpty())
                {
                    // Assigns row_number per Concat_Addr, ordered by Concat_Machine, so only the
                    // staging row with the lowest machine value (rn=1) is inserted for each
                    // address. Rows must have Guid equal to _syncGuid, and Concat_DataSort||Guid
                    // must appear in the SortOrder list, so a SortOrder value must end with the
                    // guid to match. Keys already present in the data table and the two literal
                    // addresses in {2} are excluded, and FixedTag is set to ''.
                    sql = string.Format(@"INSERT INTO LR_WeiBo_MultiuserData ([Concat_Flag], [DateTime_AddTime], [Concat_Area], [Concat_CompanyInfo], [Concat_GroupName], [Concat_HangYeInfo], [Concat_Level], [Concat_Machine], [Concat_NotelinkCode], [Concat_OtherInfo], [Concat_OtherOAInfo], [Concat_WeiboAddr], [Concat_WeiboNickName], [Concat_WeiboPwd], [Concat_WeiboType],[FixedTag])
                SELECT 
                [Concat_Flag], 
                [DateTime_AddTime], [Concat_Area], [Concat_CompanyInfo], [Concat_GroupName], [Concat_HangYeInfo],
                [Concat_Level], [Concat_Machine], [Concat_NotelinkCode], [Concat_OtherInfo],
                [Concat_OtherOAInfo], [Concat_WeiboAddr], [Concat_WeiboNickName], [Concat_WeiboPwd], [Concat_WeiboType],'' FixedTag
                from (
                select * ,row_number() over(partition by Concat_Addr order by Concat_Machine) rn from LR_WeiBo_TempTable_InsertMultiuser  where Concat_Addr not in ({2}) and Concat_DataSort || [Guid] not in 
                (SELECT Concat_DataSort || [Guid] FROM  LR_WeiBo_MultiuserData where
                Concat_Addr not in ({2})  and Concat_DataSort || [Guid]  in ({1}) and [Guid]='{0}')
                ) TempInsert where Concat_Addr not in ({2}) and TempInsert.rn=1 and Concat_DataSort || [Guid]  in ({1}) and [Guid]='{0}';",
                    _syncGuid, disortOrder, @"'羊驼拉拉','⊙▽⊙'");

                    dac.ExecuteSql(sql);
                }

                // Reports half a progress step for this phase.
                CalcProcess(UiMsg.BackMsg.Progress, 0.5, 1);
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Stop();
                    Loger.Debug(string.Concat("更新多账户查询表", _watchForEveryUpdate.Elapsed.TotalSeconds, sql), "");
                }
            }
            catch (Exception ex)
            {
                Loger.ErrLog(ex, "RefreshMultiUserWeiboData", "更新查询表-出错日志");
            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Reset();
                }
            }
        }

        /// <summary>
        /// Phase two runs both fan-change statements from GetUpdateFensiInfoSqls in one
        /// ExecuteSqlTran call.
        /// </summary>
        void InsertTempUpdateTable(DataAccessSqlite dac)  //二
        {
            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Start();
                }

                //( 账户信息相比第二步没有变化的)粉丝变化

                List<string> list = GetUpdateFensiInfoSqls();

                dac.ExecuteSqlTran(list);

                CalcProcess(UiMsg.BackMsg.Progress, 1, 1);
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    //耗时统计
                    var sbWatch = new StringBuilder();
                    foreach (var snl in list)
                    {
                        sbWatch.AppendLine("------------------------------------------------------------");
                        sbWatch.AppendLine(snl);
                    }
                    _watchForEveryUpdate.Stop();
                    Loger.Debug(string.Concat("更新多账户查询表的粉丝变化字段", _watchForEveryUpdate.Elapsed.TotalSeconds, sbWatch.ToString()), "");
                }
            }
            catch (Exception ex)
            {
                Loger.ErrLog(ex, "RefreshMultiUserWeiboData", "更新查询表的粉丝变化字段-出错日志");
            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Reset();
                }
            }
        }

        List<string> GetUpdateFensiInfoSqls()
        {
            List<string> list = new List<string>();
            // Compares Int_FansCount on the lowest-Concat_Machine staging row for this address and
            // guid with the temp row's value. A NULL staging value or an equal value gives 0, and
            // any other value gives 1. For example, staging 120 against temp 100 gives 1, and 100
            // against 100 gives 0. Addresses with no staging row are skipped by the guard.
            list.Add(string.Format(@" UPDATE LR_WeiBo_TempTable_Multiuser SET String_FensiChange =(CASE when (SELECT Int_FansCount FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}' ORDER BY Concat_Machine) AS t  limit 1) IS NULL THEN 0
WHEN (SELECT Int_FansCount FROM ( SELECT * FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}' ORDER BY Concat_Machine) AS t  limit 1)=LR_WeiBo_TempTable_Multiuser.Int_FansCount THEN 0 ELSE 1 END)
WHERE (SELECT count(1) FROM LR_WeiBo_TempTable_InsertMultiuser WHERE LR_WeiBo_TempTable_InsertMultiuser.Concat_Addr=LR_WeiBo_TempTable_Multiuser.Concat_Addr and LR_WeiBo_TempTable_InsertMultiuser.[Guid]='{0}')>0;", _syncGuid));
            
            // Every temp row whose String_FensiChange is still NULL, including rows skipped above,
            // is marked as changed.
            list.Add(string.Format(@"Update LR_WeiBo_TempTable_Multiuser set String_FensiChange=1 where String_FensiChange IS NULL;", _syncGuid));
            return list;
        }

        /// <summary>
        /// Phase three fills the combined columns on the staging table in a single transaction.
        /// </summary>
        void InsertConcatDataTable(DataAccessSqlite dac) //三
        {
            try
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Start();
                }

                //插入临时表的综合数据字段
                List<string> list = GetUpdateConcatDataSqls();

                dac.ExecuteSqlTran(list);

                CalcProcess(UiMsg.BackMsg.Progress, 1, 1);
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    //耗时统计
                    var sbWatch = new StringBuilder();
                    foreach (var snl in list)
                    {
                        sbWatch.AppendLine("------------------------------------------------------------");
                        sbWatch.AppendLine(snl);
                    }
                    _watchForEveryUpdate.Stop();
                    Loger.Debug(string.Concat("更新多账户查询表的综合数据字段", _watchForEveryUpdate.Elapsed.TotalSeconds, sbWatch.ToString()), "");
                    
                }
            }
            catch (Exception ex)
            {
                Loger.ErrLog(ex, "RefreshMultiUserWeiboData", "更新查询表的综合数据字段-出错日志");
            }
            finally
            {
                if (PublicData.IsOpenEveryUpdateSqlAndWatch)
                {
                    _watchForEveryUpdate.Reset();
                }
            }
        }

        List<string> GetUpdateConcatDataSqls()
        {
            List<string> list = new List<string>();

            // The time is captured once, so both statements stamp the same Concat_LastUpdate and
            // Concat_FirstInsert values.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string lastupdate = time;

            // Touches only current-guid rows whose Concat_YiQingMinganUser is still NULL, so rows
            // filled in an earlier run keep their first-insert time. A YiQingMinganUser of 1 gives
            // '1|', while a NULL value makes the concatenation NULL and the column stays NULL.
            list.Add(@" update [LR_WeiBo_TempTable_InsertMultiuser] set Concat_YiQingMinganUser = [YiQingMinganUser] || '|',Concat_LastUpdate='" + lastupdate + @"',Concat_FirstInsert='" + time + @"' where [Guid]='" + _syncGuid + @"' And Concat_YiQingMinganUser is null;");
            // Joins Int_ActiveValue and YongHuLeiXing with '|', so 5 and 2 give '5|2'. If either
            // value is NULL the result is NULL.
            list.Add(@" update [LR_WeiBo_TempTable_InsertMultiuser] set Concat_ActiveYongHuType= [Int_ActiveValue] || '|'||[YongHuLeiXing],Concat_LastUpdate='" + lastupdate + @"', Concat_FirstInsert='" + time + @"' where [Guid]='" + _syncGuid + @"' And Concat_ActiveYongHuType is null;");

            return list;
        }
    }
}
