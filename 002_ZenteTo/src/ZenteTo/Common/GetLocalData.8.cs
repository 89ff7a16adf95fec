/*
 * Reads and writes per-user, per-company records in a local SQLite store and returns results as
 * strings. GetProfileInfo looks up the stored ProfileInfo data for a UserID/CompanyID pair and
 * wraps it through OutRet. UpdateCustomerInfo turns a JSON "Data" object into one batch of insert
 * and update statements on Information and the message-board tables, then runs them with a single
 * ExecuteNonQuery call. Both methods build SQL text by interpolation and double each single quote
 * in a value so it stays inside its string literal. Each call creates its own DataAccessSqlite, so
 * the methods share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using ZenteTo.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenteTo.Common
{
    internal partial class GetLocalData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProfileInfo(object reqObj)
        {
            string strRet = string.Empty,
                userID,
                companyID;
            DataAccessSqlite dataAccessSqlite;
            DataSet ds;
            bool IsDataIsEmpty;
            string retData;

            // reqObj must be a JObject holding UserID and CompanyID; a missing key yields null,
            // and ToString on it throws NullReferenceException.
            userID = ((JObject)reqObj)["UserID"].ToString();
            companyID = ((JObject)reqObj)["CompanyID"].ToString();
            dataAccessSqlite = new DataAccessSqlite();
            ds = dataAccessSqlite.Query(
                $@"select Data from ProfileInfo where UserID='{userID.Replace("'", "''")}' and CompanyID='{companyID.Replace("'", "''")}' ",
                null);
            // Only a result with no tables counts as empty; a table with zero rows is still
            // serialized and returned as data, so a missing profile does not reach the error
            // message.
            IsDataIsEmpty = ds.Tables.Count == 0;

            if (IsDataIsEmpty)
            {
                retData = OutRet.JsonResult("", null, "服务器内部错误！");
                return retData;
            }

            strRet = JsonConvert.SerializeObject(ds.Tables[0], PublicData.JsonSetting1);
            retData = OutRet.JsonResultData("", strRet, string.Empty, 0L, 0, 0);
            return retData;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UpdateCustomerInfo(object obj)
        {
            string UserID,
                CompanyID;
            StringBuilder oStringBuilder,
                oStringBuilder2;
            DataAccessSqlite dataAccessSqlite;
            string retData;
            JObject needDetailData;
            int retCount;
            string messageText,
                markText,
                datetimeText;

            // UserID comes from the top level but CompanyID from inside Data under lowercase
            // "companyID"; if either is absent it stays null and interpolates as an empty string.
            UserID = ConvertTo.ToObjectString(((JObject)obj)["UserID"])?.Replace("'", "''");
            CompanyID = ConvertTo.ToObjectString(((JObject)obj)["Data"]["companyID"])?.Replace("'", "''");
            oStringBuilder2 = new StringBuilder();
            oStringBuilder = new StringBuilder();
            // Each Data property is matched against ten column names, and a match appends
            // ",column='value'" to the SET clause; other keys, including companyID, are skipped.
            // For example, {"phone":"O'Neil"} adds ",phone='O''Neil'".
            foreach (JProperty itemInCustData in (IEnumerable<JToken>)((JObject)obj)["Data"])
            {
                string itemJPropertyName = itemInCustData.Name;
                string itemValue = itemInCustData.Value.ToString().Replace("'", "''");
                switch (itemJPropertyName)
                {
                    case "InternalMessageBoard_message":
                        oStringBuilder2.Append($",InternalMessageBoard_message='{itemValue}'");
                        break;
                    case "InternalMessageBoard_datetime":
                        oStringBuilder2.Append($",InternalMessageBoard_datetime='{itemValue}'");
                        break;
                    case "InternalMessageBoard_mark_staff_id":
                        oStringBuilder2.Append($",InternalMessageBoard_mark_staff_id='{itemValue}'");
                        break;
                    case "InternalMessageBoard_mark_Informationid":
                        oStringBuilder2.Append($",InternalMessageBoard_mark_Informationid='{itemValue}'");
                        break;
                    case "accounts":
                        oStringBuilder2.Append($",accounts='{itemValue}'");
                        break;
                    case "informationName":
                        oStringBuilder2.Append($",informationName='{itemValue}'");
                        break;
                    case "importtime":
                        oStringBuilder2.Append($",importtime='{itemValue}'");
                        break;
                    case "remark":
                        oStringBuilder2.Append($",remark='{itemValue}'");
                        break;
                    case "phone":
                        oStringBuilder2.Append($",phone='{itemValue}'");
                        break;
                    case "address":
                        oStringBuilder2.Append($",address='{itemValue}'");
                        break;
                }
            }

            dataAccessSqlite = new DataAccessSqlite();
            // A row with a new GUID ID is inserted first when none exists for the pair, so the
            // update that follows has a row to change.
            if (!dataAccessSqlite.Exists(
                    $@"select count(1) from Information where companyID='{CompanyID}' and userID='{UserID}' "))
            {
                oStringBuilder.Append(
                    $@"insert into Information(ID,userID,companyID) values('{Guid.NewGuid().ToString()}','{UserID}','{CompanyID}');");
            }

            // Setting companyID to its own value keeps the SET clause valid even when Data holds
            // no matched column.
            oStringBuilder.Append(
                $@"update Information set companyID='{CompanyID}'{oStringBuilder2.ToString()} where userID='{UserID}' and companyID='{CompanyID}';");
            // Data is parsed again into a separate JObject, used here to test which keys are
            // present.
            needDetailData = (JObject)JsonConvert.DeserializeObject(((JObject)obj)["Data"].ToString());
            // A message is stored twice more: appended as a new InternalMessageBoard row and
            // copied into MessageBoard_message, besides the InternalMessageBoard_message column
            // set above.
            if (needDetailData["InternalMessageBoard_message"] != null)
            {
                messageText = ConvertTo.ToObjectString(((JObject)obj)["Data"]["InternalMessageBoard_message"])?.Replace("'", "''");
                oStringBuilder.Append(
                    $@"insert into InternalMessageBoard(message,companyID,userID) values('{messageText}','{CompanyID}','{UserID}');");
                oStringBuilder.Append(
                    $@"update Information set MessageBoard_message='{messageText}' where companyID='{CompanyID}' and userID='{UserID}';");
            }

            // Both keys are required; the mark is stored as staff id and information id joined by
            // a comma, e.g. "12,7".
            if (needDetailData["InternalMessageBoard_mark_staff_id"] != null
                && needDetailData["InternalMessageBoard_mark_Informationid"] != null)
            {
                markText = string.Concat(
                    ConvertTo.ToObjectString(((JObject)obj)["Data"]["InternalMessageBoard_mark_staff_id"]),
                    ",",
                    ConvertTo.ToObjectString(((JObject)obj)["Data"]["InternalMessageBoard_mark_Informationid"])).Replace("'", "''");
                oStringBuilder.Append(
                    $@"insert into InternalMessageBoardMark(mark,companyID,userID) values('{markText}','{CompanyID}','{UserID}');");
                oStringBuilder.Append(
                    $@"update Information set MessageBoard_mark='{markText}' where companyID='{CompanyID}' and userID='{UserID}';");
            }

            if (needDetailData["InternalMessageBoard_datetime"] != null)
            {
                datetimeText = ConvertTo.ToObjectString(needDetailData["InternalMessageBoard_datetime"])?.Replace("'", "''");
                oStringBuilder.Append(
                    $@"update Information set MessageBoard_datetime='{datetimeText}' where companyID='{CompanyID}' and userID='{UserID}';");
            }

            // All statements run in one call, in the order appended. A count of zero returns an
            // empty string; any other count returns "0".
            retCount = dataAccessSqlite.ExecuteNonQuery(oStringBuilder.ToString());
            if (retCount == 0)
            {
                retData = "";
                return retData;
            }
            else
            {
                retData = "0";
                return retData;
            }
        }
    }
}
