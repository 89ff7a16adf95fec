/*
 * Handlers that take a JSON request in b and apply it to the operator and site tables of the
 * shared PublicData.operatorsDS_Ext dataset: editing, adding or removing an operator row, and
 * adding or editing a site row. The request is unwrapped in three steps, and each step reads the
 * same property name. Editing an operator's rule or removing an operator also rewrites a delimited
 * token list kept in one column of every current operator row. Each handler catches any exception
 * and logs it with its own prefix, so changes made to rows before the failure stay in place. Only
 * SyncOperatorRows writes a reply, into a.
 */
using SolteTro.LR;
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace ClientReporting
{
    internal partial class ReportExporter
    {
        /// <summary>
        /// Edits the operator row found by key. If its stored rule differs from the requested one,
        /// it writes the new rule and swaps the old token for the new one in every row's list
        /// column, then updates the suffixed value column. When no row matches, it returns without
        /// changing anything or logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ImportOperators(object a, object b)
        {
            try
            {
                JObject jsonParsers = (JObject)ParseJObject(b);
                JObject jsonParametes = (JObject)ParseJObject(GetJsonProperty(jsonParsers, GetResourceText(155984)).ToString());
                // The payload is nested: b parses to an object whose property holds a JSON string,
                // and the same-named property of that string holds another. Each level must parse
                // as an object, or the cast throws and the error is logged.
                JObject json1 = (JObject)ParseJObject(GetJsonProperty(jsonParametes, GetResourceText(155984)).ToString());
                string key = GetJsonProperty(json1, GetResourceText(158112)).ToString();
                string siteRule = GetJsonProperty(json1, GetResourceText(66648)).ToString();
                string r1 = GetJsonProperty(json1, GetResourceText(158130)).ToString();
                DataRow OrgDataRow = (DataRow)FindTableRow(GetOperatorTable(SolteTro.LR.PublicData.operatorsDS_Ext), key);
                if (OrgDataRow == null)
                {
                    return;
                }
                Boolean a10 = !OrgDataRow[GetResourceText(66648)].ToString().Equals(siteRule);
                if (a10)
                {
                    // The old rule is saved before it is overwritten, because the list rewrite
                    // below needs it to find the old token.
                    object oldSiteRule = OrgDataRow[GetResourceText(66648)];
                    OrgDataRow[GetResourceText(66648)] = siteRule;
                    string site;
                    // The empty filter and sort strings with CurrentRows select every row that is
                    // not deleted, including the edited row itself.
                    DataRow[] dr = (DataRow[])SelectRows(GetOperatorTable(SolteTro.LR.PublicData.operatorsDS_Ext), "", "", DataViewRowState.CurrentRows);
                    for (int i = 0; i < dr.Length; i++)
                    {
                        DataRow row = dr[i];
                        // Rows whose list column is DBNull are skipped, so only populated lists
                        // are rewritten.
                        if (!row[GetResourceText(89898)].Equals(DBNull.Value) && row[GetResourceText(89898)].ToString() != null)
                        {
                            // The token is matched with a delimiter on both sides. Using D for
                            // that delimiter, changing the rule from A to B turns DXDADYD into
                            // DXDBDYD. A token only matches when it has a delimiter before and
                            // after it, so a list with no outer delimiters is left unchanged at
                            // its ends.
                            site = (string)ReplaceText(row[GetResourceText(89898)].ToString(), ConcatThreeObjects(GetResourceText(52594), oldSiteRule, GetResourceText(52594)), ConcatThreeStrings(GetResourceText(52594), siteRule, GetResourceText(52594)));
                            // The column is assigned only when the replacement changed the text.
                            Boolean a12 = !row[GetResourceText(89898)].ToString().Equals(site);
                            if (a12)
                            {
                                row[GetResourceText(89898)] = site;
                            }
                        }
                    }
                }
                // The stored value is r1 with PublicData.siteid appended. For example, r1 "7" and
                // siteid "S" give "7S". It is compared before it is written, like the rule above.
                string siteValue = (string)ConcatObjects(r1, SolteTro.LR.PublicData.siteid);
                Boolean a11 = !OrgDataRow[GetResourceText(158130)].ToString().Equals(siteValue);
                if (a11)
                {
                    OrgDataRow[GetResourceText(158130)] = siteValue;
                }
            }
            catch (Exception ex)
            {
                WriteLog(ConcatTwoStrings(GetResourceText(158150), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Appends a new operator row with the requested rule, the siteid-suffixed value and fixed
        /// values in three other columns. It makes no check for an existing key here, and any
        /// exception raised while adding the row is only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildOperatorRows(object a, object b)
        {
            try
            {
                JObject jsonParsers = (JObject)ParseJObject(b);
                JObject jsonParametes = (JObject)ParseJObject(GetJsonProperty(jsonParsers, GetResourceText(155984)).ToString());
                JObject json1 = (JObject)ParseJObject(GetJsonProperty(jsonParametes, GetResourceText(155984)).ToString());
                string siteRule = GetJsonProperty(json1, GetResourceText(66648)).ToString();
                string r1 = GetJsonProperty(json1, GetResourceText(158130)).ToString();
                DataRow row = (DataRow)CreateRow(GetOperatorTable(SolteTro.LR.PublicData.operatorsDS_Ext));
                row[GetResourceText(66648)] = siteRule;
                row[GetResourceText(158130)] = ConcatObjects(r1, SolteTro.LR.PublicData.siteid);
                row[GetResourceText(89530)] = 705;
                row[GetResourceText(158238)] = GetResourceText(158262);
                row[GetResourceText(158220)] = 20;
                AddRow(GetRows(GetOperatorTable(SolteTro.LR.PublicData.operatorsDS_Ext)), row);
            }
            catch (Exception ex)
            {
                WriteLog(ConcatTwoStrings(GetResourceText(158272), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Removes the operator row keyed by the requested rule and strips that rule's token from
        /// every row's list. When mode matches the resource value, the rule is first checked for
        /// use: if it is in use, a refusal is written to a and nothing is deleted. Otherwise a
        /// second reply is prepared and written only after the deletion. Any other mode deletes
        /// without a reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncOperatorRows(object a, object b)
        {
            try
            {
                JObject jsonParsers = (JObject)ParseJObject(b);
                JObject jsonParametes = (JObject)ParseJObject(GetJsonProperty(jsonParsers, GetResourceText(155984)).ToString());
                JObject json1 = (JObject)ParseJObject(GetJsonProperty(jsonParametes, GetResourceText(155984)).ToString());
                string siteRule = GetJsonProperty(json1, GetResourceText(66648)).ToString();
                string mode = GetJsonProperty(json1, GetResourceText(152316)).ToString();
                JObject send = null;
                if (mode.Equals(GetResourceText(14438)))
                {
                    send = new JObject();
                    // A count above zero stops the removal early. The tables are not touched on
                    // this path.
                    if (GetUsageCount(GetPublicDataInstance(), siteRule) > 0)
                    {
                        AddJsonProperty(send, GetResourceText(151360), ParseJToken(GetResourceText(151378)));
                        SetJsonValue(a, GetResourceText(158342), SerializeToJson(send));
                        return;
                    }
                    AddJsonProperty(send, GetResourceText(151360), ParseJToken(GetResourceText(151466)));
                }
                // If the rule has no row, the handler returns here. In the checked mode the
                // prepared reply is then never written to a.
                DataRow sitedr = (DataRow)FindTableRow(GetOperatorTable(SolteTro.LR.PublicData.operatorsDS_Ext), siteRule);
                if (sitedr == null)
                {
                    return;
                }
                string site;
                DataRow[] dr = (DataRow[])SelectRows(GetOperatorTable(SolteTro.LR.PublicData.operatorsDS_Ext), "", "", DataViewRowState.CurrentRows);
                for (int i = 0; i < dr.Length; i++)
                {
                    DataRow OrgDataRow = dr[i];
                    if (!OrgDataRow[GetResourceText(89898)].Equals(DBNull.Value) && OrgDataRow[GetResourceText(89898)].ToString() != null)
                    {
                        // The token is replaced by a single delimiter, so DXDADYD becomes DXDYD.
                        // The match uses the rule stored in sitedr rather than the request string.
                        site = (string)ReplaceText(OrgDataRow[GetResourceText(89898)].ToString(), ConcatThreeObjects(GetResourceText(52594), sitedr[GetResourceText(66648)], GetResourceText(52594)), GetResourceText(52594));
                        Boolean a10 = !OrgDataRow[GetResourceText(89898)].ToString().Equals(site);
                        if (a10)
                        {
                            OrgDataRow[GetResourceText(89898)] = site;
                        }
                    }
                }
                // The deletion comes after the loop, because the loop reads sitedr's rule column
                // for every row.
                DeleteRow(sitedr);
                if (send != null)
                {
                    SetJsonValue(a, GetResourceText(158342), SerializeToJson(send));
                }
            }
            catch (Exception ex)
            {
                WriteLog(ConcatTwoStrings(GetResourceText(158402), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Appends a site row holding the requested site and name. It does not look for an existing
        /// row first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillOperatorRow(object a, object b)
        {
            try
            {
                JObject jsonParsers = (JObject)ParseJObject(b);
                JObject jsonParametes = (JObject)ParseJObject(GetJsonProperty(jsonParsers, GetResourceText(155984)).ToString());
                JObject json1 = (JObject)ParseJObject(GetJsonProperty(jsonParametes, GetResourceText(155984)).ToString());
                string site = GetJsonProperty(json1, GetResourceText(66648)).ToString();
                string siteName = GetJsonProperty(json1, GetResourceText(43884)).ToString();
                DataRow dr = (DataRow)CreateRow(GetSiteTable(SolteTro.LR.PublicData.operatorsDS_Ext));
                dr[GetResourceText(66648)] = site;
                dr[GetResourceText(43884)] = siteName;
                AddRow(GetRows(GetSiteTable(SolteTro.LR.PublicData.operatorsDS_Ext)), dr);
            }
            catch (Exception ex)
            {
                WriteLog(ConcatTwoStrings(GetResourceText(158472), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Looks up a site row by the requested key in the site table's rows and overwrites its
        /// site and name columns in place. No new row is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyOperatorJson(object a, object b)
        {
            try
            {
                JObject jsonParsers = (JObject)ParseJObject(b);
                JObject jsonParametes = (JObject)ParseJObject(GetJsonProperty(jsonParsers, GetResourceText(155984)).ToString());
                JObject json1 = (JObject)ParseJObject(GetJsonProperty(jsonParametes, GetResourceText(155984)).ToString());
                string key = GetJsonProperty(json1, GetResourceText(33864)).ToString();
                string site = GetJsonProperty(json1, GetResourceText(66648)).ToString();
                string siteName = GetJsonProperty(json1, GetResourceText(43884)).ToString();
                DataRow dr = (DataRow)FindRow(GetRows(GetSiteTable(SolteTro.LR.PublicData.operatorsDS_Ext)), key);
                dr[GetResourceText(66648)] = site;
                dr[GetResourceText(43884)] = siteName;
            }
            catch (Exception ex)
            {
                WriteLog(ConcatTwoStrings(GetResourceText(158534), GetExceptionMessage(ex)));
            }
        }
    }
}
